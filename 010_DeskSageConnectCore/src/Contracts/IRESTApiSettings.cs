/*
 * Settings for calling a REST endpoint: URL, port, credentials, parameter string, HTTP verb, and
 * content-type and accept headers.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface IRESTApiSettings
	{
		string RestUrl { get; set; }
		int RestPort { get; set; }
		string RestUserName { get; set; }
		string RestPassword { get; set; }
		string RestParameter { get; set; }

		HttpVerb RestMethod { get; set; }
		string RestContentType { get; set; }
		string RestAccept { get; set; }
	}
}

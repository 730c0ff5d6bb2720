/*
 * Web-service call settings: URL, port, authentication mode with credentials, and parameter,
 * prefix and suffix strings.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface IWebServiceSettings
	{
		string WSUrl { get; set; }
		int WSPort { get; set; }

		WebServiceAuthentification WSAuthentification { get; set; }
		string WSUserName { get; set; }
		string WSPassword { get; set; }

		string WSParameter { get; set; }
		string WSPrefix { get; set; }
		string WSSuffix { get; set; }
    }
}

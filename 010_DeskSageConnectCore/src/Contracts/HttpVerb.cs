/*
 * HTTP methods selectable for a REST call, stored as int values.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum HttpVerb : int
	{
		GET = 0,
		POST = 1,
		PUT = 2,
		DELETE = 3,
		PATCH =4
	}
}

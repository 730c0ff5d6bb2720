/*
 * Outcome levels recorded for a database log entry, from none to error.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum DBLogState
	{
		None = 0,
		Success = 1,
		Warning = 2,
		Error = 3
	}
}

/*
 * Command codes: None, and Clear as the single action.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum PrimitivCommands
	{
		None = 0,
		Clear = 1
	}
}

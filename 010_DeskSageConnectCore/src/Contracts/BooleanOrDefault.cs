/*
 * Tri-state switch: false, true, or defer to a default setting.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum BooleanOrDefault
	{
		False = 0,
		True = 1,
		Default = 2
	}
}

/*
 * Field data types by their KHK type names, numbered 0 to 5.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum SageDataType
	{
		KHKBoolean = 0,
		KHKInt16 = 1,
		KHKInt32 = 2,
		KHKMoney = 3,
		KHKDateTime = 4,
		KHKString = 5
	}
}

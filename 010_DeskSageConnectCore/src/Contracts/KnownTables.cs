/*
 * Order import tables, with members named after the tables: order, addresses, customer, positions
 * and Zuschlaege.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public enum KnownTables
	{
		DDGSC_Import_Order,
		DDGSC_Import_Order_Address,
		DDGSC_Import_Order_AddressDelivery,
		DDGSC_Import_Order_AddressBilling,
		DDGSC_Import_Order_Customer,
		DDGSC_Import_Order_Position,
		DDGSC_Import_Order_Zuschlaege,
	}
}

/*
 * Enums shared across the contracts: data direction, scheduler timing and status, sales versus
 * purchase entries, and document kinds. DocumentType values reuse the EntryType ranges, so sales
 * documents sit at 4001–4004 and purchase documents at 4101–4105, next to their 4000 and 4100
 * entry types.
 */
using Desk.Essentials;

// ReSharper disable once CheckNamespace
namespace Desk.SageConnect.Core.Contracts
{
	public enum DataType
	{
		Import = 0,
		Export = 1,
		Misc = 2
	}

	public enum ExecuteDayType
	{
		None = 0,
		Daily = 1,
		Weekly = 2,
		Monthly = 3
	}

	public enum ExecuteType
	{
		None = 0,
		Intervall = 1,
		Time = 2
	}

	public enum SchedulerStatus
	{
		Undefined = 0,
		Active = 1,
		Disable = 2
	}


	public enum EntryType
	{
		None = 0,
		Verkauf = 4000,
		Einkauf = 4100
	}
	
	public enum DocumentType
	{
		None = 0,
		Serienbriefe = 1,
		AndereBerichte = 2,

		Mahnung1 = 1001,
		Mahnung2 = 1002,
		Mahnung3 = 1003,

		Saldenbestaetigung = 1004,
		Zahlungsavis = 1005,

		VKAngebotsbelege = 4001,
		VKAuftragsbelege = 4002,
		VKLieferbelege = 4003,
		VKRechnungsbelege = 4004,

		EKBestellungen = 4101,
		EKPreisanfragen = 4102,
		EKMahnungen = 4103,
		EKRechnungsbelege = 4104,
		EKWarenbewegungsbelege = 4105
	}
	
}

/*
 * Common document header: ids, client, number, type, year, date and entry type, plus read-only
 * text and a default file name.
 */
using System;

namespace Desk.SageConnect.Core.Contracts
{
	public interface IDocumentBaseData
	{
		int DocumentId { get; set; }
		short ClientId { get; set; }
		int DocumentNumber { get; set; }
		string DocumentText { get; }
		string DocumentType { get; set; }
		string DocumentTypeName { get; set; }

		short DocumentYear { get; set; }
		DateTime DocumentDate { get; set; }
		EntryType EntryType { get; set; }

		string DefaultFileName { get; }
	}
}

/*
 * Minimal shape of an extra data record: id, Mandant and designation.
 */
namespace Desk.SageConnect.Core.Contracts
{
    public interface IAdditionalDataEntry
	{
		int Id { get; set; }
		short Mandant { get; set; }
		string Designation { get; set; }
	}
}

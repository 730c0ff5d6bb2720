/*
 * Settings pairing an archive directory with a number of days.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface IArchivSettings
	{
		string ArchivDirectory { get; set; }
		int ArchivDays { get; set; }
	}
}

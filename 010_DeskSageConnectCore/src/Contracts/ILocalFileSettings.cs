/*
 * Local directory delivery settings: folder, file name, filter and PDF switch.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface ILocalFileSettings
	{
		string LocalDirectory { get; set; }
		string LocalFileName { get; set; }
		string LocalFileNameFilter { get; set; }
        bool LocalCreatePDF { get; set; }
    }
}

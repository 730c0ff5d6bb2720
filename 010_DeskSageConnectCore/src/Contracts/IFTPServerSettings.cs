/*
 * FTP or SFTP delivery settings: server, port, credentials, working and archive directories, file
 * name and filter, and switches for deleting files and creating a PDF.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface IFTPServerSettings
	{
		bool FTPDeleteFiles { get; set; }
		string FTPServer { get; set; }

		int FTPPort { get; set; }
		string FTPSubDirectory { get; set; }
		string FTPArchiveDirectory { get; set; }
		string FTPUserName { get; set; }
		string FTPPassword { get; set; }

		bool SFTP { get; set; }

		string FTPFileName { get; set; }
		string FTPFileNameFilter { get; set; }
        bool FTPCreatePDF { get; set; }
    }
}

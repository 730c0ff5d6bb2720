/*
 * Targets an export can be delivered to; each Description attribute holds the German label text
 * for that choice.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
	public enum DestinationType
	{
		[Description("Nichts")]
		None = 0,
		[Description("Lokales Verzeichnis")]
		LocalFile = 1,
		[Description("FTP-Server")]
		FTPServer = 2,
		[Description("Web-Service")]
		WebService = 3,
		[Description("REST-API")]
		RestAPI = 4,
		[Description("Mail")]
		Mail = 5
    }
}

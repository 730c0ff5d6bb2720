/*
 * Mail settings for three channels: SMTP and IMAP each have an active switch, server, optional
 * port, credentials and SSL flag, and Graph has app credentials and an authority. Sender,
 * recipient, display name and encoding describe the message, while Type and LogLevel are plain
 * ints.
 */
using System;

namespace Desk.SageConnect.Core.Contracts
{
	public interface IMailSettings
	{
		bool CreatePDF { get; set; }
		int Type { get; set; }
		int LogLevel { get; set; }

		bool SMTPActive { get; set; }
		string SMTPServer { get; set; }
		int? SMTPPort { get; set; }
		string SMTPUserName { get; set; }
		string SMTPPassword { get; set; }
		bool SMTPSsl { get; set; }

		bool IMAPActive { get; set; }
		string IMAPServer { get; set; }
		int? IMAPPort { get; set; }
		string IMAPUserName { get; set; }
		string IMAPPassword { get; set; }
		bool IMAPSsl { get; set; }

		string GraphUserName { get; set; }
		string GraphClientId { get; set; }
		string GraphClientSecret { get; set; }
		string GraphAuthority { get; set; }

		string Sender { get; set; }
		string Recipient { get; set; }
		string DisplayName { get; set; }

		string Encoding { get; set; }
    }
}

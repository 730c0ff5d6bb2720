namespace Desk.MailSystem.Core.Contracts
{
    /// <summary>
    /// Einstellungen für den Mailversand (SMTP, IMAP und Graph).
    /// </summary>
    public interface ISettings
    {
        /// <summary>
        /// SendMail switches on this value, and MailType.None makes it throw.
        /// </summary>
        MailType Type { get; set; }
        LogLevel LogLevel { get; set; }

        bool SMTPActive { get; set; }
        string SMTPServer { get; set; }
        /// <summary>
        /// A null port makes the SMTP path use port 25.
        /// </summary>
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

        /// <summary>
        /// Its escaped value becomes the mailbox in the Graph send address.
        /// </summary>
        string GraphUserName { get; set; }
        string GraphClientId { get; set; }
        string GraphClientSecret { get; set; }
        string GraphAuthority { get; set; }

        string Sender { get; set; }
        string Recipient { get; set; }
        string DisplayName { get; set; }
        /// <summary>
        /// Name passed to Encoding.GetEncoding for subject and body; null or empty gives UTF-8.
        /// </summary>
        string Encoding { get; set; }
    }
}

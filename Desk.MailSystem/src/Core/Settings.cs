/*
 * Plain property bag implementing ISettings with only the type defaults as starting values;
 * SimpleSettingsProvider builds on it.
 */
using Desk.MailSystem.Core.Contracts;

namespace Desk.MailSystem.Core
{
    /// <summary>
    /// Einstellungen des Mailsystems als einfache Werte.
    /// </summary>
    public class Settings : ISettings
    {
        /// <summary>
        /// Defaults to MailType.None, for which SendMail throws until a type is set.
        /// </summary>
        public MailType Type { get; set; }

        /// <summary>
        /// Defaults to LogLevel.Error, the lowest level.
        /// </summary>
        public LogLevel LogLevel { get; set; }

        #region SMTP

        public bool SMTPActive { get; set; }

        public string SMTPServer { get; set; }

        /// <summary>
        /// Null means port 25 when sending over SMTP.
        /// </summary>
        public int? SMTPPort { get; set; }

        public string SMTPUserName { get; set; }

        public string SMTPPassword { get; set; }

        public bool SMTPSsl { get; set; }

        #endregion

        #region IMAP

        public bool IMAPActive { get; set; }

        public string IMAPServer { get; set; }

        public int? IMAPPort { get; set; }

        public string IMAPUserName { get; set; }

        public string IMAPPassword { get; set; }

        public bool IMAPSsl { get; set; }

        #endregion

        #region Graph

        public string GraphUserName { get; set; }

        public string GraphClientId { get; set; }

        public string GraphClientSecret { get; set; }

        /// <summary>
        /// Passed to WithAuthority when the Graph client application is built.
        /// </summary>
        public string GraphAuthority { get; set; }

        #endregion

        public string Sender { get; set; }

        public string Recipient { get; set; }

        public string DisplayName { get; set; }

        /// <summary>
        /// Null or empty gives UTF-8; any other value must be a name that Encoding.GetEncoding
        /// knows.
        /// </summary>
        public string Encoding { get; set; }
    }
}

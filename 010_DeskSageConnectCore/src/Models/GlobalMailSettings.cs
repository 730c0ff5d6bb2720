using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System;
using System.ComponentModel;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Einstellungen für den Mail-Versand
    /// </summary>
    public class GlobalMailSettings : IAdditionalDataEntry, IMailSettings
    {
        /// <summary>
        /// Id, Mandant and Designation identify this entry as additional data; the mail fields
        /// below carry the same names and types as in PluginSettings.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Mandant is a short, so values outside -32768 to 32767 cannot be stored here.
        /// </summary>
        public short Mandant { get; set; }
        /// <summary>
        /// Designation is the readable name of this mail entry.
        /// </summary>
        public string Designation { get; set; }

        #region Plugin-Data Properties

        /// <summary>
        /// Beleg als PDF beifügen
        /// </summary>
        public bool CreatePDF { get; set; }

        /// <summary>
        /// Belegtyp
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Protokoll-Verbosity
        /// </summary>
        public int LogLevel { get; set; }

        #region SMTP

        /// <summary>
        /// SMTP aktivieren
        /// </summary>
        public bool SMTPActive { get; set; }

        /// <summary>
        /// SMTP-Server-URL
        /// </summary>
        public string SMTPServer { get; set; }
        /// <summary>
        /// SMTP-Server-Port
        /// </summary>
        public int? SMTPPort { get; set; }

        /// <summary>
        /// Benutzername
        /// </summary>
        public string SMTPUserName { get; set; }

        /// <summary>
        /// Passwort
        /// </summary>
        public string SMTPPassword { get; set; }

        /// <summary>
        /// SSL verwenden?
        /// </summary>
        public bool SMTPSsl { get; set; }

        #endregion

        #region IMAP

        /// <summary>
        /// IMAP aktivieren
        /// </summary>
        public bool IMAPActive { get; set; }

        /// <summary>
        /// IMAP-Server-URL
        /// </summary>
        public string IMAPServer { get; set; }
        /// <summary>
        /// IMAP-Server-Port
        /// </summary>
        public int? IMAPPort { get; set; }
        /// <summary>
        /// Benutzername
        /// </summary>
        public string IMAPUserName { get; set; }

        /// <summary>
        /// Passwort
        /// </summary>
        public string IMAPPassword { get; set; }

        /// <summary>
        /// SSL verwenden?
        /// </summary>
        public bool IMAPSsl { get; set; }

        #endregion

        #region MicrosoftGraph

        /// <summary>
        /// Graph-Benutzername
        /// </summary>
        public string GraphUserName { get; set; }
        /// <summary>
        /// Graph-Client-Id
        /// </summary>
        public string GraphClientId { get; set; }

        /// <summary>
        /// Graph-Client-Secret
        /// </summary>
        public string GraphClientSecret { get; set; }

        /// <summary>
        /// Graph-Authority
        /// </summary>
        public string GraphAuthority { get; set; }

        #endregion

        /// <summary>
        /// Absender
        /// </summary>
        public string Sender { get; set; }

        /// <summary>
        /// Empfänger
        /// </summary>
        public string Recipient { get; set; }

        /// <summary>
        /// Anzeigename
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Encoding
        /// </summary>
        public string Encoding { get; set; }

        #endregion
    }
}

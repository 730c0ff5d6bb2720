/*
 * A settings object that acts as its own provider. Load hands out this same instance, and Save
 * copies values into it, so nothing outlives the object.
 */
using Desk.MailSystem.Core.Contracts;

namespace Desk.MailSystem.Core.Provider
{
    /// <summary>
    /// Einstellungen, die der Aufrufer direkt setzt; Load gibt diese Instanz zurück.
    /// </summary>
    public class SimpleSettingsProvider : Settings, ISettingsProvider
    {
        /// <summary>
        /// No copy is made, so changes a caller makes to the returned object are seen by the next
        /// SendMail.
        /// </summary>
        public ISettings Load() => this;

        /// <summary>
        /// Übernimmt die übergebenen Einstellungen in diese Instanz.
        /// </summary>
        public bool Save(ISettings settings)
        {
            // Each ISettings member is copied one by one. A member added to the interface must be
            // added here as well, or it keeps its old value.
            Type = settings.Type;
            LogLevel = settings.LogLevel;
            SMTPActive = settings.SMTPActive;
            SMTPServer = settings.SMTPServer;
            SMTPPort = settings.SMTPPort;
            SMTPUserName = settings.SMTPUserName;
            SMTPPassword = settings.SMTPPassword;
            SMTPSsl = settings.SMTPSsl;
            IMAPActive = settings.IMAPActive;
            IMAPServer = settings.IMAPServer;
            IMAPPort = settings.IMAPPort;
            IMAPUserName = settings.IMAPUserName;
            IMAPPassword = settings.IMAPPassword;
            IMAPSsl = settings.IMAPSsl;
            GraphUserName = settings.GraphUserName;
            GraphClientId = settings.GraphClientId;
            GraphClientSecret = settings.GraphClientSecret;
            GraphAuthority = settings.GraphAuthority;
            Sender = settings.Sender;
            Recipient = settings.Recipient;
            DisplayName = settings.DisplayName;
            Encoding = settings.Encoding;
            return true;
        }
    }
}

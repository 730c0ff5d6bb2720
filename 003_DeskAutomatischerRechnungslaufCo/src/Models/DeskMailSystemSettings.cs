/*
 * Converts the application's MailSettings into the mail system's Settings by filling either the
 * SMTP fields or the Graph fields for the configured type, and throws for any other type. The
 * object also acts as its own settings provider: Load hands back this same instance, so the
 * provider reads the values set in the constructor.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.MailSystem.Core;
using Desk.MailSystem.Core.Contracts;
using Desk.MailSystem.Core.Models;
using System;

namespace Desk.AutomatischerRechnungslauf.Core.Mail.Models
{
    internal class DeskMailSystemSettings : Desk.MailSystem.Core.Settings, ISettingsProvider
    {
        public DeskMailSystemSettings(MailSettings mailSettings)
        {
            switch (mailSettings.Type)
            {
                case MailSettings.MailType.SMTP:
                    Type = MailType.SMTP;
                    SMTPServer = mailSettings.SMTPServer;
                    SMTPPort = mailSettings.SMTPPort;
                    SMTPUserName = mailSettings.SMTPUser;
                    SMTPPassword = mailSettings.SMTPPassword;

                    // A null or empty DefaultEmail makes the SMTP user name the sender address;
                    // otherwise DefaultEmail is used.
                    if (string.IsNullOrEmpty(mailSettings.DefaultEmail))
                    {
                        Sender = mailSettings.SMTPUser;
                    }
                    else
                    {
                        Sender = mailSettings.DefaultEmail;
                    }

                    SMTPActive = true;
                    break;

                case MailSettings.MailType.GRAPH:
                    Type = MailType.Graph;
                    GraphUserName = mailSettings.GraphUser;
                    GraphClientId = mailSettings.GraphClientId;
                    GraphClientSecret = mailSettings.GraphClientSecret;
                    GraphAuthority = mailSettings.GraphAuthority;

                    // In the Graph branch there is no fallback: the Graph user is always the
                    // sender.
                    Sender = mailSettings.GraphUser;
                    SMTPActive = false;
                    break;

                default:
                    throw new Exception($"Invalid MailSettings! (Desk.AutomatischerRechnungslauf.Core.Mail)");
            }
        }

        public ISettings Load() => this;


        /// <summary>
        /// Returns true without using the passed settings.
        /// </summary>
        public bool Save(ISettings settings) => true;
    }

}

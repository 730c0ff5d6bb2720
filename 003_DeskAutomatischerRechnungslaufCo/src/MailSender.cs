/*
 * Sends an HTML email with one file attachment through a mail provider built from MailSettings.
 * Init must run before SendMail, because it creates the settings adapter and the provider that
 * SendMail uses. SendMail wraps any exception thrown while building or sending the mail, including
 * one from a call made before Init, in a single exception that keeps the original as its inner
 * exception.
 */
using Desk.AutomatischerRechnungslauf.Core.Mail.Models;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.MailSystem.Core;
using Desk.MailSystem.Core.Contracts;
using System;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Mail
{
    using Mail = Desk.MailSystem.Core.Models.Mail;

    public class MailSender : IMail
    {
        private MailSettings _settings = null;
        private DeskMailSystemSettings _settingsProvider = null;
        private MailProvider _mailProvider = null;

        public void Init(MailSettings mailSettings)
        {
            // Null settings are rejected here, so the adapter and provider below are always built
            // from a real object.
            _settings = mailSettings ?? throw new ArgumentNullException(nameof(mailSettings));
            _settingsProvider = new DeskMailSystemSettings(_settings);
            _mailProvider = new MailProvider(_settingsProvider);
        }

        public void SendMail(List<string> receipients, List<string> ccs, List<string> bccs, string subject, string body, string attachmentFilepath)
        {
            try
            {
                Mail mail = new Mail(receipients, ccs, subject, body)
                {
                    IsBodyHtml = true,
                    RecipientBcc = bccs
                };
                mail.AddFileAttachment(attachmentFilepath);
                
                _mailProvider.SendMail(mail);
            }

            catch (Exception ex)
            {
                throw new Exception("Senden der E-Mail fehlgeschlagen.", ex);
            }
        }
    }
}

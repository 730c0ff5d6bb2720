using Desk.MailSystem.Core;
using Desk.MailSystem.Core.Contracts;
using Desk.MailSystem.Core.Models;
using Desk.SageConnect.Core.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;

namespace Desk.SageConnect.Core.Provider
{
    /// <summary>
    /// Stellt einen MailProvider im Core-Namespace zur verfügung. Hier findet bereits die überführung vom Core-Settings-Model ins KernelModel statt.
    /// </summary>
    public class MailProvider : FrameworkProvider
    {
        #region Private 

        /// <summary>
        /// Enthält die IMailSettings welche mitgegeben wurden.
        /// </summary>
        private Contracts.IMailSettings _settings;

        /// <summary>
        /// Die TaskId welche gerdade ausgeführt wird.
        /// </summary>
        private int _taskId;

        #endregion

        /// <summary>
        /// Gibt an, ob der Mailversand in einem eigenen Thread ausgeführt und auf dessen Ende gewartet wird.
        /// </summary>
        public bool Synchronizer { get; set; } = true;

        /// <summary>
        /// Konstruktor des MailProviders. 
        /// Enthällt wichtige ersteinstellungen wie die IMailSetting
        /// </summary>
        /// <param name="taskId">Die ausgeführte TaskId.</param>
        /// <param name="settings">vorinitialierte IMailSettings für den Versand</param>
        /// <param name="framework">SageConnect Framework für diesen Versand</param> 
        /// <param name="log">ILogProvider zur Protokollierung</param>
        public MailProvider(int taskId, Contracts.IMailSettings settings, Contracts.IFramework framework, Contracts.ILogProvider log)
            : base(framework, log)
        {
            _settings = settings;
            _taskId = taskId;
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(string recipient, string subject, string body)
        {
            SendMail(recipient, subject, false, body);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(string recipient, string subject, bool ishtml, string body)
        {
            SendMail(recipient, string.Empty, subject, ishtml, body);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="cc">CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(string recipient, string cc, string subject, string body)
        {
            SendMail(recipient, cc, subject, false, body);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="cc">CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(string recipient, string cc, string subject, bool ishtml, string body)
        {
            SendMail((recipient ?? "").Split(';', ',').ToList(), (cc ?? "").Split(';', ',').ToList(), subject, ishtml, body);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipients">Liste der Empfänger.</param>
        /// <param name="ccs">Liste der CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(List<string> recipients, List<string> ccs, string subject, string body)
        {
            SendMail(recipients, ccs, subject, false, body);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipients">Liste der Empfänger.</param>
        /// <param name="ccs">Liste der CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">Nachrichtentext.</param>
        public void SendMail(List<string> recipients, List<string> ccs, string subject, bool ishtml, string body)
        {
            SendMail(CreateMail(recipients, ccs, subject, ishtml, body));
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden sollen.</param>
        public void SendMail(string recipient, string subject, string body, List<string> attachments)
        {
            SendMail(recipient, subject, false, body, attachments);
        }


        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger</param>
        /// <param name="subject">Betreff</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">nachrichtentext</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden sollen.</param>
        public void SendMail(string recipient, string subject, bool ishtml, string body, List<string> attachments)
        {
            SendMail(recipient, string.Empty, subject, ishtml, body, attachments);
        }


        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger.</param>
        /// <param name="cc">CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden sollen.</param>
        public void SendMail(string recipient, string cc, string subject, string body, List<string> attachments)
        {
            SendMail(recipient, cc, subject, false, body, attachments);
        }


        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipient">Empfänger</param>
        /// <param name="cc">CC</param>
        /// <param name="subject">Betreff</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">nachrichtentext</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden sollen.</param>
        public void SendMail(string recipient, string cc, string subject, bool ishtml, string body, List<string> attachments)
        {
            // Same splitting as the overload without attachments: null turns into one empty entry,
            // and ';' and ',' both separate addresses.
            SendMail((recipient ?? "").Split(';', ',').ToList(), (cc ?? "").Split(';', ',').ToList(), subject, ishtml, body, attachments);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipients">Liste der Empfänger.</param>
        /// <param name="ccs">Liste der CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="body">Nachrichtentext.</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden sollen.</param>
        public void SendMail(List<string> recipients, List<string> ccs, string subject, string body, List<string> attachments)
        {
            SendMail(recipients, ccs, subject, false, body, attachments);
        }

        /// <summary>
        /// Sendet eine Email mit dem Text.
        /// </summary>
        /// <param name="recipients">Liste der Empfänger.</param>
        /// <param name="ccs">Liste der CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">Nachrichtentext</param>
        /// <param name="attachments">Liste der Attachments welche mitgeschickt werden.</param>
        public void SendMail(List<string> recipients, List<string> ccs, string subject, bool ishtml, string body, List<string> attachments)
        {
            SendMail(CreateMail(recipients, ccs, subject, ishtml, body, attachments));
        }

        /// <summary>
        /// Interner Sendwrapper für Datenübergabe in eine Thread-Methode (Async-Nachbildung).
        /// </summary>
        /// <param name="mail">Zusendende Email.</param>
        private void SendMail(IMail mail)
        {
            // When Synchronizer is true the mail goes out on a separate thread while this thread
            // polls until it ends. A failure is then logged and rethrown to the caller.
            // When it is false, an exception from the send reaches the caller directly.
            if (Synchronizer)
            {
                // The mail and the result fields are instance state shared with the worker thread,
                // so concurrent calls on the same instance overwrite each other's mail and result.
                _async_mail = mail;

                // The flags have to be reset before the thread starts, otherwise a stale done flag
                // from the previous send would end the wait loop at once.
                _async_done = false;
                _async_result = false;
                _async_Exception = null;

                Log.Info($"Synchronisierter EMail Versand:");
                Thread t = new Thread(new ThreadStart(SendMailAsyncWrapper));
                t.Start();

                // Polls every 100 ms, so a send that finishes quickly still costs up to about 100
                // ms of waiting. There is no timeout; a send that never returns blocks this call
                // indefinitely.
                do
                {
                    Thread.Sleep(100);
                }
                while (!_async_done);

                // Read only after the worker has set the done flag in its finally block, so the
                // result and exception belong to this send.
                if (_async_result)
                {
                    Log.Info($"Das Versenden der E-Mail war erfolgreich.");
                }
                else
                {
                    Log.Error($"Das Versenden der E-Mail war nicht erfolgreich.");
                    // Holds the exception the worker caught. If the send failed, this is the
                    // cause.
                    Log.Error(_async_Exception);
                    ExceptionDispatchInfo.Capture(_async_Exception).Throw();
                }
            }
            else
            {
                Log.Info($"Direkter EMail Versand:");
                // A new mail system provider is built for every send, so changes to the settings
                // apply to the next mail.
                MailSystem.Core.MailProvider provider = CreateMailProvider();
                provider.SendMail(mail);
            }
        }

        private IMail _async_mail;
        private bool _async_done;
        private bool _async_result;
        private Exception _async_Exception;
        /// <summary>
        /// Interner Sendwrapper für MAil-Versände in neuem Threads.
        /// </summary>
        private void SendMailAsyncWrapper()
        {
            // The mail is copied into a local first so that the send uses the value set before the
            // thread started.
            IMail mail = _async_mail;
            try
            {
                MailSystem.Core.MailProvider provider = CreateMailProvider();
                provider.SendMail(mail);
                _async_result = true;
            }
            catch (Exception ex)
            {
                _async_result = false;
                _async_Exception = ex;
            }
            finally
            {
                // Set in finally so that the waiting thread is released on success and on failure
                // alike; without it a thrown send would keep the caller polling forever.
                _async_done = true;
            }
        }

        /// <summary>
        /// Erstellt den benötigten MailProvider der im Desk.MailSystem.Core gefunden wurde.
        /// </summary>
        /// <returns>MailProvider</returns>
        private MailSystem.Core.MailProvider CreateMailProvider()
        {
            MailSystem.Core.MailProvider provider = new MailSystem.Core.MailProvider(CreateSettings());
            // Routes the mail system's own logging into this provider's log.
            provider.Logger = new MailLogWrapper(Log);
            return provider;
        }

        /// <summary>
        /// Erstellt die benötigten Mail-Settings welches im Desk.MailSystem.Core vorhanden sind.
        /// </summary>
        /// <returns>SimpleSetting.</returns>
        private Desk.MailSystem.Core.Provider.SimpleSettingsProvider CreateSettings()
        {
            // Copies every setting field by field into the mail system's settings model. A field
            // added to the settings has to be added here as well or it never reaches the sender.
            return new MailSystem.Core.Provider.SimpleSettingsProvider()
            {
                IMAPServer = _settings.IMAPServer,
                Recipient = _settings.Recipient,
                Sender = _settings.Sender,
                GraphAuthority = _settings.GraphAuthority,
                GraphClientSecret = _settings.GraphClientSecret,
                GraphClientId = _settings.GraphClientId,
                GraphUserName = _settings.GraphUserName,
                IMAPSsl = _settings.IMAPSsl,
                IMAPPassword = _settings.IMAPPassword,
                IMAPUserName = _settings.IMAPUserName,
                IMAPPort = _settings.IMAPPort,
                Encoding = _settings.Encoding,
                IMAPActive = _settings.IMAPActive,
                SMTPSsl = _settings.SMTPSsl,
                SMTPPassword = _settings.SMTPPassword,
                SMTPUserName = _settings.SMTPUserName,
                SMTPPort = _settings.SMTPPort,
                SMTPServer = _settings.SMTPServer,
                SMTPActive = _settings.SMTPActive,
                DisplayName = _settings.DisplayName,
                Type = (MailSystem.Core.MailType)_settings.Type,
                LogLevel = (MailSystem.Core.LogLevel)_settings.LogLevel
            };
        }


        /// <summary>
        /// Erstellt eine IMail welche in diesem Namespace verwendet werden kann.
        /// </summary>
        /// <param name="recipients">Liste der Empfänger.</param>
        /// <param name="ccs">Liste der CC.</param>
        /// <param name="subject">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="body">Nachrichtentext.</param>
        /// <returns>IMail für den Versand.</returns>
        private IMail CreateMail(List<string> recipients, List<string> ccs, string subject, bool ishtml, string body)
        {
            // An empty attachment list, so both paths build the mail the same way.
            return CreateMail(recipients, ccs, subject, ishtml, body, new List<string>());
        }

        /// <summary>
        /// Erstellt eine IMail welche in diesem Namespace verwendet werden.
        /// </summary>
        /// <param name="empfaenger">Liste der Empfänger.</param>
        /// <param name="cc">Liste der CC.</param>
        /// <param name="betreff">Betreff.</param>
        /// <param name="ishtml">Gibt an ob die Nachricht in HTML Form vorliegt.</param>
        /// <param name="nachrichtentext">nachrichtentext.</param>
        /// <param name="dateiZuschicken">Liste der Attachments welche mitgeschickt werden sollen.</param>
        /// <returns>IMail.</returns>
        private IMail CreateMail(List<string> empfaenger, List<string> cc, string betreff, bool ishtml, string nachrichtentext, List<string> dateiZuschicken)
        {
            Log.Debug($"Erstelle EMail");
            // Recipients and ccs may be null here; they are only skipped for logging and are
            // passed on to the mail as they are.
            if (empfaenger != null)
            {
                Log.Debug($"Recipients: {string.Join(";", empfaenger)}");
            }
            if (cc != null)
            {
                Log.Debug($"Ccs: {string.Join(";", cc)}");
            }
            Log.Debug($"subject: {betreff}");
            Log.Debug($"ishtml: {ishtml}");
            MailSystem.Core.Models.Mail mail = new MailSystem.Core.Models.Mail(empfaenger, cc, betreff, ishtml, nachrichtentext);
            if (dateiZuschicken != null && dateiZuschicken.Any())
            {
                foreach (var file in dateiZuschicken)
                {
                    Log.Debug($"AddFileAttachment: {file}");
                    // Attachment paths that do not exist are skipped silently. The path is still
                    // logged above, so the debug log lists files that never made it into the mail.
                    if (File.Exists(file))
                    {
                        mail.AddFileAttachment(file);
                    }
                }
            }
            return mail;
        }
    }
}

/*
 * Sends one mail through SMTP or Microsoft Graph. Each SendMail call loads the settings fresh from
 * the settings provider and switches on Type, so a change saved between calls takes effect on the
 * next mail. Both paths drop blank recipient entries through Addresses. Both throw on failure
 * rather than returning a status, and both log only when a logger is set. The logger gets the log
 * level that the settings hold at the moment it is assigned.
 */
using Desk.MailSystem.Core.Contracts;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mail;
using System.Text;

namespace Desk.MailSystem.Core
{
    /// <summary>
    /// Versendet E-Mails über SMTP oder Microsoft Graph, je nach den geladenen Einstellungen.
    /// </summary>
    public class MailProvider
    {
        #region Private

        /// <summary>
        /// Required; the constructor throws ArgumentNullException without it.
        /// </summary>
        private readonly ISettingsProvider _settingsProvider;

        private ILogger _logger;

        /// <summary>
        /// The given addresses without blank entries, as callers split their address strings.
        /// </summary>
        private static List<string> Addresses(List<string> list) => (list ?? new List<string>()).Where(a => !string.IsNullOrWhiteSpace(a)).ToList();

        #endregion

        public MailProvider(ISettingsProvider settingsProvider)
        {
            _settingsProvider = settingsProvider ?? throw new ArgumentNullException(nameof(settingsProvider));
        }

        /// <summary>
        /// Optionaler Logger; wird beim Setzen mit der Protokollstufe der Einstellungen initialisiert.
        /// </summary>
        public ILogger Logger
        {
            get => _logger;
            set
            {
                _logger = value;
                // Load also runs here, so assigning the logger needs a working settings provider.
                // A later change of LogLevel does not reach a logger that is already set.
                _logger?.Initialize(_settingsProvider.Load().LogLevel);
            }
        }

        /// <summary>
        /// Versendet die E-Mail mit der eingestellten Versandart.
        /// </summary>
        /// <param name="mail">Zu versendende E-Mail.</param>
        public void SendMail(IMail mail)
        {
            ISettings settings = _settingsProvider.Load();
            switch (settings.Type)
            {
                case MailType.SMTP:
                    SendSMTP(settings, mail);
                    break;
                case MailType.Graph:
                    SendGraph(settings, mail);
                    break;
                default:
                    // MailType.None, the default of a new Settings object, ends here.
                    throw new InvalidOperationException($"Keine gültige Versandart eingestellt ({settings.Type}).");
            }
        }

        #region SMTP

        private void SendSMTP(ISettings settings, IMail mail)
        {
            _logger?.Debug($"SMTP-Versand über {settings.SMTPServer}:{settings.SMTPPort}");
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient(settings.SMTPServer, settings.SMTPPort ?? 25))
            {
                // An unknown encoding name makes Encoding.GetEncoding throw before anything is
                // sent.
                Encoding encoding = string.IsNullOrEmpty(settings.Encoding) ? Encoding.UTF8 : Encoding.GetEncoding(settings.Encoding);
                message.From = new MailAddress(settings.Sender, settings.DisplayName);
                // Blank entries are skipped, and each remaining entry must be a valid address, or
                // MailAddressCollection.Add throws FormatException.
                Addresses(mail.Recipient).ForEach(a => message.To.Add(a));
                Addresses(mail.RecipientCc).ForEach(a => message.CC.Add(a));
                Addresses(mail.RecipientBcc).ForEach(a => message.Bcc.Add(a));
                message.Subject = mail.Subject;
                message.SubjectEncoding = encoding;
                message.Body = mail.Body;
                message.BodyEncoding = encoding;
                message.IsBodyHtml = mail.IsBodyHtml;
                // Each Attachment opens its file here, and disposing the message at the end of the
                // using block releases the files.
                mail.FileAttachments.ForEach(a => message.Attachments.Add(new Attachment(a)));

                client.EnableSsl = settings.SMTPSsl;
                // Without a user name no credentials are set, so the server is contacted without
                // authentication.
                if (!string.IsNullOrEmpty(settings.SMTPUserName))
                {
                    client.Credentials = new NetworkCredential(settings.SMTPUserName, settings.SMTPPassword);
                }
                client.Send(message);
            }
            _logger?.Info($"E-Mail '{mail.Subject}' per SMTP versendet.");
        }

        #endregion

        #region Graph

        private const string GRAPHSCOPE = "https://graph.microsoft.com/.default";
        private const string GRAPHSENDMAIL = "https://graph.microsoft.com/v1.0/users/{0}/sendMail";

        private void SendGraph(ISettings settings, IMail mail)
        {
            _logger?.Debug($"Graph-Versand über {settings.GraphUserName}");
            IConfidentialClientApplication app = ConfidentialClientApplicationBuilder.Create(settings.GraphClientId)
                .WithClientSecret(settings.GraphClientSecret)
                .WithAuthority(settings.GraphAuthority)
                .Build();
            // Client-credentials flow: a new application and a new token are built for every mail.
            // The async call is blocked on so that the method stays synchronous.
            AuthenticationResult token = app.AcquireTokenForClient(new[] { GRAPHSCOPE }).ExecuteAsync().GetAwaiter().GetResult();

            // Graph expects each recipient as an object whose emailAddress holds the address. For
            // example, a list of two entries with one blank gives a list of one such object.
            Func<List<string>, object> recipients = list => Addresses(list).Select(a => new { emailAddress = new { address = a } }).ToList();
            // Each attachment file is read completely and embedded as Base64, so a missing or
            // locked file fails here, before any request is sent. saveToSentItems keeps a copy in
            // the sender's Sent Items.
            var message = new
            {
                message = new
                {
                    subject = mail.Subject,
                    body = new { contentType = mail.IsBodyHtml ? "HTML" : "Text", content = mail.Body },
                    toRecipients = recipients(mail.Recipient),
                    ccRecipients = recipients(mail.RecipientCc),
                    bccRecipients = recipients(mail.RecipientBcc),
                    attachments = mail.FileAttachments.Select(a => new Dictionary<string, object>
                    {
                        { "@odata.type", "#microsoft.graph.fileAttachment" },
                        { "name", Path.GetFileName(a) },
                        { "contentBytes", Convert.ToBase64String(File.ReadAllBytes(a)) }
                    }).ToList()
                },
                saveToSentItems = true
            };

            using (HttpClient client = new HttpClient())
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.AccessToken);
                StringContent content = new StringContent(JsonConvert.SerializeObject(message), Encoding.UTF8, "application/json");
                // The user name goes through Uri.EscapeDataString first, so reserved characters in
                // it are percent-encoded within the path segment.
                HttpResponseMessage response = client.PostAsync(string.Format(GRAPHSENDMAIL, Uri.EscapeDataString(settings.GraphUserName)), content).GetAwaiter().GetResult();
                if (!response.IsSuccessStatusCode)
                {
                    // A non-success status becomes an exception that carries the numeric code and
                    // the response body text, so the caller sees Graph's error message.
                    throw new InvalidOperationException($"Graph-Versand fehlgeschlagen: {(int)response.StatusCode} {response.Content.ReadAsStringAsync().GetAwaiter().GetResult()}");
                }
            }
            _logger?.Info($"E-Mail '{mail.Subject}' per Graph versendet.");
        }

        #endregion
    }
}

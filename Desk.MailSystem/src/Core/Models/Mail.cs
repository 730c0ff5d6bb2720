/*
 * Plain mail object that MailProvider reads. It starts with non-null recipient lists and checks
 * each attachment path when the attachment is added.
 */
using Desk.MailSystem.Core.Contracts;
using System.Collections.Generic;
using System.IO;

namespace Desk.MailSystem.Core.Models
{
    /// <summary>
    /// Eine E-Mail mit Empfängern, Betreff, Text und Dateianhängen.
    /// </summary>
    public class Mail : IMail
    {
        #region Konstruktor

        /// <summary>
        /// Plain-text variant that passes isBodyHtml as false to the full constructor.
        /// </summary>
        public Mail(List<string> recipient, List<string> recipientCc, string subject, string body)
            : this(recipient, recipientCc, subject, false, body)
        {
        }

        public Mail(List<string> recipient, List<string> recipientCc, string subject, bool isBodyHtml, string body)
        {
            // Null lists become empty ones, so the send paths can enumerate them without checks.
            Recipient = recipient ?? new List<string>();
            RecipientCc = recipientCc ?? new List<string>();
            Subject = subject;
            IsBodyHtml = isBodyHtml;
            Body = body;
        }

        #endregion

        #region Properties

        public List<string> Recipient { get; set; }

        public List<string> RecipientCc { get; set; }

        /// <summary>
        /// Neither constructor sets BCC; the list starts empty and is filled through the property.
        /// </summary>
        public List<string> RecipientBcc { get; set; } = new List<string>();

        public string Subject { get; set; }

        public string Body { get; set; }

        public bool IsBodyHtml { get; set; }

        public List<string> FileAttachments { get; } = new List<string>();

        #endregion

        /// <summary>
        /// Fügt eine Datei als Anhang hinzu. Die Datei muss existieren.
        /// </summary>
        /// <param name="filepath">Pfad der Datei.</param>
        public void AddFileAttachment(string filepath)
        {
            // The file is checked only when it is added. Both send paths read it again at send
            // time, so a file deleted in between still fails then.
            if (!File.Exists(filepath))
            {
                throw new FileNotFoundException("Der Dateianhang wurde nicht gefunden.", filepath);
            }
            FileAttachments.Add(filepath);
        }
    }
}

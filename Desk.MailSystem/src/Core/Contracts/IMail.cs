/*
 * Describes one mail to send: recipient lists, subject, body and attachment paths, which
 * MailProvider reads on both the SMTP and the Graph path.
 */
using System.Collections.Generic;

namespace Desk.MailSystem.Core.Contracts
{
    /// <summary>
    /// Eine zu versendende E-Mail.
    /// </summary>
    public interface IMail
    {
        List<string> Recipient { get; set; }
        List<string> RecipientCc { get; set; }
        List<string> RecipientBcc { get; set; }
        string Subject { get; set; }
        string Body { get; set; }
        bool IsBodyHtml { get; set; }
        List<string> FileAttachments { get; }

        void AddFileAttachment(string filepath);
    }
}

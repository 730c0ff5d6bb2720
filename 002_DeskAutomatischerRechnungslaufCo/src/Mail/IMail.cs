/*
 * A mail plugin contract: Init takes MailSettings, and SendMail sends a message to recipient, CC
 * and BCC lists with one attachment path.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Mail
{
    public interface IMail
    {
        void Init(MailSettings mailSettings);
        void SendMail(List<string> receipients, List<string> ccs, List<string> bccs, string subject, string body, string attachmentFilepath);
    }
}

/*
 * Decides whether the stored global mail settings, which the generic base provider handles under
 * the name Global-Mail-Settings, are complete enough to send mail. HasData adds checks on top of
 * the base result: a type other than None, a sender that passes IsValidEmail, and the fields that
 * the SMTP or Graph type requires.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using System.Net.Mail;

namespace Desk.SageConnect.Core.Provider
{
    public class GlobalSettingsMailProvider : AdditionalSingelSettingsProvider<GlobalMailSettings>
    {
        public GlobalSettingsMailProvider(IFramework framework, ILogProvider log) : base("Global-Mail-Settings", framework, log)
        {
        }

        /// <summary>
        /// Returns false at the first missing or invalid value; any type other than SMTP or Graph
        /// passes after the sender checks alone.
        /// </summary>
        public override bool HasData()
        {
            if (base.HasData())
            {
                GlobalMailSettings settings = Load();
                if (settings.Type == SendMailType.None)
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(settings.Sender))
                {
                    return false;
                }

                if (!IsValidEmail(settings.Sender))
                {
                    return false;
                }

                if (settings.Type == SendMailType.SMTP)
                {
                    if (string.IsNullOrWhiteSpace(settings.SMTPUserName))
                    {
                        return false;
                    }

                    // The port must lie in 1 to 65535; an unset port fails.
                    if (!settings.SMTPPort.HasValue || settings.SMTPPort.Value < 1)
                    {
                        return false;
                    }

                    if (settings.SMTPPort.Value > 65535)
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(settings.SMTPServer))
                    {
                        return false;
                    }
                }
                else if (settings.Type == SendMailType.Graph)
                {
                    // Graph requires authority, client id, client secret and user name, all
                    // non-blank.
                    if (string.IsNullOrWhiteSpace(settings.GraphAuthority))
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(settings.GraphClientId))
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(settings.GraphClientSecret))
                    {
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(settings.GraphUserName))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Rejects a trailing dot, then lets MailAddress parse the input and requires the parsed
        /// address to equal the trimmed text, so a display-name form such as Name
        /// &lt;local@domain&gt; fails because its Address is only the part in angle brackets.
        /// </summary>
        private bool IsValidEmail(string email)
        {
            string trimmedEmail = email.Trim();

            if (trimmedEmail.EndsWith("."))
            {
                return false;
            }

            try
            {
                var addr = new MailAddress(email);
                return addr.Address == trimmedEmail;
            }
            catch
            {
                // Any exception thrown while parsing counts as an invalid address.
                return false;
            }
        }
    }
}

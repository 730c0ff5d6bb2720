/*
 * Holds mail delivery settings for either SMTP or Graph sending, selected by Type; IsValid checks
 * only the fields that the selected type needs.
 */
using Desk.AutomatischerRechnungslauf.Core.Models.Enums;
using System;


namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public class MailSettings
    {
        public enum MailType : int
        {
            SMTP = 0,
            GRAPH = 1
        }

        /// <summary>
        /// A new instance defaults to SMTP, because that member has the value 0.
        /// </summary>
        public MailType Type { get; set; }

        #region SMTP

        public string SMTPServer { get; set; }

        public int SMTPPort { get; set; }

        public string SMTPUser { get; set; }

        public string SMTPPassword { get; set; }

        #endregion


        public string DefaultEmail { get; set; }

        #region Graph

        public string GraphUser { get; set; }

        public string GraphClientId { get; set; }

        public string GraphClientSecret { get; set; }

        public string GraphAuthority { get; set; }

        #endregion

        /// <summary>
        /// SMTPPassword and DefaultEmail are never checked. A Type outside the enum, such as
        /// (MailType)5, returns false.
        /// </summary>
        public bool IsValid()
        {
            switch (Type)
            {
                case MailType.SMTP:
                    if (string.IsNullOrEmpty(SMTPServer)) return false;
                    // Zero or negative ports fail. There is no upper bound, so 70000 passes.
                    if (SMTPPort <= 0) return false;
                    if (string.IsNullOrEmpty(SMTPUser)) return false;
                    return true;
                case MailType.GRAPH:
                    if (string.IsNullOrEmpty(GraphClientId)) return false;
                    if (string.IsNullOrEmpty(GraphClientSecret)) return false;
                    if (string.IsNullOrEmpty(GraphAuthority)) return false;
                    // All four Graph fields must be non-empty, and no SMTP field is looked at.
                    if (string.IsNullOrEmpty(GraphUser)) return false;

                    return true;
                default:
                    return false;
            }
        }
    }
}

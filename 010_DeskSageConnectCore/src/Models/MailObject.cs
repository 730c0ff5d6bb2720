/*
 * Holds one outgoing mail's recipients, salutation, subject, text and attachments, and normalizes
 * its recipient lists before use. Calculate rewrites To, Cc and BCc separately: every entry is
 * split on commas, semicolons and spaces, the parts are trimmed, and case-insensitive duplicates
 * are dropped within that list only. IsValid counts the To entries as they currently stand, so its
 * answer can change once Calculate has run.
 */
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Models
{
    internal class MailObject
    {
        /// <summary>
        /// HTML-Mail
        /// </summary>
        public bool IsHTML { get; set; } = false;

        /// <summary>
        /// Gültigkeit eines Mail-Objektes (Mindestens 1 Empfänger)
        /// </summary>
        public bool IsValid
        {
            get
            {
                // Before Calculate, an entry such as ";" still counts here. Calculate removes it,
                // and IsValid then turns false.
                return To.Count() > 0;
            }
        }

        /// <summary>
        /// Empfänger (TO)
        /// </summary>
        public List<string> To { get; set; } = new List<string>();
        /// <summary>
        /// Empfänger (CC)
        /// </summary>
        public List<string> Cc { get; set; } = new List<string>();
        /// <summary>
        /// Empfänger (BCC)
        /// </summary>
        public List<string> BCc { get; set; } = new List<string>();
        
        /// <summary>
        /// Brief-Anrede
        /// </summary>
        public string BriefAnrede { get; set; } = string.Empty;
        /// <summary>
        /// Ansprechpartner (von Mailanwendung genutzt)
        /// </summary>
        public string Ansprechpartner { get; set; } = string.Empty;
        /// <summary>
        /// Betreff
        /// </summary>
        public string Subject { get; set; } = string.Empty;
        /// <summary>
        /// Nachricht
        /// </summary>
        public string Text { get; set; } = string.Empty;
        /// <summary>
        /// Liste der Anhänge.
        /// </summary>
        public List<string> Attachments { get; set; } = new List<string>();

        /// <summary>
        /// Ein paar vorbereitende Schritte bevor das Objekt verwendet wird.
        /// </summary>
        public void Calculate()
        {
            // Space is a separator too, so any recipient text containing a space is cut into
            // several parts.
            char[] chars = new char[] { ',', ';', ' ' };
            //To
            if (To.Any())
            {
                var to = new List<string>();
                foreach (var x in To)
                {
                    var split = x.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var add in split)
                    {
                        if (!to.Any(a => a.ToLower() == add.Trim().ToLower()))
                        {
                            to.Add(add.Trim());
                        }
                    }
                }
                // The list is replaced rather than changed in place, so a caller still holding the
                // old list keeps the unsplit entries.
                this.To = to;
            }

            //CC
            if (Cc.Any())
            {
                // Same splitting and deduplication as To. An address may still appear in both To
                // and Cc.
                var cc = new List<string>();
                foreach (var x in Cc)
                {
                    var ccsplit = x.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var add in ccsplit)
                    {
                        if (!cc.Any(a => a.ToLower() == add.Trim().ToLower()))
                        {
                            cc.Add(add.Trim());
                        }
                    }
                }
                this.Cc = cc;
            }

            //BCC
            if (BCc.Any())
            {
                // Same steps for BCc; empty lists are left untouched.
                var bcc = new List<string>();
                foreach (var x in BCc)
                {
                    var bccsplit = x.Split(chars, System.StringSplitOptions.RemoveEmptyEntries);
                    foreach (var add in bccsplit)
                    {
                        if (!bcc.Any(a => a.ToLower() == add.Trim().ToLower()))
                        {
                            bcc.Add(add.Trim());
                        }
                    }
                }
                this.BCc = bcc;
            }
        }
    }
}

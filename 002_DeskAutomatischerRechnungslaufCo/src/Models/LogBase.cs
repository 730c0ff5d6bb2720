/*
 * Shared fields of log entries. Timestamp defaults to DateTime.Now, local time, when the object is
 * created, unless a caller sets it.
 */
using Desk.AutomatischerRechnungslauf.Core.Models.Enums;
using System;

namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Gemeinsame Felder eines Protokolleintrags.
    /// </summary>
    public abstract class LogBase
    {
        public int Id { get; set; }

        public short Mandant { get; set; }

        public DateTime Timestamp { get; set; } = DateTime.Now;

        public LogEntryType Type { get; set; }

        public string Message { get; set; }
    }
}

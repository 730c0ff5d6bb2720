/*
 * Extends LogBase with a group id, an optional BelId and a Beleg string.
 */
using Desk.AutomatischerRechnungslauf.Core.Models.Enums;

namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    public class LogSource : LogBase
    {
        public int GroupId { get; set; }

        public int? BelId { get; set; }

        public string Beleg { get; set; }
    }
}

using Newtonsoft.Json;
using System.Collections.Generic;

namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Ein Task des Rechnungslaufs. Montag bis Sonntag sind die Bits von ExecuteAt (Montag = 64 … Sonntag = 1),
    /// so wie der Scheduler die Spalte [Tag] liest.
    /// </summary>
    public class InvoiceCreationTask : ValueTableObject
    {
        #region Wochentag-Bits

        private const int MONDAY = 0b0100_0000;
        private const int TUESDAY = 0b0010_0000;
        private const int WEDNESDAY = 0b0001_0000;
        private const int THURSDAY = 0b0000_1000;
        private const int FRIDAY = 0b0000_0100;
        private const int SATURDAY = 0b0000_0010;
        private const int SUNDAY = 0b0000_0001;

        private bool GetDay(int bit) => ((ExecuteAt ?? 0) & bit) == bit;

        private void SetDay(int bit, bool value) => ExecuteAt = value ? (ExecuteAt ?? 0) | bit : (ExecuteAt ?? 0) & ~bit;

        #endregion

        /// <summary>
        /// Mandant des Tasks; 0 gilt für alle Mandanten.
        /// </summary>
        public short MandantId { get; set; }

        public string Key { get; set; }

        /// <summary>
        /// Intervall in Minuten oder Uhrzeit "HH:mm".
        /// </summary>
        public string Interval { get; set; }

        public string TimeFrom { get; set; }

        public string TimeTo { get; set; }

        public int? ExecuteAt { get; set; }

        public string ExecuteAtString { get; set; }

        public TaskExecutionPeriode ExecutionPeriode { get; set; }

        public TaskExecutionTime ExecuteTime { get; set; }

        [JsonIgnore]
        public bool Monday { get => GetDay(MONDAY); set => SetDay(MONDAY, value); }

        [JsonIgnore]
        public bool Tuesday { get => GetDay(TUESDAY); set => SetDay(TUESDAY, value); }

        [JsonIgnore]
        public bool Wednesday { get => GetDay(WEDNESDAY); set => SetDay(WEDNESDAY, value); }

        [JsonIgnore]
        public bool Thursday { get => GetDay(THURSDAY); set => SetDay(THURSDAY, value); }

        [JsonIgnore]
        public bool Friday { get => GetDay(FRIDAY); set => SetDay(FRIDAY, value); }

        [JsonIgnore]
        public bool Saturday { get => GetDay(SATURDAY); set => SetDay(SATURDAY, value); }

        [JsonIgnore]
        public bool Sunday { get => GetDay(SUNDAY); set => SetDay(SUNDAY, value); }

        /// <summary>
        /// Ids der Rechnungsprozesse, die der Task ausführt.
        /// </summary>
        public List<int> InvoiceCreationProcesss { get; set; } = new List<int>();
    }
}

using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Allgemeiner Eintrag im Laufzeitprotokoll (DDGSC_RuntimeLog_Data)
    /// </summary>
    public class DBLogDefaultData
    {
        /// <summary>
        /// Status
        /// </summary>
        public DBLogState State { get; set; }
        /// <summary>
        /// Meldung
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Zusätzliche Daten zur Meldung
        /// </summary>
        public string MessageData { get; set; }
        /// <summary>
        /// Betroffenes Objekt (z.B. als JSON)
        /// </summary>
        public string ObjectData { get; set; }

        /// <summary>
        /// Formatiert die Instanz.
        /// </summary>
        public override string ToString()
        {
            return $"[{State}] {Message}";
        }
    }
}

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Eintrag im Laufzeitprotokoll zu einem Import-Auftrag (DDGSC_RuntimeLog_Order)
    /// </summary>
    public class DBLogBelegData : DBLogDefaultData
    {
        /// <summary>
        /// ID des Auftrags in DDGSC_Import_Order
        /// </summary>
        public int OrderId { get; set; }
        /// <summary>
        /// BelID des erstellten Belegs; 0 wenn keiner erstellt wurde
        /// </summary>
        public int BelID { get; set; }

        /// <summary>
        /// Formatiert die Instanz.
        /// </summary>
        public override string ToString()
        {
            return $"[{State}] Auftrag {OrderId}, Beleg {BelID}: {Message}";
        }
    }
}

namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Ein Druckprozess: ob ein erzeugter Beleg gedruckt, gemailt und/oder lokal gespeichert wird.
    /// </summary>
    public class PrintProcess : ValueTableObject
    {
        public bool Printing { get; set; }

        public string PrinterName { get; set; }

        public bool Mailing { get; set; }

        /// <summary>
        /// Ist sie gefüllt, geht die E-Mail an diese Adressen (durch ";" getrennt) statt an den Kunden.
        /// </summary>
        public string OverrideMailReceiver { get; set; }

        /// <summary>
        /// Drucken, wenn der Beleg nicht gemailt werden kann.
        /// </summary>
        public bool PrintFallback { get; set; }

        /// <summary>
        /// Ordner, in dem das PDF zusätzlich abgelegt wird; leer = nicht ablegen.
        /// </summary>
        public string SaveFileLocal { get; set; }

        /// <summary>
        /// Kopie als neuer Druckprozess (ohne Id).
        /// </summary>
        public PrintProcess Copy()
        {
            PrintProcess copy = (PrintProcess)MemberwiseClone();
            copy.Id = 0;
            return copy;
        }
    }
}

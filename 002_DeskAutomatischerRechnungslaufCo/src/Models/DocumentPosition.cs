/*
 * Carries one position as settable properties with no logic or checks. Every value is exactly what
 * the code filling it assigned: strings stay null when not set, and numbers and the flag default
 * to 0 and false.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Models
{
    /// <summary>
    /// Eine offene Position eines Lieferscheins (Spalten aus DocumentProvider.GetPositionen).
    /// </summary>
    public class DocumentPosition
    {
        public int BelID { get; set; }
        public int BelPosID { get; set; }
        public int VorID { get; set; }
        public int VorPosID { get; set; }
        /// <summary>
        /// Mandant is short here, the same type that ValueTableProvider reads from its Mandant
        /// column and that LogBase uses.
        /// </summary>
        public short Mandant { get; set; }
        public short Belegjahr { get; set; }
        public int Belegnummer { get; set; }
        public string BelegnummerText { get; set; }
        public string A0Empfaenger { get; set; }
        public string A0Matchcode { get; set; }
        public string KundeText { get; set; }
        public string Artikelnummer { get; set; }
        public string Bezeichnung1 { get; set; }
        public string Bezeichnung2 { get; set; }
        public string Hersteller { get; set; }
        public decimal Menge { get; set; }
        public decimal Einzelpreis { get; set; }
        public decimal Gesamtpreis { get; set; }
        public decimal GGBestellt { get; set; }
        public decimal GGGeliefert { get; set; }
        public decimal GGBerechnet { get; set; }
        public bool GGErfuellt { get; set; }
    }
}

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Treffer der Kundensuche
    /// </summary>
    public class CustomerData
    {
        /// <summary>
        /// Adressnummer
        /// </summary>
        public int Adresse { get; set; }
        /// <summary>
        /// Mandant
        /// </summary>
        public short Mandant { get; set; }
        /// <summary>
        /// Kontonummer des Kunden
        /// </summary>
        public string Kundennummer { get; set; }
        /// <summary>
        /// Matchcode des Kontos
        /// </summary>
        public string Matchcode { get; set; }
        /// <summary>
        /// Anrede
        /// </summary>
        public string Anrede { get; set; }
        /// <summary>
        /// Name 1
        /// </summary>
        public string Name1 { get; set; }
        /// <summary>
        /// Name 2
        /// </summary>
        public string Name2 { get; set; }
        /// <summary>
        /// Straße (Post- oder Lieferanschrift)
        /// </summary>
        public string Strasse { get; set; }
        /// <summary>
        /// Land
        /// </summary>
        public string Land { get; set; }
        /// <summary>
        /// Postleitzahl
        /// </summary>
        public string PLZ { get; set; }
        /// <summary>
        /// Ort
        /// </summary>
        public string Ort { get; set; }
        /// <summary>
        /// Leere Spalte der Suchansicht
        /// </summary>
        public string Empty { get; set; }
    }
}

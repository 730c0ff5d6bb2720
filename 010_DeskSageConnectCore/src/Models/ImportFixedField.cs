namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Fixes Import-Feld
    /// </summary>
    public class ImportFixedField
    {
        /// <summary>
        /// Tabelle INCA-Text 
        /// </summary>
        public string Table { get; set; }
        /// <summary>
        /// Spalte INCA-Text 
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// Der Wert
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Formatiert die Instanz.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // "Artikel" with "Nummer" gives "Artikel-Nummer"; Value does not appear, so two fields
            // on the same column format alike.
            return Table + "-" + Column;
        }
    }
}

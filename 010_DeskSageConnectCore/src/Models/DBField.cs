namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Datenbank-Feld (Spalte einer Tabelle)
    /// </summary>
    public class DBField
    {
        /// <summary>
        /// Tabelle
        /// </summary>
        public string Table { get; set; }
        /// <summary>
        /// Spalte
        /// </summary>
        public string Column { get; set; }
        /// <summary>
        /// SQL-Datentyp (DATA_TYPE aus INFORMATION_SCHEMA.COLUMNS)
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Maximale Länge; null bei Feldern ohne Länge
        /// </summary>
        public int? MaxLength { get; set; }

        /// <summary>
        /// Formatiert die Instanz.
        /// </summary>
        public override string ToString()
        {
            return Table + "-" + Column;
        }
    }
}

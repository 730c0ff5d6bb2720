using System.Collections.Generic;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Eine Zeile aus DDGSC_AdditionalData
    /// </summary>
    public class AdditionalDataContainer
    {
        /// <summary>
        /// Id der Zeile; 0 für einen neuen Eintrag
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Mandant
        /// </summary>
        public short Mandant { get; set; }
        /// <summary>
        /// Schlüssel des Providers
        /// </summary>
        public string Keyvalue { get; set; }
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Designation { get; set; }
        /// <summary>
        /// Daten (verschlüsseltes JSON)
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// Gibt die Spalten mit ihren Werten zurück.
        /// </summary>
        public Dictionary<string, object> ToDictionary()
        {
            return new Dictionary<string, object>
            {
                { "Id", Id },
                { "Mandant", Mandant },
                { "Keyvalue", Keyvalue },
                { "Designation", Designation },
                { "Data", Data }
            };
        }
    }
}

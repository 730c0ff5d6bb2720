using System.Collections.Generic;

namespace desk.importer.engine.Models
{
    /// <summary>
    /// Einstellungen eines Imports: die Zuordnung der Quellspalten zu den Feldern je Tabelle und
    /// die eigenen Einstellungen des PlugIns.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Tabelle → (Feld → Quellspalte).
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> FieldMappings { get; set; } = new Dictionary<string, Dictionary<string, string>>();

        public string PluginSettings { get; set; }
    }
}

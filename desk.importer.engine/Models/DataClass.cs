using System.Collections.Generic;

namespace desk.importer.engine.Models
{
    /// <summary>
    /// Ein Importdatensatz: je Tabelle die Feldwerte.
    /// </summary>
    public class DataClass
    {
        public Dictionary<string, Dictionary<string, object>> GenericTables { get; set; }
    }
}

namespace desk.importer.engine.Models
{
    /// <summary>
    /// Ein Feld einer Import-Tabelle, wie es der Zuordnung angeboten wird.
    /// </summary>
    public class DatabaseField
    {
        public DatabaseField(string name, DataType type, bool nullable, int? length = null)
        {
            COLUMN_NAME = name;
            DATA_TYPE = type;
            IS_NULLABLE = nullable;
            CHARACTER_MAXIMUM_LENGTH = length;
        }

        public string COLUMN_NAME { get; }
        public DataType DATA_TYPE { get; }
        public bool IS_NULLABLE { get; }
        public int? CHARACTER_MAXIMUM_LENGTH { get; }
    }
}

namespace Desk.Buchungsimport.UI
{
    /// <summary>
    /// Kopf einer Konfigurationsdatei für "Konfiguration Importieren" (JSON).
    /// </summary>
    public class ImportFileConfig
    {
        public string PlugIn { get; set; }
        public int Version { get; set; }
    }
}

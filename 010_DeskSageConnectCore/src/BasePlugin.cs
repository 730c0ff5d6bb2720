namespace Desk.SageConnect.Core
{
    /// <summary>
    /// Grundklasse für alle Plugins
    /// </summary>
    public class BasePlugin
    {
        /// <summary>
        /// Importbereich
        /// </summary>
        public static string RegionImport => "Import";

        /// <summary>
        /// Exportbereich
        /// </summary>
        public static string RegionExport => "Export";

    }
}

using System;
using System.Drawing;

namespace Desk.Buchungsimport.IPlugIn
{
    /// <summary>
    /// Vertrag eines Buchungsimport-PlugIns. Der Loader sucht in PlugIns/*.dll nach Klassen mit
    /// öffentlichem parameterlosen Konstruktor, die dieses Interface implementieren. Name ist der
    /// Schlüssel für Lizenz-Feature, PlugIn-Einstellungen und Import-Sitzungen (Dienstleister).
    /// </summary>
    public interface IDeskPlugIn
    {
        string Name { get; }
        string Version { get; }
        Image Icon { get; }

        /// <summary>
        /// Einstellungsobjekt für das PropertyGrid; wird als JSON in
        /// BRAVOVELBuchungsautomatPlugInSettings gespeichert.
        /// </summary>
        object Settings { get; set; }

        /// <summary>
        /// Laufzeittyp von Settings, in den das gespeicherte JSON gelesen wird.
        /// </summary>
        Type SettingsType { get; }

        /// <summary>
        /// Belegfeld, über das die Buchungen den ERP-Belegen zugeordnet werden.
        /// </summary>
        string TransactionIDFieldName { get; set; }

        /// <summary>
        /// Liest die Importdatei ein und legt ihre Buchungen als neue Import-Sitzung ab.
        /// </summary>
        /// <param name="fileName">Pfad der Importdatei</param>
        /// <param name="buchungsdatum">Buchungsdatum aus der Importmaske</param>
        ParseImportFileResult ParseImportFile(string fileName, DateTime buchungsdatum);
    }
}

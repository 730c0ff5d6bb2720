using System;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Eine Zeile aus DDGSC_Tasks
    /// </summary>
    public class DDGSC_TaskSQL
    {
        /// <summary>
        /// Id der Aufgabe; 0 für eine noch nicht gespeicherte Aufgabe
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Plugin, zu dem die Aufgabe gehört
        /// </summary>
        public Guid PluginId { get; set; }
        /// <summary>
        /// Aufgabe aktiv?
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// Schlüssel (Dienst), unter dem die Aufgabe läuft
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Mandant
        /// </summary>
        public short Mandant { get; set; }
        /// <summary>
        /// Notiz
        /// </summary>
        public string Memo { get; set; }
        /// <summary>
        /// Zeitplan als JSON (TaskSettings)
        /// </summary>
        public virtual string Task { get; set; }
        /// <summary>
        /// Einstellungen des Plugins (in der Datenbank verschlüsselt)
        /// </summary>
        public string Settings { get; set; }
    }
}

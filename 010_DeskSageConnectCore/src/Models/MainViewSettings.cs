/*
 * Keeps the main view's settings in MainViewSettings.json under the user data folder's Settings
 * directory, shared through one static instance. Create loads the file on its first call and
 * returns that same object afterwards, and Save writes the object's current state back to the
 * file.
 */
using Desk.Essentials;
using System;
using System.IO;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Einstellungen der Hauptansicht
    /// </summary>
    public class MainViewSettings
    {
        /// <summary>
        /// Cached after the first Create; it is not re-read even if the file changes on disk.
        /// </summary>
        private static MainViewSettings _settings;
        /// <summary>
        /// Gibt die Instanz zurück.
        /// </summary>
        public static MainViewSettings Create()
        {
            if (_settings == null)
            {
                _settings = Load();
            }

            return _settings;
        }

        /// <summary>
        /// Instanziert die Klasse.
        /// </summary>
        [System.Obsolete("Nur zum serialisieren. 'Create()' verwenden.")]
        public MainViewSettings()
        {

        }

        /// <summary>
        /// Nicht lizensierte Plugins unsichtbar machen?
        /// </summary>
        public bool HideUnlicensedPlugins { get; set; }

        private static MainViewSettings Load()
        {
            // The directory is created first, so Save can later write the file without failing.
            var path = Path.Combine(ApplicationData.UserDataFolder, "Settings");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "MainViewSettings.json");
            if(File.Exists(path))
            {
                return path.DeserializeFileJson<MainViewSettings>();
            }

            // With no file present, an empty JSON object yields default values, e.g.
            // HideUnlicensedPlugins is false.
            return @"{}".DeserializeJson<MainViewSettings>();
        }

        /// <summary>
        /// Speichert die Einstellungen.
        /// </summary>
        public void Save()
        {
            var path = Path.Combine(ApplicationData.UserDataFolder, "Settings");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "MainViewSettings.json");
            // Overwrites the whole file with the current property values.
            this.SerializeFileJson(path);
        }
    }
}

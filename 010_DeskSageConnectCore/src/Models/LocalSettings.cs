using Desk.Essentials;
using System.Collections.Generic;
using System.IO;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Lokale Pluginkonfiguration
    /// </summary>
    public class LocalSettings
    {
        /// <summary>
        /// One shared instance per process; it is loaded once and later file changes are not read
        /// again.
        /// </summary>
        private static LocalSettings _settings;
        /// <summary>
        /// Gibt die Instanz zurück.
        /// </summary>
        public static LocalSettings Create()
        {
            // Without locking, two threads calling Create at the same time may each load their own
            // instance.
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
        public LocalSettings()
        {
            // The list is never null after construction, even when the JSON has no
            // VirtualUserFields.
            VirtualUserFields = new List<DBField>();
        }

        /// <summary>
        /// Virtuelle-Benutzer sind Meldungen eines Moduls welche mehreren Endpunkten zugeordnet werden soll. i.e. z.B. keine Mandantenübergreifenden Einstellungen existieren (Meldungen werden per Rule an welche gesendet)
        /// </summary>
        public List<DBField> VirtualUserFields { get; set; }

        private static LocalSettings Load()
        {
            // The folder is created before reading so that a later Save finds it in place.
            var path = Path.Combine(ApplicationData.UserDataFolder, "Settings");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            path = Path.Combine(path, "LocalSettings.json");
            if(File.Exists(path))
            {
                return path.DeserializeFileJson<LocalSettings>();
            }

            // With no file yet, the defaults come from JSON, so the serializer's constructor path
            // is used and VirtualUserFields starts empty.
            return @"{""VirtualUserFields"":[]}".DeserializeJson<LocalSettings>();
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

            path = Path.Combine(path, "LocalSettings.json");
            // The whole file is overwritten by this instance's state.
            this.SerializeFileJson(path);
        }
    }
}

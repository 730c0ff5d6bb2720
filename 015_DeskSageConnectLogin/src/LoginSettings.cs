/*
 * Login settings stored as JSON in Settings/LoginSettings.json under the user data folder. Load
 * returns defaults when no file exists. The password is serialized only in encrypted form through
 * Pws, because Password is excluded from JSON and converts on every access.
 */
using System;
using System.IO;

using Desk.Essentials;
using Desk.SageConnect.Core;
using Desk.SageConnect.Login.contracts;

using Newtonsoft.Json;

namespace Desk.SageConnect.Login {
    public class LoginSettings : Login.contracts.ILoginSettings {
        public Int16 MandantId { get; set; }

        public String Mandant { get; set; }

        public String User { get; set; }
        /// <summary>
        /// Holds the encrypted password text and is the form that gets serialized.
        /// </summary>
        public String Pws { get; set; }
        [JsonIgnore]
        public String Password {
            // Decrypts on every read, so nothing in plain text is cached on the object.
            get { return CryptoExtensions.DecryptString(Pws); }
            set {
                if (Pws == value) {
                    return;
                }
                Pws = CryptoExtensions.EncryptString(value);
            }
        }
        public String Database { get; set; }
        public Boolean ThirdParty { get; set; }

        public Boolean DomainLogin { get; set; }



        /// <summary>
        /// Creates the Settings directory if needed, so both Load and Save can rely on it existing.
        /// </summary>
        private static String GetFilename() {
            string path = Path.Combine(ApplicationData.UserDataFolder, "Settings");
            if (!Directory.Exists(path)) {
                Directory.CreateDirectory(path);
            }
            return Path.Combine(path, "LoginSettings.json");
        }

        public static LoginSettings Load() {
            var fn = GetFilename();
            if (!File.Exists(fn)) {
                // The defaults are MandantId 0, both flags false and null strings.
                return new LoginSettings();
            } else {
                return fn.DeserializeFileJson<LoginSettings>();
            }
        }

        public void Save() {
            this.SerializeFileJson(GetFilename());
        }
    }

}

/*
 * Keeps a settings object of type T in a JSON file in the settings folder, loading it on creation
 * and writing it on Save. Instances come only from Create, and Encrypt and Decrypt just forward
 * strings to extension methods.
 */
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.Essentials;
using Newtonsoft.Json;
using System;

namespace Desk.AutomatischerRechnungslauf.Core.Settings
{
    public class JsonSettingsProvider<T> : ISettings<T> where T : new()
    {
        private readonly string settingsPath;

        private JsonSettingsProvider(string filename)
        {
            // The folder must exist before the fallback Save in Load can write the file.
            FolderProvider.CreateDirecotryIfNotExists(FolderProvider.GetSettingsFolder());
            settingsPath = System.IO.Path.Combine(FolderProvider.GetSettingsFolder(), filename);
            // If reading throws in Load, this default instance is the value that gets kept and
            // saved.
            settings = Activator.CreateInstance<T>();
            Load();
        }

        public static JsonSettingsProvider<T> Create(string filename)
        {
            return new JsonSettingsProvider<T>(filename);
        }

        T settings { get; set; }

        public T Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        public void Load()
        {
            try
            {
                // A file holding the JSON literal null deserializes to null, so the check below
                // replaces it with a new T.
                settings = JsonConvert.DeserializeObject<T>(System.IO.File.ReadAllText(settingsPath));

                if (settings == null)
                {
                    settings = Activator.CreateInstance<T>();
                }
            }
            catch
            {
                if (settings == null)
                {
                    settings = Activator.CreateInstance<T>();
                }
                // Any read or parse failure, such as a missing or corrupt file, rewrites the file
                // from the current settings.
                Save();
            }
        }

        public void Save()
        {
            // Delete the file if it exists.
            if (System.IO.File.Exists(settingsPath))
            {
                System.IO.File.Delete(settingsPath);
            }

            System.IO.File.WriteAllText(settingsPath, JsonConvert.SerializeObject(settings));
        }

        public string Encrypt(string input)
        {
            return input.EncryptString();
        }

        public string Decrypt(string input)
        {
            return input.DecryptString();
        }
    }
}

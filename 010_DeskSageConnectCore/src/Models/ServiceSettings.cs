/*
 * Loads and saves the service configuration kept in Configuration.json under a given directory.
 * Load checks the raw text for the version 2 marker. A version 2 file is deserialized and
 * normalized. Any other file is read through ServiceSettingsOld, converted into a version 2 object
 * with a single client connection, and then written back. Passwords are plain text in memory and
 * encrypted only on disk: Load decrypts them, and Save encrypts them just for the write and
 * restores plain text afterwards.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace Desk.SageConnect.Core.Models
{
    public class ServiceSettings
    {
        public string Version { get; set; } = "2";
        public ServiceType ServiceType { get; set; }
        /// <summary>
        /// Defaults apply when a file lacks the field or no file exists: port 1234, host localhost
        /// and 2 requests per second.
        /// </summary>
        public int Port { get; set; } = 1234;
        public string Host { get; set; } = "localhost";
        public bool Debug { get; set; }
        public bool UseHttps { get; set; }
        public int MaxUserRequestPerSecond { get; set; } = 2;

        /// <summary>
        /// One entry per database connection. Load and Save replace null with an empty list, so
        /// callers can iterate it after either one.
        /// </summary>
        public List<ClientConnectionServiceSettings> ClientConnections { get; set; }

        public string ServiceKey { get; set; }


        [XmlIgnore]
        public string Filename { get; set; }


        public static ServiceSettings Load(string path)
        {
            string file = Path.Combine(path, "Configuration.json");
            if (File.Exists(file))
            {
                string text = File.ReadAllText(file);

                // This is a raw text match that allows whitespace around the colon; files without
                // the version marker fall through to the old-format conversion.
                if (Regex.IsMatch(text, "\"Version\"\\s*:\\s*\"2\""))
                {
                    // Filename is not taken from the file content; it is set afterwards from the
                    // path actually read.
                    ServiceSettings _settings = file.DeserializeFileJson<ServiceSettings>();

                    _settings.Filename = file;

                    // Zero or negative values fall back to the default, so a stored -1 loads as 2.
                    if (_settings.MaxUserRequestPerSecond <= 0)
                        _settings.MaxUserRequestPerSecond = 2;

                    _settings.Version = "2";

                    if (_settings.ClientConnections == null)
                        _settings.ClientConnections = new List<ClientConnectionServiceSettings>();

                    foreach (var item in _settings.ClientConnections)
                    { 
                        // Decrypted once here, so the returned object holds plain passwords. Save
                        // relies on that, since it encrypts them again before writing.
                        item.Password = item.Password.DecryptString();
                    }

                    return _settings;
                }
                else
                {
#pragma warning disable 0618 // suppress "this member is obsolete" errors if they appear

                    // LoadSingle reads the same Configuration.json in the single-connection layout
                    // and decrypts its one password.
                    ServiceSettingsOld oldSettings = ServiceSettingsOld.LoadSingle(path);

                    var newSettings = new ServiceSettings()
                    {
                        Filename = oldSettings.Filename,
                        Host = oldSettings.Host,
                        MaxUserRequestPerSecond = oldSettings.MaxUserRequestPerSecond,
                        Port = oldSettings.Port,
                        ServiceKey = oldSettings.ServiceKey,
                        ServiceType = oldSettings.ServiceType,
                        Version = "2",
                        Debug = false
                    };
                    // The old settings' one database login becomes the only connection, marked
                    // Active.
                    newSettings.ClientConnections = new List<ClientConnectionServiceSettings>()
                    {
                        new ClientConnectionServiceSettings()
                        {
                           Database = oldSettings.Database,
                           DomainLogin = oldSettings.DomainLogin,
                           Mandant = oldSettings.Mandant,
                           MandantId = oldSettings.MandantId,
                           Password = oldSettings.Password,
                           ThirdParty = oldSettings.ThirdParty,
                           User = oldSettings.User,
                           Active = true
                        }
                    };
                    // Saving rewrites the file with the version marker, so the next Load takes the
                    // version 2 branch. Save also leaves the passwords decrypted again, so the
                    // returned object matches one loaded from a version 2 file.
                    newSettings.Save();

                    return newSettings;

#pragma warning restore 0618

                }
            }
            else
            {
                // With no file, defaults are returned and nothing is written. Filename already
                // points at the expected path, so a later Save creates the file there.
                return new ServiceSettings()
                {
                    ServiceKey = "Default",
                    Filename = file,
                    ServiceType = ServiceType.Service,
                    ClientConnections = new List<ClientConnectionServiceSettings>()
                };
            }
        }

        public void Save()
        {
            // Filename must be set before Save, which every Load branch does.
            if (File.Exists(Filename))
            {
                File.Delete(Filename);
            }

            this.Version = "2";
            if (this.ClientConnections == null)
                this.ClientConnections = new List<ClientConnectionServiceSettings>();

            foreach (var item in this.ClientConnections)
            { 
                // Passwords are encrypted in place only for the write; a password abc is stored
                // encrypted in the file and is abc again in memory once Save returns.
                item.Password = item.Password.EncryptString();
            }
            try
            {
                this.SerializeFileJson(Filename);

            }
            finally
            {
                // Decryption sits in finally, so the in-memory passwords return to plain text even
                // when serialization throws.
                foreach (var item in this.ClientConnections)
                {
                    item.Password = item.Password.DecryptString();
                }
            }
        }
    }

    public class ClientConnectionServiceSettings
    {
        public bool Active { get; set; }
        public string Database { get; set; }
        public bool DomainLogin { get; set; }
        public string Mandant { get; set; }
        public Int16 MandantId { get; set; }
        public string Password { get; set; }
        public bool ThirdParty { get; set; }
        public string User { get; set; }
    }




    [Obsolete("Nur noch zum konvertieren von alten Einstellungen")]
    class ServiceSettingsOld
    {
        public ServiceType ServiceType { get; set; }
        public int Port { get; set; } = 1234;
        public string Host { get; set; } = "localhost";
        public string Database { get; set; }
        public bool DomainLogin { get; set; }
        public string Mandant { get; set; }
        public Int16 MandantId { get; set; }
        public string Password { get; set; }
        public bool ThirdParty { get; set; }
        public string User { get; set; }
        public int MaxUserRequestPerSecond { get; set; } = 2;
        public string ServiceKey { get; set; }


        [XmlIgnore]
        public string Filename { get; set; }


        public static ServiceSettingsOld LoadSingle(string path)
        {
            string file = Path.Combine(path, "Configuration.json");
            if (File.Exists(file))
            {

                ServiceSettingsOld _settings = file.DeserializeFileJson<ServiceSettingsOld>();

                _settings.Filename = file;
                // The one password is decrypted here, so the connection Load converts from it
                // receives plain text.
                _settings.Password = _settings.Password.DecryptString();

                if (_settings.MaxUserRequestPerSecond <= 0)
                    _settings.MaxUserRequestPerSecond = 2;
                return _settings;
            }
            else
            {
                return new ServiceSettingsOld()
                {
                    ServiceKey = "Default",
                    Filename = file,
                    ServiceType = ServiceType.Service
                };
            }
        }

        public void Save()
        {
            if (File.Exists(Filename))
            {
                File.Delete(Filename);
            }

            // Uses the same pattern as ServiceSettings.Save for its single password: encrypt,
            // write, then decrypt in finally.
            Password = Password.EncryptString();
            try
            {
                this.SerializeFileJson(Filename);

            }
            finally
            {
                Password = Password.DecryptString();
            }
        }
    }
}

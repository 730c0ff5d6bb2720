using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System;
using System.ComponentModel;
using System.Reflection;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Einstellungen der Plugins (Sender, Watcher, Services).
    /// </summary>
    public class PluginSettings : IRESTApiSettings, IFTPServerSettings, ILocalFileSettings, IWebServiceSettings, IArchivSettings, IBelegImportSettings, IMailSettings
    {
        /// <summary>
        /// Instanziert die Klasse.
        /// </summary>
        public PluginSettings()
        {

        }

        /// <summary>
        /// Instanziert die Klasse.
        /// </summary>
        public PluginSettings(PluginSettings defaultsettings)
        {
            // A null source leaves every property at its initializer, for example ArchivDays 32.
            if (defaultsettings != null)
            {
                // Copies every readable and writable public property, including MetaId and
                // ComponentName, so the new instance inherits the identity of the source unless
                // the caller sets it again.
                foreach (var prop in defaultsettings.GetType().GetProperties())
                {
                    if (prop.CanRead && prop.CanWrite)
                    {
                        // This is a shallow copy: reference-type values are shared with the
                        // source, not cloned.
                        prop.SetValue(this, prop.GetValue(defaultsettings));
                    }
                }
            }
        }

        #region Allgemein

        /// <summary>
        /// Pluginname
        /// </summary>
        [Browsable(false)]
        public string ComponentName { get; set; }

        /// <summary>
        /// Eindeutiger Id für jedes ausgeführte Modul
        /// </summary>
        [Browsable(false)]
        public Guid MetaId { get; set; }

        /// <summary>
        /// Ausgabe-Typ
        /// </summary>
        [Category("Allgemein")]
        [DisplayName("Export-Typ")]
        [DefaultValue(DestinationType.LocalFile)]
        public DestinationType DestinationType { get; set; }

        #endregion

        #region Archiv

        /// <summary>
        /// Tage vor dem Löschen aus dem Archiv.
        /// </summary>
        [Category("Archiv")]
        [DisplayName("Tage vor dem löschen")]
        [DefaultValue(32)]
        public int ArchivDays { get; set; } = 32;

        /// <summary>
        /// Pfad zum lokalen Archiv.
        /// </summary>
        [Category("Archiv")]
        [DisplayName("Verzeichnis")]
        [DefaultValue("")]
        public string ArchivDirectory { get; set; }

        #endregion

        #region FTP
        /// <summary>
        /// FTP-Server-Adresse
        /// </summary>
        [Category("FTP")]
        [DisplayName("Server-URL")]
        [DefaultValue("")]
        public string FTPServer { get; set; }

        /// <summary>
        /// FTP-Server-Port
        /// </summary>
        [Category("FTP")]
        [DisplayName("Port")]
        [DefaultValue(0)]
        public int FTPPort { get; set; }

        /// <summary>
        /// Unterverzeichnis auf dem FTP-Server.
        /// </summary>
        [Category("FTP")]
        [DisplayName("Unterverzeichnis")]
        [DefaultValue("")]
        public string FTPSubDirectory { get; set; }

        /// <summary>
        /// FTP-Benutzername
        /// </summary>
        [Category("FTP")]
        [DisplayName("Benutzername")]
        [DefaultValue("")]
        public string FTPUserName { get; set; }

        /// <summary>
        /// FTP-Passwort
        /// </summary>
        [Category("FTP")]
        [DisplayName("Passwort")]
        [DefaultValue("")]
        public string FTPPassword { get; set; }

        /// <summary>
        /// Sicheres FTP-Protokoll (SFTP)
        /// </summary>
        [Category("FTP")]
        [DisplayName("SFTP")]
        [DefaultValue(false)]
        public bool SFTP { get; set; }

        /// <summary>
        /// Dateiname
        /// </summary>
        [Category("FTP")]
        [DisplayName("Dateiname")]
        [DefaultValue("")]
        public string FTPFileName { get; set; }

        /// <summary>
        /// FTP-Dateifilter (Regex)
        /// </summary>
        [Category("FTP")]
        [DisplayName("Filter (Regex)")]
        [DefaultValue("")]
        public string FTPFileNameFilter { get; set; }

        /// <summary>
        /// Beleg als PDF mitversenden
        /// </summary>
        [Category("FTP")]
        [DisplayName("Beleg als PDF mit exportieren")]
        [DefaultValue(false)]
        public bool FTPCreatePDF { get; set; }

        /// <summary>
        /// Vorhandene Dateien löschen?
        /// </summary>
        [Category("FTP")]
        [DisplayName("Dateien auf Server löschen")]
        [DefaultValue(false)]
        public bool FTPDeleteFiles { get; set; }

        /// <summary>
        /// FTP-Archiv-Verzeichnis, in das die Datei kopiert wird.
        /// </summary>
        [Category("FTP")]
        [DisplayName("Datei in FTP-Archiv Verzeichnis kopieren")]
        [DefaultValue(false)]
        public string FTPArchiveDirectory { get; set; }
        #endregion

        #region Local
        /// <summary>
        /// Lokales Export-Verzeichnis
        /// </summary>
        [Category("Lokal")]
        [DisplayName("Verzeichnis")]
        [DefaultValue("")]
        public string LocalDirectory { get; set; }

        /// <summary>
        /// Lokaler Dateiname
        /// </summary>
        [Category("Lokal")]
        [DisplayName("Dateiname")]
        [DefaultValue("")]
        public string LocalFileName { get; set; }

        /// <summary>
        /// Dateifilter (Regex)
        /// </summary>
        [Category("Lokal")]
        [DisplayName("Filter (Regex)")]
        [DefaultValue("")]
        public string LocalFileNameFilter { get; set; }

        /// <summary>
        /// Beleg als PDF mitversenden
        /// </summary>
        [Category("Lokal")]
        [DisplayName("Beleg als PDF mit exportieren")]
        [DefaultValue(false)]
        public bool LocalCreatePDF { get; set; }

        #endregion

        #region Web Service

        /// <summary>
        /// Webservice-URL
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("URL")]
        [DefaultValue("")]
        public string WSUrl { get; set; }

        /// <summary>
        /// Webservice-Port
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Port")]
        [DefaultValue(0)]
        public int WSPort { get; set; }

        /// <summary>
        /// Webservice-Authentifizierung
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Authentifizierung")]
        [DefaultValue(WebServiceAuthentification.None)]
        public WebServiceAuthentification WSAuthentification { get; set; }

        /// <summary>
        /// Webservice User Name
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Benutzer")]
        [DefaultValue("")]
        public string WSUserName { get; set; }

        /// <summary>
        /// Webservice Password
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Passwort")]
        [DefaultValue("")]
        public string WSPassword { get; set; }

        /// <summary>
        /// Webseservice Parameters
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Parameter")]
        [DefaultValue("")]
        public string WSParameter { get; set; }

        /// <summary>
        /// Webservice-Prefix
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Prefix")]
        [DefaultValue("")]
        public string WSPrefix { get; set; }

        /// <summary>
        /// Webservice-Suffix
        /// </summary>
        [Category("Web-Service")]
        [DisplayName("Suffix")]
        [DefaultValue("")]
        public string WSSuffix { get; set; }
        #endregion

        #region REST Api

        /// <summary>
        /// RestApi-Url
        /// </summary>
        [Category("REST-API")]
        [DisplayName("URL")]
        [DefaultValue("")]
        public string RestUrl { get; set; }

        /// <summary>
        /// RestApi-Port
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Port")]
        [DefaultValue(0)]
        public int RestPort { get; set; }

        /// <summary>
        /// Benutzername
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Benutzer")]
        [DefaultValue("")]
        public string RestUserName { get; set; }

        /// <summary>
        /// Passwort
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Passwort")]
        [DefaultValue("")]
        public string RestPassword { get; set; }

        /// <summary>
        /// Parameter
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Parameter")]
        [DefaultValue("")]
        public string RestParameter { get; set; }

        /// <summary>
        /// REST-API Http-Verb
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Method")]
        [DefaultValue(HttpVerb.GET)]
        public HttpVerb RestMethod { get; set; }

        /// <summary>
        /// REST-API Content-Type
        /// </summary>
        [Category("REST-API")]
        [DisplayName("ContentType")]
        [DefaultValue("application/json")]
        public string RestContentType { get; set; }

        /// <summary>
        /// REST-API Accept
        /// </summary>
        [Category("REST-API")]
        [DisplayName("Accept")]
        [DefaultValue("application/json;version=1.0")]
        public string RestAccept { get; set; }
        #endregion

        #region Additional

        /// <summary>
        /// Beleg als PDF beifügen
        /// </summary>
        public bool CreatePDF { get; set; }

        /// <summary>
        /// Belegtyp
        /// </summary>
        public int Type { get; set; }

        /// <summary>
        /// Verbosity des Protokolls.
        /// </summary>
        public int LogLevel { get; set; }

        #region SMTP
        /// <summary>
        /// SMTP aktivieren
        /// </summary>
        public bool SMTPActive { get; set; }

        /// <summary>
        /// SMTP-Server-Port
        /// </summary>
        public int? SMTPPort { get; set; }
        /// <summary>
        /// SMTP-Server-URL
        /// </summary>
        public string SMTPServer { get; set; }

        /// <summary>
        /// Benutzername
        /// </summary>
        public string SMTPUserName { get; set; }

        /// <summary>
        /// Passwort
        /// </summary>
        public string SMTPPassword { get; set; }

        /// <summary>
        /// SSL verwenden?
        /// </summary>
        public bool SMTPSsl { get; set; }

        #endregion

        #region IMAP

        /// <summary>
        /// IMAP aktivieren
        /// </summary>
        public bool IMAPActive { get; set; }

        /// <summary>
        /// IMAP-Server-Port
        /// </summary>
        public int? IMAPPort { get; set; }

        /// <summary>
        /// IMAP-Server-URL
        /// </summary>
        public string IMAPServer { get; set; }

        /// <summary>
        /// Benutzername
        /// </summary>
        public string IMAPUserName { get; set; }

        /// <summary>
        /// Passwort
        /// </summary>
        public string IMAPPassword { get; set; }

        /// <summary>
        /// SSL verwenden?
        /// </summary>
        public bool IMAPSsl { get; set; }

        #endregion

        #region MicrosoftGraph

        /// <summary>
        /// Graph-Benutzername
        /// </summary>
        public string GraphUserName { get; set; }
        /// <summary>
        /// Graph-Client-Id
        /// </summary>
        public string GraphClientId { get; set; }

        /// <summary>
        /// Graph-Client-Secret
        /// </summary>
        public string GraphClientSecret { get; set; }

        /// <summary>
        /// Graph-Authority
        /// </summary>
        public string GraphAuthority { get; set; }

        #endregion

        /// <summary>
        /// Absender
        /// </summary>
        public string Sender { get; set; }

        /// <summary>
        /// Empfänger
        /// </summary>
        public string Recipient { get; set; }

        /// <summary>
        /// Anzeigename
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Encoding
        /// </summary>
        public string Encoding { get; set; }

        /// <summary>
        /// Mapping für Artikelnummer aktivieren
        /// </summary>
        public bool ArtikelnummerMatching { get; set; }
        /// <summary>
        /// Tabelle für Mapping der Artikelnummer
        /// </summary>
        public string ArtikelnummerMatchingTabelle { get; set; }
        /// <summary>
        /// Das Feld auf/in dem/der gesucht wird und mit dem Importwert verglichen wird.
        /// </summary>
        public string ArtikelnummerMatchingFeldSuche { get; set; }
        /// <summary>
        /// Das Feld auf/in dem/der das Ergebnis gesucht wird.
        /// </summary>
        public string ArtikelnummerMatchingFeldErgebnis { get; set; }

        /// <summary>
        /// Mapping für Kundennummer aktivieren
        /// </summary>
        public bool SageKundennummerMatching { get; set; }
        /// <summary>
        /// Tabelle für Mapping der Kundennummer
        /// </summary>
        public string SageKundennummerMatchingTabelle { get; set; }
        /// <summary>
        /// Das Feld auf/in dem/der gesucht wird und mit dem Importwert verglichen wird.
        /// </summary>
        public string SageKundennummerMatchingFeldSuche { get; set; }
        /// <summary>
        /// Das Feld auf/in dem/der das Ergebnis gesucht wird.
        /// </summary>
        public string SageKundennummerMatchingFeldErgebnis { get; set; }

        #endregion

        /// <summary>
        /// Setzt Defaultwerte anhand von Blocked-Flags.
        /// </summary>
        public void SetDefaults(PluginSettings defaultPluginSettings, PluginSettingsBlocked blockedPluginSettings)
        {
            // If either argument is null nothing changes; both are needed to know which values are
            // blocked and where the replacement comes from.
            if (defaultPluginSettings != null && blockedPluginSettings != null)
            {
                // Each property of the blocked-flags object is matched by name against this class;
                // a flag without a matching property here is ignored.
                foreach (var prop in blockedPluginSettings.GetType().GetProperties())
                {
                    var name = prop.Name;
                    // The cast assumes every public property of PluginSettingsBlocked is a bool;
                    // any other type throws InvalidCastException.
                    var value = (bool)prop.GetValue(blockedPluginSettings);
                    if (value)
                    {
                        // GetProperty throws AmbiguousMatchException if more than one property has
                        // this name, so names here must stay unique.
                        var elem = this.GetType().GetProperty(name);
                        if (elem != null)
                        {
                            // A blocked setting always takes the default value, whatever was
                            // configured locally, including null or empty values.
                            elem.SetValue(this, elem.GetValue(defaultPluginSettings));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Konvertiert die Json-Formatierung in die Instanz.
        /// </summary>
        public static PluginSettings FromString(string value)
        {
            // Null, empty or whitespace input gives a fresh instance with only the initializers,
            // so ArchivDays is 32 and the rest zero, false or null.
            if(string.IsNullOrWhiteSpace(value))
            {
                return new PluginSettings();
            }

            // The DefaultValue attributes only describe the property grid; deserialization does
            // not apply them, so RestContentType stays null when missing from the JSON.
            return value.DeserializeJson<PluginSettings>();
        }

        /// <summary>
        /// Konvertiert die Instanz in die Json-Formatierung.
        /// </summary>
        public override string ToString()
        {
            // FromString reads this JSON back, so properties added here are kept across a round
            // trip as long as they are public and writable.
            return this.SerializeJson();
        }
    }
}

/*
 * Holds one bool flag per plugin setting, grouped by destination: general, archive, FTP, local
 * directory, web service, REST API and e-mail. Category and DisplayName are the
 * System.ComponentModel attributes a property grid uses to group and label rows, so an instance
 * can be edited in one. Reverse produces the complementary set of flags.
 */
using Desk.SageConnect.Core.Contracts;
using System.ComponentModel;
using System.Reflection;

namespace Desk.SageConnect.Core.Models
{
    public class PluginSettingsBlocked
    {
        /// <summary>
        /// DefaultValue only tells a designer which value counts as the default, for bold display
        /// and Reset. It sets nothing, so a new instance starts with every flag false.
        /// </summary>
        [Category("Allgemein"),DisplayName("Export-Typ"),DefaultValue(false)]
        public bool DestinationType { get; set; }

        [Category("Archiv"), DisplayName("Verzeichnis"), DefaultValue(false)]
        public bool ArchivDirectory { get; set; }
        [Category("Archiv"), DisplayName("Tage vor dem löschen"), DefaultValue(false)]
        public bool ArchivDays { get; set; }



        /// <summary>
        /// Each flag's DisplayName repeats the label of a setting; Passwort, for example, appears
        /// under FTP, Web-Service, REST-API and E-Mail, and the Category keeps those rows apart in
        /// a grid.
        /// </summary>
        [Category("FTP"), DisplayName("Server-URL"), DefaultValue(false)]
        public bool FTPServer { get; set; }
        [Category("FTP"), DisplayName("Port"), DefaultValue(false)]
        public bool FTPPort { get; set; }
        [Category("FTP"), DisplayName("Unterverzeichnis"), DefaultValue(false)]
        public bool FTPSubDirectory { get; set; }
        [Category("FTP"), DisplayName("Benutzername"), DefaultValue(false)]
        public bool FTPUserName { get; set; }
        [Category("FTP"), DisplayName("Passwort"), DefaultValue(false)]
        public bool FTPPassword { get; set; }
        [Category("FTP"), DisplayName("SFTP"), DefaultValue(false)]
        public bool SFTP { get; set; }
        [Category("FTP"), DisplayName("Dateiname"), DefaultValue("")]
        public bool FTPFileName { get; set; }
        [Category("FTP"), DisplayName("Filter (Regex)"), DefaultValue("")]
        public bool FTPFileNameFilter { get; set; }
        [Category("FTP"), DisplayName("Beleg als PDF mit exportieren"), DefaultValue(false)]
        public bool FTPCreatePDF { get; set; }



        [Category("Lokal"), DisplayName("Verzeichnis"), DefaultValue(false)]
        public bool LocalDirectory { get; set; }
        [Category("Lokal"), DisplayName("Dateiname"), DefaultValue("")]
        public bool LocalFileName { get; set; }
        [Category("Lokal"), DisplayName("Filter (Regex)"), DefaultValue("")]
        public bool LocalFileNameFilter { get; set; }
        [Category("Lokal"), DisplayName("Beleg als PDF mit exportieren"), DefaultValue(false)]
        public bool LocalCreatePDF { get; set; }



        [Category("Web-Service"), DisplayName("URL"), DefaultValue(false)]
        public bool WSUrl { get; set; }
        [Category("Web-Service"), DisplayName("Port"), DefaultValue(false)]
        public bool WSPort { get; set; }
        [Category("Web-Service"), DisplayName("Authentifizierung"), DefaultValue(false)]
        public bool WSAuthentification { get; set; }
        [Category("Web-Service"), DisplayName("Benutzer"), DefaultValue(false)]
        public bool WSUserName { get; set; }
        [Category("Web-Service"), DisplayName("Passwort"), DefaultValue(false)]
        public bool WSPassword { get; set; }
        [Category("Web-Service"), DisplayName("Parameter"), DefaultValue(false)]
        public bool WSParameter { get; set; }
        [Category("Web-Service"), DisplayName("Prefix"), DefaultValue(false)]
        public bool WSPrefix { get; set; }
        [Category("Web-Service"), DisplayName("Suffix"), DefaultValue(false)]
        public bool WSSuffix { get; set; }

        [Category("REST-API"), DisplayName("URL"), DefaultValue(false)]
        public bool RestUrl { get; set; }
        [Category("REST-API"), DisplayName("Port"), DefaultValue(false)]
        public bool RestPort { get; set; }
        [Category("REST-API"), DisplayName("Benutzer"), DefaultValue(false)]
        public bool RestUserName { get; set; }
        [Category("REST-API"), DisplayName("Passwort"), DefaultValue(false)]
        public bool RestPassword { get; set; }
        [Category("REST-API"), DisplayName("Parameter"), DefaultValue(false)]
        public bool RestParameter { get; set; }
        [Category("REST-API"), DisplayName("Method"), DefaultValue(false)]
        public bool RestMethod { get; set; }
        [Category("REST-API"), DisplayName("ContentType "), DefaultValue(false)]
        public bool RestContentType { get; set; }
        [Category("REST-API"), DisplayName("Accept"), DefaultValue(false)]
        public bool RestAccept { get; set; }

        /// <summary>
        /// The E-Mail group closes the list. Reverse picks up any flag added here without further
        /// changes, because it finds the properties by reflection.
        /// </summary>
        [Category("E-Mail"), DisplayName("Server"), DefaultValue(false)]
        public bool SMTPServer { get; set; }
        [Category("E-Mail"), DisplayName("Port"), DefaultValue(false)]
        public bool SMTPPort { get; set; }
        [Category("E-Mail"), DisplayName("Versandadresse"), DefaultValue(false)]
        public bool SMTPSender { get; set; }
        [Category("E-Mail"), DisplayName("Benutzername"), DefaultValue(false)]
        public bool SMTPUser { get; set; }
        [Category("E-Mail"), DisplayName("Passwort"), DefaultValue(false)]
        public bool SMTPPassword { get; set; }
        [Category("E-Mail"), DisplayName("BCC"), DefaultValue(false)]
        public bool SMTPBCC { get; set; }
        [Category("E-Mail"), DisplayName("Beleg als PDF mit exportieren"), DefaultValue(false)]
        public bool SMTPCreatePDF { get; set; }

        /// <summary>
        /// Returns a new object in which every flag is the opposite of this one's; this instance is
        /// left unchanged. Example: with only FTPPassword and SFTP true here, the result has those
        /// two false and all others true.
        /// </summary>
        public PluginSettingsBlocked Reverse()
        {
            PluginSettingsBlocked blocked = new PluginSettingsBlocked();
            // GetProperties returns the public instance properties, which here are all bool
            // auto-properties, so each one passes the CanRead and CanWrite check.
            foreach (PropertyInfo pi in blocked.GetType().GetProperties())
            {
                // The value is read from this and written to the new object; the (bool) cast
                // throws InvalidCastException if a read-write property of another type is added.
                if (pi.CanRead && pi.CanWrite)
                    pi.SetValue(blocked, !((bool)pi.GetValue(this)));
            }

            return blocked;
        }

    }

}

/*
 * Settings for a POST import route, extending RouteBase. They cover article-number and
 * customer-number matching, a template article for rows with an empty article number, a number
 * range and a culture name. Equals and GetHashCode use only ID, so two routes with the same ID are
 * treated as one in dictionaries, in sets and in delegate handling.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.Rest
{
    /// <summary>
    /// Importroute für einen POST-request.
    /// </summary>
    public class ImportRoute : RouteBase, IBelegImportSettings
    {
        /// <summary>
        /// Mit Umnummerierung
        /// </summary>
        public bool ArtikelnummerMatching { get; set; }

        public string ArtikelnummerMatchingTabelle { get; set; }

        public string ArtikelnummerMatchingFeldSuche { get; set; }

        public string ArtikelnummerMatchingFeldErgebnis { get; set; }


        public bool SageKundennummerMatching { get; set; }

        public string SageKundennummerMatchingTabelle { get; set; }

        public string SageKundennummerMatchingFeldSuche { get; set; }

        public string SageKundennummerMatchingFeldErgebnis { get; set; }



        public int ImportType { get; set; }
        /// <summary>
        /// XLS Vorlage für Importzeilen mit leerer Artikelnummer
        /// </summary>
        public string TemplateArtikelnummer { get; set; }

        public string TemplateArtikelnummerMatchcode { get; set; }

        /// <summary>
        /// Joins the template article number and matchcode as "number | matchcode", and gives an
        /// empty string when there is no number. Marked JsonIgnore because the two underlying
        /// properties are the ones serialized.
        /// </summary>
        [JsonIgnore]
        public string TemplateArtikelNumberValue
        {
            get
            {
                if (!string.IsNullOrEmpty(TemplateArtikelnummer))
                {
                    return TemplateArtikelnummer + " | " + TemplateArtikelnummerMatchcode;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // The pattern has a capture group, so Regex.Split keeps the separator as its own
                // element: "A1 | Foo" splits into "A1", " | " and "Foo". The number is the first
                // element, and the matchcode is read with ThirdOrDefault.
                TemplateArtikelnummer = Regex.Split(value, @"(\s\|\s)").FirstOrDefault() ?? "";
                TemplateArtikelnummerMatchcode = Regex.Split(value, @"(\s\|\s)").ThirdOrDefault() ?? "";
            }

        }

        /// <summary>
        /// Nummernkreisverwaltung
        /// </summary>
        public string NewNumberPrefix { get; set; }
        /// <summary>
        /// Neue Rechnungsnummernstart
        /// </summary>
        public long NewNumberStart { get; set; }
        /// <summary>
        /// NUmeriskeys in Sage anlegen
        /// </summary>
        public string NewNumberKey => $"Desk.SageConnect.{Name}";

        /// <summary>
        /// Für delegates
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equal only to another ImportRoute with the same ID; any other object, null included,
            // is unequal.
            ImportRoute er = obj as ImportRoute;
            if (er != null)
            {
                return this.ID.Equals(er.ID);
            }
            return false;
        }

        /// <summary>
        /// Built from ID alone, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return 1213502048 + ID.GetHashCode();
        }

        /// <summary>
        /// Defaults to "System", the same value that ToKHKDataType replaces with the current
        /// thread's culture.
        /// </summary>
        public string Culture { get; set; } = "System";

    }
}

using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System.Linq;
using System.Text.RegularExpressions;

namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Allgemeine Einstellungen für Watcher
    /// </summary>
    public class GeneralSettings
    {
        /// <summary>
        /// Standard-Artikelnummer
        /// </summary>
        public string DefaultArtikelnummer { get; set; }
        /// <summary>
        /// Standard-Artikelnummer-Matchcode
        /// </summary>
        public string DefaultArtikelnummerMatchcode { get; set; }
        /// <summary>
        /// Standard-Artikelnummer in Form von 'Artikelnummer | Matchcode'
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DefaultArtikelnummerValue 
        { 
            get
            {
                // An empty or null number yields an empty string, so the matchcode alone is never
                // shown; "4711" with matchcode "Schraube" gives "4711 | Schraube".
                if(!string.IsNullOrEmpty(DefaultArtikelnummer))
                {
                    return DefaultArtikelnummer + " | " + DefaultArtikelnummerMatchcode;
                }
                return string.Empty;
            }
            set
            {
                // The pattern has a capture group, so Regex.Split keeps the separator: "4711 |
                // Schraube" splits into "4711", " | ", "Schraube". The first element is the
                // number.
                DefaultArtikelnummer = Regex.Split(value, @"(\s\|\s)").FirstOrDefault() ?? "";
                // The third element is the matchcode because the captured separator sits at index
                // 1; input without " | " leaves the matchcode empty.
                DefaultArtikelnummerMatchcode = Regex.Split(value, @"(\s\|\s)").ThirdOrDefault() ?? "";
            }
        }

        /// <summary>
        /// Standard-Kunde
        /// </summary>
        public string DefaultKunde { get; set; }
        /// <summary>
        /// Standard-Kunden-Matchcode
        /// </summary>
        public string DefaultKundeMatchcode { get; set; }
        /// <summary>
        /// Standard-Kunde in Form von 'Kunde | Matchcode'
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DefaultKundeValue
        {
            get
            {
                // Same format as the item default: "10001 | Meier" when a customer is set,
                // otherwise an empty string.
                if (!string.IsNullOrEmpty(DefaultKunde))
                {
                    return DefaultKunde + " | " + DefaultKundeMatchcode;
                }
                return string.Empty;
            }
            set
            {
                // Regex.Split throws on a null value, so the setter expects a string, possibly
                // empty.
                DefaultKunde = Regex.Split(value, @"(\s\|\s)").FirstOrDefault() ?? "";
                // Index 2 skips the captured " | " separator; a value with several separators
                // keeps only the text up to the second one.
                DefaultKundeMatchcode = Regex.Split(value, @"(\s\|\s)").ThirdOrDefault() ?? "";
            }
        }

        /// <summary>
        /// Standard-Lieferanten
        /// </summary>
        public string DefaultLieferant { get; set; }
        /// <summary>
        /// Standard-Lieferanten-Matchcode
        /// </summary>
        public string DefaultLieferantMatchcode { get; set; }
        /// <summary>
        /// Standard-Lieferanten in Form von 'Lieferanten | Matchcode'
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public string DefaultLieferantValue
        {
            get
            {
                // Same display rule as for items and customers: the supplier number must be
                // present, the matchcode may be empty.
                if (!string.IsNullOrEmpty(DefaultLieferant))
                {
                    return DefaultLieferant + " | " + DefaultLieferantMatchcode;
                }
                return string.Empty;
            }
            set
            {
                // The value is split twice with the same pattern; both calls must stay identical
                // or number and matchcode come from different splits.
                DefaultLieferant = Regex.Split(value, @"(\s\|\s)").FirstOrDefault() ?? "";
                DefaultLieferantMatchcode = Regex.Split(value, @"(\s\|\s)").ThirdOrDefault() ?? "";
            }
        }
        /// <summary>
        /// Standard-Versandart NR
        /// </summary>
        public string Versandart { get; set; }

        /// <summary>
        /// Standard-Belegart
        /// </summary>
        public string Belegart { get; set; }

        /// <summary>
        /// Standard-Belegart für einen Dummy-Kunden
        /// </summary>
        public string BelegartFuerDummyKunde { get; set; }

        /// <summary>
        /// Belegart für die ZKD
        /// </summary>
        public string ZKD { get; set; }

        /// <summary>
        /// Verwendung von Kommissionierung
        /// </summary>
        public BooleanOrDefault Kommisionierung { get; set; } = BooleanOrDefault.Default;
    }
}

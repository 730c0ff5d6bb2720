/*
 * Holds the process-wide licence state and answers feature checks against it. InitSilent or Init
 * loads a product whose licence drives every property, and Dispose drops it. IsAllowed requires a
 * key to be granted by the licence and to appear in a catalogue of known feature names. That
 * catalogue is built lazily from the product's full feature list plus hard-coded names. Once
 * built, it is kept even after later Init, InitSilent or Dispose calls.
 */
using desk.LicensingSystem;
using Desk.SageConnect.Core.Contracts;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;


namespace Desk.SageConnect.Core.Provider
{
    public class LicenseProvider
    {
        /// <summary>
        /// Only InitSilent takes this lock; the other members read the static fields without it.
        /// </summary>
        static object _locki = new object();
        private static Product _product;
        /// <summary>
        /// Derived on each read, so replacing or clearing _product changes every licence-based
        /// property at once.
        /// </summary>
        private static desk.LicensingSystem.License _license => _product?.License;
        /// <summary>
        /// Null until ValidKeys first runs; the wildcard branch of IsLicensed reads it, so it
        /// relies on an earlier IsKnwonPlugin call, which IsAllowed makes.
        /// </summary>
        private static List<string> _knownKeys;



        /// <summary>
        /// Sets the product directly, skipping the server checks and the offline expiry handling of
        /// InitSilent.
        /// </summary>
        public static void Init(Product product)
        {
            _product = product;
        }

        /// <summary>
        /// Returns false early when server settings are missing or the server does not answer, and
        /// then the previous product stays loaded. Otherwise the product for
        /// ApplicationData.LizenzKey replaces it, even when the lookup returns null.
        /// </summary>
        public static bool InitSilent(ILogProvider log)
        {
            log.Debug("Starte Lizenzvalidierung");
            lock (_locki)
            {
                log.Debug("Prüfe Lizenz Server Einstellungen");
                if (!LicenseManager.HasSettings())
                {
                    log.Error("Lizenz Server Einstellungen nicht gesetzt. Lizenz kann nicht validiert werden.");
                    return false;
                }
                log.Debug("Prüfe Lizenz Server Verbindung");
                if (!LicenseManager.Ping())
                {
                    log.Error("Der Lizenz-Server konnte nicht erreicht werden.");
                    return false;
                }

                log.Debug("Prüfe Lizenz");
                _product = LicenseManager.GetProduct(ApplicationData.LizenzKey);
                if (_product != null && _license != null)
                {
                    // Only offline licences with an expiry date are checked here; any other
                    // licence keeps the Valid value the product carries.
                    if (_license.ExpiriDateValue != null && _license.Offline)
                    {
                        var t = DateTime.Now;
                        t = t.Date; //Rundung auf Beginn des heutigen Tages
                        // Both sides are whole dates, so the result is a whole number. An expiry
                        // on the 10th, checked on the 1st at any hour, gives 9; checked on the
                        // 11th, it gives -1 and the licence is marked invalid.
                        var days = _license.ExpiriDateValue.Value.Date.Subtract(t).TotalDays;
                        if (days < 0)
                        {
                            log.Error("Ihre Lizenz ist abgelaufen.");
                            _license.Valid = false;
                        }
                        else if (days < 20)
                        {
                            log.Warning("Lizenz läuft in " + days.ToString() + " Tagen ab.");
                        }
                    }
                }

                return _license?.Valid ?? false;
            }
        }

        /// <summary>
        /// Clearing the product makes Valid false and puts the text properties back to their
        /// unlicensed defaults; the known-key catalogue stays.
        /// </summary>
        public static void Dispose()
        {
            if (_product != null)
            {
                _product = null;
            }
        }

        public static bool Valid => _license != null && _license.Valid;

        /// <summary>
        /// Without a licence, each read returns a new empty list.
        /// </summary>
        public static List<string> Features => _license?.Features ?? new List<string>();

        public static string Account => _license?.Customer ?? "";

        public static string Matchcode => _license?.Matchcode ?? "";

        /// <summary>
        /// Null without a loaded licence, like the other properties.
        /// </summary>
        public static DateTime? ExpiriDate => _license?.ExpiriDateValue;

        public static string LicenseText
        {
            get
            {
                if (_license == null)
                    return "NICHT LIZENZIERT";
                else
                    return "Lizenziert für " + _license.Matchcode;
            }
        }

        /// <summary>
        /// Empty unless an offline licence expires within 20 days; the text then starts with " - ".
        /// Unlike InitSilent, the current time is not rounded, and TimeSpan.Days truncates. An
        /// expiry at midnight on the 10th, viewed on the 1st at 15:00, leaves 8 days 9 hours and
        /// shows as 8.
        /// </summary>
        public static string TitleText
        {
            get
            {
                string txt = string.Empty;
                if (_license?.ExpiriDate != null)
                {
                    int diff = (_license.ExpiriDateValue.Value - DateTime.Now).Days;
                    if (_license.Offline && diff < 20)
                    {
                        // Singular wording for exactly one day, plural otherwise.
                        if (diff == 1)
                            txt = txt + " - Offline Lizenz (" + "1"
                                  + " Tag verbleibend)";
                        else
                            txt = txt + " - Offline Lizenz (" + diff.ToString()
                                  + " Tage verbleibend)";
                    }
                }

                return txt;
            }
        }

        /// <summary>
        /// Tries a case-insensitive exact match first. If the licence holds any feature containing
        /// *, the key is then tested with the VB Like operator in text mode against every wildcard
        /// entry of the known-key catalogue. For example, "Fibu.Lips Export" matches the
        /// catalogue's "Fibu.Lips*".
        /// </summary>
        public static bool IsLicensed(string key)
        {
            if (_license != null && _license.Features != null)
            {
                //Die genaue Lizenz vorhanden?
                if (_license.Features.Any(f => f.ToLower() == key.ToLower()))
                    return true;

                //XY* vorhanden, also prüfen, welche * es gibt und abgleichen
                if (_license.Features.Any(f => f.Contains("*")))
                {
                    foreach (var item in _knownKeys.Where(k => k.Contains("*")))
                    {
                        if (Operators.LikeString(key.ToLower(), item, CompareMethod.Text))
                            return true;

                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Gives the same result as Valid.
        /// </summary>
        public static bool IsValid => _license?.Valid ?? false;


        public static bool IsAllowed(string key)
        {
            // Maps the REST verbs onto the feature names used by licences and the catalogue, so
            // REST-GET is checked as REST-Export.
            if (key == "REST-GET")
                key = "REST-Export";
            else if (key == "REST-POST")
                key = "REST-Import";

            // Runs before IsLicensed because it also builds the catalogue that the wildcard branch
            // of IsLicensed reads.
            var isKnown = IsKnwonPlugin(key);

            if (IsLicensed(key) && isKnown)
                return true;

            return false;
        }

        /// <summary>
        /// Uses the same matching as IsLicensed, but only against the catalogue: first an exact
        /// case-insensitive name, then Like against its wildcard entries.
        /// </summary>
        private static bool IsKnwonPlugin(string plugin)
        {
            ValidKeys();

            if (_knownKeys.Any(k => k.ToLower() == plugin.ToLower()))
                return true; //Exakt-Matcht

            if (_knownKeys.Any(k => k.Contains("*")))
            {
                foreach (string f in _knownKeys.Where(k => k.Contains("*")))
                {
                    if (Operators.LikeString(plugin.ToLower(), f, CompareMethod.Text))
                        return true;

                }
            }

            return false;
        }


        private static void ValidKeys()
        {
            // Built once; later calls return at once.
            if (_knownKeys != null) return;

            if (_knownKeys == null)
                _knownKeys = new List<string>();

            try
            {
                // A missing product, or an exception while reading its features, leaves an empty
                // list, so the hard-coded names below are present in every case.
                _knownKeys = _product?.AllFeatures ?? new List<string>();
            }
            catch (Exception)
            {
                _knownKeys = new List<string>();

            }

            // Each name is added only if absent. Contains is case-sensitive, so a name that
            // differs only in case is added as a second entry.
            if (!_knownKeys.Contains("Beleganlage"))
                _knownKeys.Add("Beleganlage");

            if (!_knownKeys.Contains("xRechnung (UBL)"))
                _knownKeys.Add("xRechnung (UBL)");

            if (!_knownKeys.Contains("Standard Belegexport (Json)"))
                _knownKeys.Add("Standard Belegexport (Json)");

            if (!_knownKeys.Contains("Standard Belegimport (Json)"))
                _knownKeys.Add("Standard Belegimport (Json)");

            if (!_knownKeys.Contains("Standard Belegexport (XML)"))
                _knownKeys.Add("Standard Belegexport (XML)");

            if (!_knownKeys.Contains("Standard Belegimport (XML)"))
                _knownKeys.Add("Standard Belegimport (XML)");

            if (!_knownKeys.Contains("REST-Export"))
                _knownKeys.Add("REST-Export");

            if (!_knownKeys.Contains("REST-Import"))
                _knownKeys.Add("REST-Import");

            if (!_knownKeys.Contains("REST-Authentication"))
                _knownKeys.Add("REST-Authentication");

            if (!_knownKeys.Contains("Billbee Bestand"))
                _knownKeys.Add("Billbee Bestand");

            if (!_knownKeys.Contains("Billbee Bestellungen"))
                _knownKeys.Add("Billbee Bestellungen");

            if (!_knownKeys.Contains("Rest-Simple Products"))
                _knownKeys.Add("Rest-Simple Products");

            if (!_knownKeys.Contains("Rest-IntelliShop XML"))
                _knownKeys.Add("Rest-IntelliShop XML");

            if (!_knownKeys.Contains("Rest-Belegdruck"))
                _knownKeys.Add("Rest-Belegdruck");

            if (!_knownKeys.Contains("FTP-Belegdruck"))
                _knownKeys.Add("FTP-Belegdruck");

            if (!_knownKeys.Contains("Fibu.Lips*"))
                _knownKeys.Add("Fibu.Lips*");

            if (!_knownKeys.Contains("stratEDI Bestellungen"))
                _knownKeys.Add("stratEDI Bestellungen");

            if (!_knownKeys.Contains("stratEDI Lieferungen"))
                _knownKeys.Add("stratEDI Lieferungen");

            if (!_knownKeys.Contains("stratEDI Rechnungen"))
                _knownKeys.Add("stratEDI Rechnungen");

            if (!_knownKeys.Contains("Belegexport Nordarel"))
                _knownKeys.Add("Belegexport Nordarel");

            if (!_knownKeys.Contains("HELiOS*"))
                _knownKeys.Add("HELiOS*");
        }

        /// <summary>
        /// Passes the LicenseManager result through unchanged.
        /// </summary>
        public static bool RefreshLicensingInformations()
        {
            return LicenseManager.RefreshLicensingInformations();
        }
    }
}

/*
 * Loads an encrypted offline license file, checks its decrypted fields against the service
 * configuration and today's date, and then rebuilds a fingerprint over a fixed run of decrypted
 * segments that must equal the decrypted LicenseSegment13. ReadLicenseFile is the entry point: it
 * returns the license only when both the field checks and the fingerprint pass, and otherwise
 * returns null, reporting through the log and the caller's error list. BuildLicenseText and
 * ConvertOfflineToLizenzData take a license that is already loaded and turn its segments into a
 * summary or a LizenzData record. Both parse LicenseSegment07 as yyyy-MM-dd without a fallback, so
 * they expect a license that passed the date check.
 */
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Properties;
using desk.LicensingSystem.Core.Provider;
using Checksums;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace OfflineLicenseParsing
{
    internal class OfflineLicenseProcessor : ContextProvider
    {
        internal OfflineLicenseProcessor(ApplicationContext a) : base(a) { }
        /// <summary>
        /// The caller's list collects user-facing messages, and every entry in it is logged when
        /// the field checks fail, so anything the caller added beforehand is logged as well.
        /// </summary>
        internal OfflineLicense ReadLicenseFile(string filename, List<string> errors)
        {
            try
            {
                Log.Info("processing offline license file : " + filename);
                // A null result ends processing without adding anything to errors, so the caller
                // gets null with the list unchanged.
                OfflineLicense inLizenz = OfflineLicense.LoadEncrypted(filename);

                if (inLizenz == null)
                {
                    Log.Error("offline license file invalid - deserialization error!");
                    return null;
                }


                // The field checks run before the fingerprint and may change the license, because
                // a blank LicenseSegment06 is refilled. Segment 06 is not part of the fingerprint
                // below, so that change does not affect the comparison.
                if (CheckAllOfflineLizenzValues(inLizenz, errors))
                {

                    // The hash depends on the exact sequence: the seed text, Resources.Value06,
                    // then the decrypted segments in this order, with LicenseSegment01 appended
                    // twice. Reordering, adding or dropping any step changes the hash and rejects
                    // license files built with the current sequence.
                    var validator = new FingerprintBuilder();
                    validator.AppendText("CHECKSUM_SEED");
                    validator.AppendText(Resources.Value06);
                    validator.AppendText(inLizenz.LicenseSegment05.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment01.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment02.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment03.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment04.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment07.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment08.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment09.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment10.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment11.DecryptString());
                    validator.AppendText(inLizenz.LicenseSegment01.DecryptString());
                    validator.AppendText(inLizenz.F1840JJOJ109340ß9812.DecryptString());

                    // This is a plain ordinal string comparison, so it is case-sensitive; any
                    // difference in the decrypted LicenseSegment13 rejects the file.
                    if (validator.GetHash() != inLizenz.LicenseSegment13.DecryptString())
                    {
                        errors.Add("ungültiges Original! Falsche Unterschrift!");
                        Log.Error("ungültige Lizenz");
                        return null;
                    }

                    return inLizenz;
                }
                else
                {
                    // Only the failed field-check path logs the collected errors; the signature
                    // and exception paths add a message without logging the list.
                    foreach (var error in errors)
                    {
                        Log.Error(error);
                    }
                    return null;
                }


            }
            catch (Exception e)
            {
                Context.Log.Error(e);
                errors.Add(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns true when no check set the failure flag. All checks run even after a failure, so
        /// the caller receives every problem at once. A missing matchcode or title only logs a
        /// warning. A missing Customer or Portal fails the check but is only logged, not added to
        /// the list.
        /// </summary>
        private bool CheckAllOfflineLizenzValues(OfflineLicense lizenz, List<String> error)
        {
            bool result = false;

            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment01.DecryptString()))
            {
                error.Add("keine gültige Lizenz Nummer gefunden!"); result = true;
            }
            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment02.DecryptString()))
            {
                error.Add("kein Mode gefunden!"); result = true;
            }
            else if (lizenz.LicenseSegment02.DecryptString() != "TESTMODE" && lizenz.LicenseSegment02.DecryptString() != "FULLMODE")
            {
                error.Add("nicht gültiger Mode gefunden: " + lizenz.LicenseSegment02.DecryptString() + " falscher Lizenzfile für Updater!"); result = true;
            }

            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment05.DecryptString()))
            {
                error.Add("kein Product gefunden!"); result = true;
            }
            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment06.DecryptString()))
            {
                Log.Warn("kein Title gefunden - verwende Product für Title!");
                // The title falls back to the product segment, so a blank title never fails the
                // check.
                lizenz.LicenseSegment06 = lizenz.LicenseSegment05.EncryptString();
            }
            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment08.DecryptString()))
            {
                Log.Warn("kein Matchcode gefunden!");
            }
            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment09.DecryptString()))
            {
                error.Add("kein CustomerId gefunden!"); result = true;
            }
            else if (lizenz.LicenseSegment09.DecryptString() != Context.ServiceConfiguration.CustomerId)
            {
                error.Add("passt nicht zur CustomerId: " + lizenz.LicenseSegment09.DecryptString() + "  != " + Context.ServiceConfiguration.CustomerId + " verwenden Sie das richtige Produkt!");
                result = true;
            }

            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment10.DecryptString()))
            {
                Log.Error("kein Customer gefunden!");
                result = true;
            }
            else if (lizenz.LicenseSegment09.DecryptString() != Context.ServiceConfiguration.CustomerId.DecryptString())
            {
                error.Add("gefundene CustomerId: " + lizenz.LicenseSegment10.DecryptString() + " passt nicht zum Customer: " + Context.ServiceConfiguration.Customer + " verwenden Sie bitte die richtige Produktversion und installieren Sie die richtigen Updates!");
                result = true;
            }

            if (String.IsNullOrWhiteSpace(lizenz.LicenseSegment11.DecryptString()))
            {
                Log.Error("kein Portal gefunden!");
                result = true;
            }
            else if (lizenz.LicenseSegment11.DecryptString() != Context.ServiceConfiguration.System)
            {
                error.Add("gefundenes Portal wird von dieser Version nicht unterstützt!");
                result = true;
            }

            // Only this segment has an explicit null check. The others are dereferenced directly,
            // so a null segment there throws and is caught in ReadLicenseFile.
            if (lizenz.LicenseSegment07 == null || String.IsNullOrWhiteSpace(lizenz.LicenseSegment07.DecryptString()))
            {
                error.Add("keine Gültigkeit gefunden!");
                result = true;
            }
            else if (!DateTime.TryParseExact(lizenz.LicenseSegment07.DecryptString(), "yyyy-MM-dd", null, DateTimeStyles.None, out DateTime licDate))
            {
                error.Add("ungültiges Gültigkeitsdatum in der Lizenz!");
                result = true;
            }
            else if (licDate.Date <= DateTime.Now.Date)
            {
                error.Add("die Lizenz ist abgelaufen, bitte erst einmal die Updates einspielen und dann die neue Lizenz einspielen!");
                result = true;
            }



            return !result;
        }


        /// <summary>
        /// Builds a readable summary with product, ids, matchcode, license, expiry, an optional
        /// note, and sorted module and parameter lists. ParseExact throws if the expiry text is
        /// invalid, so pass a license that ReadLicenseFile accepted.
        /// </summary>
        internal StringBuilder BuildLicenseText(OfflineLicense lizenz)
        {
            
            var sb = new StringBuilder();
            sb.AppendLine("Product: " + lizenz.LicenseSegment05.DecryptString());
            sb.AppendLine(string.Empty);

            sb.AppendLine("Mode: ");
            sb.AppendLine("Customer ID: " + lizenz.LicenseSegment09.DecryptString());
            sb.AppendLine("Customer ID: " + lizenz.LicenseSegment10.DecryptString());
            sb.AppendLine("Matchcode: " + lizenz.LicenseSegment08.DecryptString());
            sb.AppendLine(string.Empty);
            sb.AppendLine("License: " + lizenz.LicenseSegment01.DecryptString());
            sb.AppendLine(string.Empty);

            sb.AppendLine(string.Format("Expire: {0}", DateTime.ParseExact(lizenz.LicenseSegment07.DecryptString(), "yyyy-MM-dd", null, DateTimeStyles.None).Date));
            // The note is added as its own line only when it has visible text.
            if (!string.IsNullOrWhiteSpace(lizenz.LicenseSegment15.DecryptString()))
            {
                sb.AppendLine(lizenz.LicenseSegment15.DecryptString());
            }

            if (lizenz.LicenseSegment03.DecryptString() != null && !String.IsNullOrWhiteSpace(lizenz.LicenseSegment03.DecryptString()))
            {
                sb.AppendLine();
                sb.AppendLine("Module:");
                // The list is split on commas, trimmed and sorted with the default string
                // comparer, so "b, a" prints as "  a" then "  b". An empty entry from ",," becomes
                // a blank indented line, which sorts first.
                var arr2 = lizenz.LicenseSegment03.DecryptString().Split(',').Select(c => c.Trim()).OrderBy(k => k);
                foreach (var mod in arr2)
                {
                    sb.AppendLine("  " + mod);
                }
            }

            if (lizenz.LicenseSegment04.DecryptString() != null && !String.IsNullOrWhiteSpace(lizenz.LicenseSegment04.DecryptString()))
            {
                sb.AppendLine();
                sb.AppendLine("Parameter:");
                var arr3 = lizenz.LicenseSegment04.DecryptString().Split(',').Select(c => c.Trim()).OrderBy(k => k);
                foreach (var mod in arr3)
                {
                    sb.AppendLine("  " + mod);
                }
            }
            

            return sb;
        }

        /// <summary>
        /// Maps each decrypted segment to a LizenzData field, and the expiry is parsed to a date
        /// without a time part. Title reflects the fallback from the field check when the same
        /// object went through ReadLicenseFile.
        /// </summary>
        internal LizenzData ConvertOfflineToLizenzData(OfflineLicense lizenz)
        {
            return new LizenzData()
            {
                CustomerId = lizenz.LicenseSegment09.DecryptString(),
                CustomerId2 = lizenz.LicenseSegment10.DecryptString(),
                ExpiriDate = DateTime.ParseExact(lizenz.LicenseSegment07.DecryptString(), "yyyy-MM-dd", null, DateTimeStyles.None).Date,
                Features = lizenz.LicenseSegment03.DecryptString(),
                License = lizenz.LicenseSegment01.DecryptString(),
                Matchcode = lizenz.LicenseSegment08.DecryptString(),
                Parameter = lizenz.LicenseSegment04.DecryptString(),
                Product = lizenz.LicenseSegment05.DecryptString(),
                Title = lizenz.LicenseSegment06.DecryptString(),
                Type = lizenz.LicenseSegment02.DecryptString(),
                AllFeatures = lizenz.F1840JJOJ109340ß9812.DecryptString(),
                Note = lizenz.LicenseSegment15.DecryptString()
            };
        }

    }
}

/*
 * Creates or updates a customer account and its address by copying template rows. CopyKunde either
 * loads an existing account with its address, or picks a template account by delivery country and
 * VAT ID. For a new customer it assigns a new address number and an account number, given or
 * generated from a counter and the tenant's mask. It then overlays the caller's fields, sets
 * tenant, active flag and matchcodes, and writes both rows in one transaction. ExecuteSQL builds a
 * parameterised INSERT or UPDATE from the dictionary keys. For existing customers, ShrinkUpdate
 * first trims the rows to the sent fields plus key columns.
 */
using System;
using Sagede.OfficeLine.Engine;
using System.Collections.Generic;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Functions.Models.Belege;
using Desk.SageConnect.Functions.Models.Address;
using Desk.Essentials;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;

namespace Desk.SageConnect.Functions.Provider
{
    public class KundenanlageProvider : AnlageProvider
    {
        public static new KundenanlageProvider Create(IFramework framework, ILogProvider log)
        {
            return new KundenanlageProvider(framework, log);
        }

        /// <summary>
        /// Passed to LoadTemplate on every template load in this class.
        /// </summary>
        readonly List<string> _badfields = new List<string>() { "Timestamp" };

        public KundenanlageProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {

        }

        private Mandant Mandant
        {
            get
            {
                return Framework.Mandant;
            }
        }

        private IDbConnection NewConnection()
        {
            return Framework.CreateConnection();
        }

        /// <summary>
        /// Reads the account mask from tenant property 101 and throws if it is missing, because the
        /// mask length sets how many digits a generated number gets.
        /// </summary>
        private string CreateNewKto(AnlageSettings settings)
        {

            var eigenschaft = GetCustomerMask(Mandant.Id, 101);

            if (string.IsNullOrWhiteSpace(eigenschaft))
            {
                throw new Exception($"KTO-Maske konnte nicht gelesen werden.");
            }

            string numberKey = settings.NewNumberKey;
            string prefix = settings.KtoPrefix;
            long start = settings.KtoStart;
            return CreateNewKto(numberKey, prefix, start, eigenschaft);
        }

        private string GetCustomerMask(short mandant, int eigenschaft)
        {
            // The placeholders are numbered out of order: {0} is the tenant and {1} the property
            // number.
            var sql = @"SELECT [Wert] FROM [KHKMandanten] WHERE [Eigenschaft] = {1} AND [Mandant] = {0} AND PartnerID = '*'";
            sql = string.Format(sql, mandant, eigenschaft);

            var result = Framework.UIConnection.ExecuteScalar<string>(sql);

            if (string.IsNullOrWhiteSpace(result))
            {
                return string.Empty;
            }

            // The value is split on quote-semicolon-space, and the first part starting with Mask:=
            // loses that prefix and its opening quote. For Mask:="99999"; X:="1" this gives 99999.
            // A missing property or Mask part returns empty.
            var mask = result.Split(new[] { "\"; " }, System.StringSplitOptions.None).FirstOrDefault(k => k.StartsWith("Mask:="));

            if (string.IsNullOrWhiteSpace(mask))
            {
                return string.Empty;
            }


            mask = mask.Replace("Mask:=\"", "");

            return mask;
        }

        /// <summary>
        /// GetTan returns the stored counter for key; a value above 1 is stepped back by one, so
        /// the first pass retries it. Each pass increments tan, adds it to start, left-pads with
        /// zeros to the mask length, adds the prefix and checks KHKKontokorrent. The first free
        /// number wins, and its tan is saved. Example: start 10000, tan 5 and mask length 6 give
        /// 10005, padded to 010005, then prefix K gives K010005.
        /// </summary>
        private string CreateNewKto(string key, string prefix, long start, string maske)
        {
            var tan = Mandant.GetTan(key);

            if (tan > 1)
            {
                tan--;
            }

            var taken = true;
            string kto = string.Empty;
            int maskeLength = maske.Length;
            do
            {

                tan++;

                kto = (start + tan).ToString();
                // A number one digit longer than the mask is still accepted; only two or more
                // extra digits abort generation.
                if (kto.Length > maskeLength + 1)
                {
                    throw new Exception("KTO Länge überschreitet Maskenlänge. KTO generierung abgebrochen.");
                }
                if (kto.Length < maskeLength)
                {
                    do
                    {
                        kto = "0" + kto;
                    }
                    while (kto.Length < maskeLength);
                }
                kto = prefix + kto;

                taken = ExistsKontokorrent(kto);
            }
            while (taken);

            // Only the last value tried is stored, so numbers skipped because they were taken are
            // not tried again later.
            Mandant.SetTan(key, tan);

            return kto;

        }
        /// <summary>
        /// Returns the account number and address number that were written. Throws if both field
        /// sets are null; either one may be null alone. An existing kto switches to update mode.
        /// Otherwise a new customer is inserted under kto if given, or under a generated number.
        /// </summary>
        public (string kto, int adresse) CopyKunde(AnlageSettings settings, string kto,  Dictionary<string, object> fieldsKontokorrent, Dictionary<string, object> fieldsAddress)
        {

            if(object.Equals(fieldsAddress, null) && object.Equals(fieldsKontokorrent, null))
            {
                throw new Exception("Beide Vorlagen sind leer");
            }

            int adrID = 0;
            string ktoNr = string.Empty;
            Dictionary<string, object> valuesKontenkorrent, valuesAdresse;
            var kundeVorhanden = false;

            if (!string.IsNullOrWhiteSpace(kto) && ExistsKontokorrent(kto))
            {
                Log.Debug("Kontokorrent gefunden.");
                Log.Debug("Lade Kontokorrent");
                valuesKontenkorrent = LoadTemplateKontoKorrent(kto);
                Log.Debug("Lade Adresse");
                // The address is found through the account's Adresse column, so the returned
                // address number is the existing one.
                valuesAdresse = LoadTemplateAddress(valuesKontenkorrent["Adresse"]);
                adrID = Convert.ToInt32(valuesAdresse["Adresse"]);
                ktoNr = valuesKontenkorrent["Kto"].ToString();
                kundeVorhanden = true;
            }
            else
            {

                string lieferland = string.Empty;

                if (!string.IsNullOrEmpty(GetFieldObjectAsString(fieldsAddress, "LieferLand")))
                {
                    lieferland = GetFieldObjectAsString(fieldsAddress, "LieferLand");
                }

                // No delivery country means DE. The code is upper-cased before the Lieferschwellen
                // lookup.
                var land = string.IsNullOrEmpty(lieferland) ? "DE" : lieferland.ToUpper();

                var borderline = Mandant.MainDevice.Entities.Lieferschwellen.GetItem(land, Mandant.Id);

                var euland = borderline?.Land;

                var eulandAsString = euland == null ? string.Empty : euland;

                // A country without a Lieferschwellen entry, or with an empty Land, counts as a
                // third country.
                var isonly3rd = string.IsNullOrWhiteSpace(eulandAsString);
                var euStid = GetFieldObjectAsString(fieldsKontokorrent, "EUUStID");

                var nostid = euStid == string.Empty;
                var prefix = euStid.Length > 2 ? euStid.Substring(0, 2) : euStid;

                // DE uses the domestic template. Other countries use the third-country template,
                // or for EU countries the template with or without a VAT ID. Example: FR listed in
                // Lieferschwellen with EUUStID FR123 picks TemplateNumberEUMUstId. An empty choice
                // falls back to the domestic template; if that is empty too, it throws.
                string templateNumber =  settings.TemplateNumberInland ;

                if (land != "DE")
                {
                    if (isonly3rd)
                    {
                        templateNumber = settings.TemplateNumber3RD;
                    }
                    else if (!nostid)
                    {
                        templateNumber = settings.TemplateNumberEUMUstId;
                    }
                    else
                    {
                        templateNumber = settings.TemplateNumberEUOUSTId;
                    }
                }

                if (string.IsNullOrWhiteSpace(templateNumber))
                {
                    templateNumber = settings.TemplateNumberInland;
                }

                if (string.IsNullOrWhiteSpace(templateNumber))
                {
                    throw new NotImplementedException("Keine Vorlage vorhanden.");
                }

                valuesKontenkorrent = LoadTemplateKontoKorrent(templateNumber);

                // Both rows get a fresh number from the KHKAdressen counter, so the copy does not
                // reuse the template's address.
                valuesAdresse = LoadTemplateAddress(valuesKontenkorrent["Adresse"]);

                adrID = Mandant.GetTan("KHKAdressen");

                valuesAdresse["Adresse"] = adrID;
                valuesKontenkorrent["Adresse"] = adrID;

                if (!string.IsNullOrEmpty(kto))
                {
                    ktoNr = kto;
                }
                else
                {
                    ktoNr = CreateNewKto(settings);
                }


                // KtoTyp is set to 0, and the account is its own invoice recipient; caller fields
                // applied below can still replace either value.
                valuesKontenkorrent["Kto"] = ktoNr;
                valuesKontenkorrent["KtoTyp"] = (short)0;
                valuesKontenkorrent["Rechnungsempfaenger"] = ktoNr;

                // EU countries get their Lieferschwellen code. A third country keeps the template
                // value unless the VAT ID starts with a digit, in which case its first two
                // characters are used. DE is applied last and overrides both.
                if (!isonly3rd)
                {
                    valuesKontenkorrent["EULand"] = eulandAsString;
                } 

                if (isonly3rd && !nostid)
                {
                    if (Regex.IsMatch(prefix, @"^\d"))
                    {
                        valuesKontenkorrent["EULand"] = prefix;
                    }
                }

                if (land == "DE")
                {
                    valuesKontenkorrent["EULand"] = land;
                }

            }

            Log.Debug("Überschreibe Adress-Felder");
            // Caller fields overwrite template values one by one. Mandant and Adresse are refused
            // and logged, matched case-insensitively. Null and DBNull values are passed to
            // SetValue as well.
            if (fieldsAddress != null && fieldsAddress.Any())
            {
                foreach (var fKvp in fieldsAddress)
                {

                    if (fKvp.Key.ToLower() == "mandant" || fKvp.Key.ToLower() == "adresse")
                    {
                        Log.Error(fKvp.Key + " kann nicht überschrieben werden.");
                        continue;
                    }

                    if (fKvp.Value != null && !fKvp.Value.Equals(DBNull.Value))
                    {
                        Log.Debug($"Feld: {fKvp.Key} = {fKvp.Value}");
                    }
                    else
                    {
                        Log.Debug("Feld: " + fKvp.Key + " = null");
                    }

                    valuesAdresse.SetValue(fKvp.Key, fKvp.Value);
                }
            }
            Log.Debug("Überschreibe Kontokorrent-Felder");
            if (fieldsKontokorrent != null && fieldsKontokorrent.Any())
            {
                foreach (var fKvp in fieldsKontokorrent)
                {

                    // Kto and Mandant are refused for the account, so the chosen number and tenant
                    // stay fixed.
                    if (fKvp.Key.ToLower() == "kto" || fKvp.Key.ToLower() == "mandant")
                    {
                        Log.Error(fKvp.Key + " kann nicht überschrieben werden.");
                        continue;
                    }

                    if (fKvp.Value != null && !fKvp.Value.Equals(DBNull.Value))
                    {
                        Log.Debug($"Feld: {fKvp.Key} = {fKvp.Value}");
                    }
                    else
                    {
                        Log.Debug("Feld: " + fKvp.Key + " = null");
                    }

                    valuesKontenkorrent.SetValue(fKvp.Key, fKvp.Value);
                }
            }

            // For an existing customer, both rows are trimmed to the caller's fields plus key
            // columns, so the UPDATE touches only what was sent.
            if (kundeVorhanden)
            {
                ShrinkUpdate(valuesKontenkorrent, fieldsKontokorrent);
                ShrinkUpdate(valuesAdresse, fieldsAddress);
            }

            // These are set after ShrinkUpdate, so an update always sets Aktiv to -1 and has
            // Mandant for its WHERE clause.
            valuesKontenkorrent["Mandant"] = Mandant.Id;
            valuesAdresse["Mandant"] = Mandant.Id;
            valuesAdresse["Aktiv"] = (short)-1;
            valuesKontenkorrent["Aktiv"] = (short)-1;

            // New customers only: a matchcode given for one row is copied to the other row when
            // that row has none. With neither, it is built as Name1, LieferOrt and cut to 50
            // characters. Example: Name1 Muster and LieferOrt Berlin give 'Muster, Berlin'.
            if (!kundeVorhanden)
            {
                var matchcodeKonto = GetFieldObjectAsString(fieldsKontokorrent, "Matchcode");
                var matchcodeAddress = GetFieldObjectAsString(fieldsAddress, "Matchcode");
                var noMatchcodeKonto = string.IsNullOrEmpty(matchcodeKonto);
                var noMatchcodeAddress = string.IsNullOrEmpty(matchcodeAddress);


                if (!noMatchcodeAddress)
                {
                    if (noMatchcodeKonto)
                    {
                        valuesKontenkorrent["Matchcode"] = matchcodeAddress;
                    }

                    valuesAdresse["Matchcode"] = matchcodeAddress;
                }

                if (!noMatchcodeKonto)
                {
                    if (noMatchcodeAddress)
                    {
                        valuesAdresse["Matchcode"] = matchcodeKonto;
                    }

                    valuesKontenkorrent["Matchcode"] = matchcodeKonto;
                }

                if (noMatchcodeAddress && noMatchcodeKonto)
                {
                    if ((!string.IsNullOrEmpty(GetFieldObjectAsString(fieldsAddress, "Name1")) || !string.IsNullOrEmpty(GetFieldObjectAsString(fieldsAddress, "LieferOrt"))))
                    {
                        var matchcode = GetFieldObjectAsString(fieldsAddress, "Name1") + ", " + GetFieldObjectAsString(fieldsAddress, "LieferOrt");

                        matchcode = matchcode.Length > 50 ? matchcode.Substring(0, 50) : matchcode;
                        valuesKontenkorrent["Matchcode"] = matchcode;
                        valuesAdresse["Matchcode"] = matchcode;
                    }
                }

                // Sets the account back as its own invoice recipient when the caller named none,
                // including when an empty value was sent.
                if(string.IsNullOrEmpty(GetFieldObjectAsString(fieldsKontokorrent, "Rechnungsempfaenger")))
                {
                    valuesKontenkorrent["Rechnungsempfaenger"] = ktoNr;
                }
            }

            // Address and account are written in one transaction. On an exception it is not
            // completed, so both roll back; the error is logged and passed on to the caller.
            using (var ta = new TransactionScope())
            {
                try
                {
                    using (var con = NewConnection())
                    {
                        // A false result only skips the success log; the other write and Complete
                        // still run.
                        if (ExecuteSQL(con, "Adresse", valuesAdresse, kundeVorhanden))
                        {
                            Log.Info($"{(kundeVorhanden ? "Adressaktualisierung" : "Adressanlage")}: '{adrID}' erfolgreich");
                        }

                        if (ExecuteSQL(con, "Konto", valuesKontenkorrent, kundeVorhanden))
                        {
                            Log.Info($"{(kundeVorhanden ? "Kontoaktualisierung" : "Kontoanlage")}: '{ktoNr}' erfolgreich");
                        }

                        ta.Complete();
                    }
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    throw;
                }
            }

            return (ktoNr, adrID);
        }

        private bool ExecuteSQL(IDbConnection con, string name, Dictionary<string, object> template, bool isExisting)
        {

            string column = name == "Konto" ? "Kto" : name == "Adresse" ? "Adresse" : "";
            string table = name == "Konto" ? "Kontokorrent" : name == "Adresse" ? "Adressen" : "";

            if (column == "" || table == "")
            {
                return false;
            }

            if (template.Keys.Any(k => !Regex.IsMatch(k, @"^\w+$")))
            {
                Log.Error("Ungültiger Feldname beim Speichern von " + name);
                return false;
            }

            var update =
                isExisting
                ?
                $"UPDATE [KHK{table}] SET " + string.Join(", ", template.Where(kvp => kvp.Key != (column ?? "") && kvp.Key != "Mandant").Select(kvp => $"[{kvp.Key}] = @{kvp.Key}")) + $" WHERE [{column}] = @{column} AND [Mandant] = @Mandant" :
                $"INSERT INTO [KHK{table}] ({string.Join(", ", template.Select(kvp => $"[{kvp.Key}]"))}) VALUES ({string.Join(", ", template.Select(kvp => $"@{kvp.Key}"))})";

            Log.Debug("Speichere " + name);

            // Parameter names get the @ prefix to match the placeholders in the statement.
            var values = template.ToDictionary(k => $"@{k.Key}", v => v.Value);

            return con.ExecuteSQL(update, values);
        }

        /// <summary>
        /// Adds the key columns Adresse, Mandant, Kto, KtoArt and KtoTyp to fields with null values
        /// when they are absent (matched case-insensitively). It then removes every template key
        /// not found in fields. A non-null caller dictionary is changed in place.
        /// </summary>
        private void ShrinkUpdate(Dictionary<string, object> template, Dictionary<string, object> fields)
        {
            List<string> toCheck = new List<string>() { "Adresse", "Mandant", "Kto", "KtoArt", "KtoTyp" };

            if(fields == null)
            {
                fields = new Dictionary<string, object>();
            }

            foreach (var field in toCheck)
            {
                if (!fields.Any(a => a.Key.ToLower() == field.ToLower()))
                {
                    fields.Add(field, null);
                }
            }

            // The list is reused to collect keys to drop; removal waits until after the loop,
            // because a Dictionary cannot be changed while it is enumerated.
            toCheck.Clear();

            foreach (var f in template)
            {
                if (!fields.KeyExists(f.Key))
                {
                    toCheck.Add(f.Key);
                }
            }

            if (toCheck.Any())
            {
                toCheck.ForEach(k => template.Remove(k));
            }

        }

        /// <summary>
        /// Loads the KHKAdressen row for this tenant and address number; CopyKunde reads its
        /// Adresse entry as the address number.
        /// </summary>
        private Dictionary<string, object> LoadTemplateAddress(object adresse)
        {
            var param = new Dictionary<string, object>()
            {
                    {"Adresse", adresse },
                    {"Mandant", Framework.MandantId }
            };

            return LoadTemplate("KHKAdressen", param, _badfields);
        }
        private Dictionary<string, object> LoadTemplateKontoKorrent(string kto)
        {
            var param = new Dictionary<string, object>()
            {
                    {"Kto", kto },
                    {"Mandant", Framework.MandantId }
            };

            return LoadTemplate("KHKKontokorrent", param, _badfields);
        }

        /// <summary>
        /// True if KHKKontokorrent already has this account number for the current tenant.
        /// CopyKunde uses it to detect an existing customer, and CreateNewKto uses it to skip
        /// numbers that are taken.
        /// </summary>
        private bool ExistsKontokorrent(string kto)
        {
            var param = new Dictionary<string, object>()
            {
                    {"Kto", kto },
                    {"Mandant", Framework.MandantId }
            };

            return Exists("KHKKontokorrent", param);
        }
    }
}

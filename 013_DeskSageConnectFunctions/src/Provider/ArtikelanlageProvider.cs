/*
 * Creates or updates an article row in KHKArtikel and its variant row in KHKArtikelVarianten for
 * the framework's current Mandant. CopyArtikel starts from the existing article when its number is
 * found, otherwise from the template article in the settings, and reads both rows into
 * column-name/value dictionaries. For new articles it clears identity, cost and stock values and
 * draws a fresh number from spSysTan. It then overlays the caller's field values, and on update
 * trims the dictionaries to the supplied fields. Both rows are written inside one
 * TransactionScope, with SQL built from the dictionary keys.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Functions.Models.Artikel;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace Desk.SageConnect.Functions.Provider
{
    public class ArtikelanlageProvider : FrameworkProvider
    {
        /// <summary>
        /// Columns left out when a row is loaded, so they never appear in the generated INSERT or
        /// UPDATE column lists.
        /// </summary>
        private readonly List<string> _badfields = new List<string>()
        {
            "Timestamp",
            "Lagerbestand",
            "LagerbestandOhneDispo",
            "LagerbestandVerfuegbar"
        };

        public static ArtikelanlageProvider Create(IFramework framework, ILogProvider log)
        {
            ArtikelanlageProvider result = new ArtikelanlageProvider(framework, log);

            return result;
        }

        public ArtikelanlageProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
        }

        private Mandant Mandant
        {
            get
            {
                return this.Framework.Mandant;
            }
        }

        private IDbConnection Connection
        {
            get
            {
                return this.Framework.UIConnection;
            }
        }

        /// <summary>
        /// Each call returns a separate connection, so lookups, number generation and the save each
        /// use their own.
        /// </summary>
        private IDbConnection NewConnection()
        {
            return this.Framework.CreateConnection();
        }

        public string CopyArtikel(
            AnlageSettings settings,
            Dictionary<string, object> fields,
            Dictionary<string, object> fieldsVarianten)
        {
            // Convenience overload for callers that do not need to know whether a new article was
            // created.
            bool neuerArtikel = false;
            return this.CopyArtikel(settings, fields, fieldsVarianten, ref neuerArtikel);
        }


        public string CopyArtikel(
                AnlageSettings settings,
                Dictionary<string, object> fields,
                Dictionary<string, object> fieldsVarianten,
                ref bool neuerArtikel)
        {
            // Passing an empty number makes the main overload skip the existence check, so it
            // always creates a new article with a generated number.
            return this.CopyArtikel(settings, string.Empty, fields, fieldsVarianten, ref neuerArtikel);
        }

        /// <summary>
        /// Returns the article number that was saved; neuerArtikel is set to true when a row was
        /// inserted and false when one was updated. A non-blank artikelnummer that does not exist
        /// yet is not an error: a new article is created under exactly that number.
        /// </summary>
        public string CopyArtikel(
            AnlageSettings settings,
            string artikelnummer,
            Dictionary<string, object> fields,
            Dictionary<string, object> fieldsVarianten,
            ref bool neuerArtikel)
        {
            Dictionary<string, object> artikelt;
            Dictionary<string, object> artikelvarianteUpdate;

            bool isUpdate = false;

            // An update happens only when a number is given and a row with it exists for this
            // Mandant; every other case copies from settings.TemplateNumber.
            if (!string.IsNullOrWhiteSpace(artikelnummer) && this.ExistsArtikel(artikelnummer))
            {
                this.Log.Debug("Artikel gefunden.");
                this.Log.Debug("Lade Artikel");
                artikelt = this.LoadTemplate(artikelnummer);
                this.Log.Debug("Lade Artikelvariante");
                artikelvarianteUpdate = this.LoadTemplateVariante(artikelnummer, 0);
                isUpdate = true;
            }
            else
            {
                this.Log.Debug("Artikel nicht gefunden.");
                this.Log.Debug($"Lade Vorlageartikel: '{settings.TemplateNumber}:{0}'");
                artikelt = this.LoadTemplate(settings.TemplateNumber);
                artikelvarianteUpdate = this.LoadTemplateVariante(settings.TemplateNumber, 0);
            }
            // For a copy, the template's identity fields are cleared so the new row does not take
            // over the template's number, GUID or names.
            if (!isUpdate)
                artikelt.SetValue("Artikelnummer", DBNull.Value);
            if (!isUpdate)
                artikelt.SetValue("Mandant", Mandant.Id);
            if (!isUpdate)
                artikelt.SetValue("HArtikelnummer", DBNull.Value);
            if (!isUpdate)
                artikelt.SetValue("Matchcode", DBNull.Value);
            if (!isUpdate)
                artikelt.SetValue("Bezeichnung1", DBNull.Value);

            // Set for updates too; ShrinkUpdate keeps IstVorlage as a key field, so an updated
            // article is also written with IstVorlage 0.
            artikelt.SetValue("IstVorlage", (short)0);

            if (!isUpdate)
                artikelt.SetValue("USER_GUID", DBNull.Value);
            if (!isUpdate)
                artikelt.SetValue("USER_ShortNumber", DBNull.Value);

            // The variant copy starts with variant 0, no EAN, and zero purchase prices and stock
            // rather than the template's values.
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("Artikelnummer", DBNull.Value);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("AuspraegungID", 0);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("Mandant", Mandant.Id);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("EANNummer", DBNull.Value);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("LetzterEK", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("MittlererEK", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("KalkulatorischerEK", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("LetzterFEK", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("Lagerbestand", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("LagerbestandOhneDispo", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("LagerbestandVerfuegbar", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("USER_MEKold", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("USER_MEK2", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("USER_GuenstigsterPreis", 0.0m);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("USER_Reserviert", DBNull.Value);
            if (!isUpdate)
                artikelvarianteUpdate.SetValue("USER_Lagerbestand", DBNull.Value);

            this.Log.Debug($"Überschreibe Artikel-Felder");
            // Rejected fields are only logged and skipped, so one bad key does not stop the save.
            if (fields != null && fields.Any())
            {
                foreach (var field in fields)
                {
                    // Mandant can never be overridden. Artikelnummer and AuspraegungID are blocked
                    // only on update, because they form the WHERE clause there.
                    if (field.Key.ToLower() == "mandant")
                        this.Log.Error("Mandant kann nicht überschrieben werden.");
                    else if (isUpdate && (field.Key.ToLower() == "artikelnummer" || field.Key.ToLower() == "auspraegungid"))
                        this.Log.Error($"Schlüsselfeld kann nicht überschrieben werden: {field.Key}");
                    else if (!IsValidFieldName(field.Key))
                        this.Log.Error($"Ungültiger Feldname: {field.Key}");
                    else
                    {
                        if (field.Value != null && !field.Value.Equals(DBNull.Value))
                            this.Log.Debug($"Feld: {field.Key} = {field.Value}");
                        else
                            this.Log.Debug($"Feld: {field.Key} = null");
                        // Null or DBNull values are kept as they are and written as given.
                        artikelt.SetValue(field.Key, field.Value);
                    }
                }
            }

            this.Log.Debug($"Überschreibe Artikelvarianten-Felder");
            if (fieldsVarianten != null && fieldsVarianten.Any())
            {
                foreach (var field in fieldsVarianten)
                {
                    if (field.Key.ToLower() == "mandant")
                        this.Log.Error("Mandant kann nicht überschrieben werden.");
                    else if (isUpdate && (field.Key.ToLower() == "artikelnummer" || field.Key.ToLower() == "auspraegungid"))
                        this.Log.Error($"Schlüsselfeld kann nicht überschrieben werden: {field.Key}");
                    else if (!IsValidFieldName(field.Key))
                        this.Log.Error($"Ungültiger Feldname: {field.Key}");
                    else
                    {
                        if (field.Value != null && !field.Value.Equals(DBNull.Value))
                            this.Log.Debug($"Feld: {field.Key} = {field.Value}");
                        else
                            this.Log.Debug($"Feld: {field.Key} = null");
                        artikelvarianteUpdate.SetValue(field.Key, field.Value);
                    }
                }
            }

            // Runs after the overlay, so an update writes only the key columns plus what the
            // caller supplied, not every loaded column.
            if (isUpdate)
            {
                this.ShrinkUpdate(artikelt, fields);
                this.ShrinkUpdate(artikelvarianteUpdate, fieldsVarianten);
            }

            if (!isUpdate)
            {
                // An Artikelnummer passed in fields for a new article is overwritten here by the
                // given or generated number.
                if (string.IsNullOrWhiteSpace(artikelnummer))
                {
                    artikelnummer = this.CreateNextNumber(settings);
                    this.Log.Debug($"Neue Artikelnummer: '{artikelnummer}'");
                }
                
                artikelt.SetValue("Artikelnummer", artikelnummer);
                artikelvarianteUpdate.SetValue("Artikelnummer", artikelnummer);
            }

            // Copies one name into the other when only one is filled. For example, Bezeichnung1
            // "Schraube M8" with an empty Matchcode gives Matchcode "Schraube M8". When both are
            // blank, fixed placeholder texts are written instead.
            string bez = artikelt.GetValue("Bezeichnung1")?.ToString() ?? string.Empty;
            string mat = artikelt.GetValue("Matchcode")?.ToString() ?? string.Empty;

            if (string.IsNullOrWhiteSpace(mat) && !string.IsNullOrWhiteSpace(bez))
            {
                this.Log.Debug($"Überschreibe 'Matchcode' mit '{bez}'");
                artikelt.SetValue("Matchcode", bez);
            }   
            else if (!string.IsNullOrWhiteSpace(mat) && string.IsNullOrWhiteSpace(bez))
            {
                this.Log.Debug($"Überschreibe 'Bezeichnung1' mit '{mat}'");
                artikelt.SetValue("Bezeichnung1", mat);
            }
            else if (string.IsNullOrWhiteSpace(mat) && string.IsNullOrWhiteSpace(bez))
            {
                this.Log.Warning("Bezeichnung und Matchcode nicht gefüllt.");
                artikelt.SetValue("Matchcode", "Unbekannter Matchcode");
                artikelt.SetValue("Bezeichnung1", "Unbekannte Bezeichnung");
            }

            neuerArtikel = !isUpdate;

            using (IDbConnection connection = this.NewConnection())
            {
                // The connection is opened only inside the scope below, so it enlists in the
                // ambient transaction and both statements commit or roll back together.
                connection.Close();
                //Upsert
                using (var transaction = new TransactionScope())
                {
                    connection.Open();
                    try
                    {
                        var queryKhkArtikel = string.Empty;
                        if (isUpdate)
                        {
                            // The key columns stay out of the SET list but remain in the
                            // dictionary, so @Artikelnummer and @Mandant are still bound for the
                            // WHERE clause.
                            queryKhkArtikel = "UPDATE [KHKArtikel] SET " + string.Join(", ", artikelt.Where(kvp => kvp.Key != "Artikelnummer" && kvp.Key != "Mandant").Select(kvp => $"[{kvp.Key}] = @{kvp.Key}")) + " WHERE [Artikelnummer] = @Artikelnummer AND [Mandant] = @Mandant";
                        }
                        else
                        {
                            // Every remaining column becomes both a column name and a parameter
                            // name, so the key names and the parameter names always match one to
                            // one.
                            queryKhkArtikel = "INSERT INTO [KHKArtikel] (" + string.Join(", ", artikelt.Select(kvp => $"[{kvp.Key}]")) + ") VALUES (" + string.Join(", ", artikelt.Select(kvp => $"@{kvp.Key}")) + ")";
                        }
                        // Parameter names are the column names prefixed with @, matching the
                        // placeholders built above.
                        var parametersKhkArtikel = artikelt.ToDictionary(k => $"@{k.Key}", v => v.Value);

                        this.Log.Debug($"Speichere Artikel");
                        connection.ExecuteSQL(queryKhkArtikel, parametersKhkArtikel);
                        this.Log.Debug($"Artikel gespeichert");
                    }
                    catch (Exception sx)
                    {
                        throw;
                    }

                    try
                    {
                        // The variant is only ever written with UPDATE. The three WHERE keys are
                        // excluded from SET, so with three or fewer entries there may be nothing
                        // to set and the statement is skipped.
                        if (artikelvarianteUpdate.Count > 3)
                        {
                            var queryKhkArtikelVarianten = "UPDATE [KHKArtikelVarianten] SET " + string.Join(", ", artikelvarianteUpdate.Where(kvp => kvp.Key != "Artikelnummer" && kvp.Key != "AuspraegungID" && kvp.Key != "Mandant").Select(kvp => $"[{kvp.Key}] = @{kvp.Key}")) + " WHERE [Artikelnummer] = @Artikelnummer AND [AuspraegungID] = @AuspraegungID AND [Mandant] = @Mandant";
                            var parametersKhkArtikelVarianten = artikelvarianteUpdate.ToDictionary(k => $"@{k.Key}", v => v.Value);

                            this.Log.Debug($"Speichere Artikelvarianten");
                            connection.ExecuteSQL(queryKhkArtikelVarianten, parametersKhkArtikelVarianten);
                            this.Log.Debug($"Artikelvarianten gespeichert");
                        }
                    }
                    catch (Exception ax)
                    {
                        throw;
                    }

                    // If either statement throws, the scope is disposed without Complete and
                    // neither write is kept.
                    transaction.Complete();
                }
            }

            this.Log.Info($"Artikelanlage: '{artikelnummer}' erfolgreich");
            // Read from the dictionary: the generated number for a copy, or the existing key kept
            // by ShrinkUpdate on update.
            return artikelt.GetValue("Artikelnummer").ToString();
        }

        private static bool IsValidFieldName(string name)
        {
            // char.IsLetterOrDigit also accepts non-ASCII letters such as umlauts. For example,
            // "USER_Preis" passes, while "Preis]" and the empty string fail.
            return !string.IsNullOrEmpty(name) && name.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
        }

        /// <summary>
        /// True only when the returned number equals the input exactly; when no row is found the
        /// scalar is null and the result is false.
        /// </summary>
        private bool ExistsArtikel(string number)
        {
            this.Log.Debug($"Prüfe Artikelnummer: " + number);
            string qry = "SELECT TOP 1 [Artikelnummer] FROM [KHKArtikel] WHERE [Artikelnummer] = @nummer AND [Mandant] = @Mandant";
            Dictionary<string, object> prms = new Dictionary<string, object>()
            {
                ["@nummer"] = number,
                ["@Mandant"] = this.Mandant.Id,
            };

            using (IDbConnection connection = this.NewConnection())
            {
                string value = connection.ExecuteScalar<string>(qry, prms);

                return value == number;
            }
        }

        /// <summary>
        /// Keeps in template only the key columns and the keys present in newfields, and removes
        /// everything else. For example, template {Artikelnummer, Mandant, IstVorlage,
        /// Bezeichnung1, Preis} with newfields {Bezeichnung1} loses only Preis. When newfields is
        /// not null it is the caller's dictionary, and the missing key names are added to it with
        /// null values.
        /// </summary>
        private void ShrinkUpdate(Dictionary<string, object> template, Dictionary<string, object> newfields)
        {
            List<string> fieldsPrimary = new List<string>
            {
                "Artikelnummer",
                "Mandant",
                "AuspraegungID",
                "IstVorlage",
            };
            // A null newfields is replaced so that only the key columns survive.
            if (newfields == null)
                newfields = new Dictionary<string, object>();

            foreach (var field in fieldsPrimary)
            {
                if (!newfields.Any(a => a.Key.ToLower() == field.ToLower()))
                    newfields.Add(field, null);
            }

            // The list is reused to collect the keys to remove; the removal runs after the loop
            // because a dictionary cannot be changed while it is enumerated.
            fieldsPrimary.Clear();
            foreach (var tplKey in template)
            {
                if (!newfields.KeyExists(tplKey.Key))
                    fieldsPrimary.Add(tplKey.Key);
            }
            if (fieldsPrimary.Any())
                fieldsPrimary.ForEach(l => template.Remove(l));
        }

        /// <summary>
        /// Throws unless exactly one row is returned, so a missing template or missing article
        /// stops CopyArtikel before anything is written.
        /// </summary>
        private Dictionary<string, object> LoadTemplate(string number)
        {
            var qry = "SELECT TOP 1 * FROM [KHKArtikel] WHERE [Artikelnummer] = @nummer AND [Mandant] = @Mandant";
            var prms = new Dictionary<string, object>
            {
                ["@nummer"] = number,
                ["@Mandant"] = this.Mandant.Id,
            };

            using (IDbConnection connection = this.NewConnection())
            using (DataTable dt = connection.GetQueryData(qry, prms))
            {
                if (dt != null && dt.Rows.Count == 1)
                {
                    // Columns named in _badfields are dropped here, which keeps timestamp and
                    // stock columns out of every later write.
                    var columns = dt.Columns.OfType<DataColumn>().Where(c => !this._badfields.Contains(c.ColumnName));
                    var row = dt.AsEnumerable().First();
                    return columns.ToDictionary(k => k.ColumnName, v => row[v]);
                }
            }
            throw new Exception($"Artikel '{number}' konnte nicht geladen werden");
        }

        /// <summary>
        /// Same as LoadTemplate, for the variant row selected by AuspraegungID; CopyArtikel always
        /// asks for variant 0.
        /// </summary>
        private Dictionary<string, object> LoadTemplateVariante(string number, int id)
        {
            var qry = "SELECT TOP 1 * FROM [KHKArtikelVarianten] WHERE [Artikelnummer] = @nummer AND [Mandant] = @Mandant AND [AuspraegungID] = @Id";
            var prms = new Dictionary<string, object>
            {
                ["@nummer"] = number,
                ["@Mandant"] = this.Mandant.Id,
                ["@Id"] = id,
            };

            using (IDbConnection connection = this.NewConnection())
            using (DataTable dt = connection.GetQueryData(qry, prms))
            {
                if (dt != null && dt.Rows.Count == 1)
                {
                    var columns = dt.Columns.OfType<DataColumn>().Where(c => !this._badfields.Contains(c.ColumnName));
                    var row = dt.AsEnumerable().First();
                    return columns.ToDictionary(k => k.ColumnName, v => row[v]);
                }
            }
            throw new Exception($"Artikel '{number}' konnte nicht geladen werden");
        }

        /// <summary>
        /// Draws a new counter value from spSysTan, formats it as Prefix followed by NewNumberStart
        /// + counter, and repeats until no article has that number. Each pass consumes a counter
        /// value. This runs before the TransactionScope in CopyArtikel is opened.
        /// </summary>
        private string CreateNextNumber(AnlageSettings settings)
        {
            string result = string.Empty;
            bool exist;
            using (IDbConnection connection = this.NewConnection())
            {
                do
                {
                    var number = GetTan(connection, settings.NewNumberKey, this.Mandant.Id);
                    result = string.Format("{0}{1}", settings.Prefix, settings.NewNumberStart + number);
                    // ExistsArtikel opens its own connection; this connection is used only for the
                    // counter.
                    exist = this.ExistsArtikel(result);
                }
                while (exist);
            }
            return result;
        }

        private static int GetTan(IDbConnection connectionOL, string table, short mandant)
        {
            using (IDbCommand command = connectionOL.CreateCommand())
            {
                command.CommandText = "spSysTan";
                command.CommandType = CommandType.StoredProcedure;
                command.Parameters.Add(new SqlParameter("@Table", table));
                command.Parameters.Add(new SqlParameter("@Mandant", (int)mandant));
                command.Parameters.Add(new SqlParameter("@Increment", 1));
                SqlParameter p = new SqlParameter { ParameterName = "@Tan", DbType = DbType.Int32, Direction = ParameterDirection.Output };
                command.Parameters.Add(p);
                try
                {
                    command.ExecuteNonQuery();
                    // The output value is converted through its string form into an int.
                    return Convert.ToInt32(p.Value.ToString());
                }
                catch (Exception ax)
                {
                    throw;
                }
            }
        }

    }
}

/*
 * Collects one imported document (order header, customer, general, delivery and billing address,
 * line items and surcharges) in per-table column dictionaries and writes it to the
 * DDGSC_Import_Order staging tables. The constructor pre-fills each dictionary with the columns
 * the field provider reports for that table, all set to null, so null means "not set yet". Callers
 * then fill values through SetValue or SetFixedFields, and new positions are opened as values
 * repeat. PrepareForInsert is meant to run before Insert: it drops ID columns, stamps the Mandant,
 * applies defaults and lookups, and trims values to column lengths. Insert saves the order row
 * first to get its ID, stamps that ID onto all child rows and writes everything in one
 * transaction.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Extensions;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.IO;
using Desk.Essentials;

namespace Desk.SageConnect.Core.Provider
{
    /// <summary>
    /// Holds the column/value state of a single document between parsing and insert; one instance
    /// is meant for one document, since Insert does not clear the dictionaries.
    /// </summary>
    public class BelegImport
    {
        private readonly IFramework _framework;
        private readonly ILogProvider _log;
        private readonly IBelegImportSettings _belegImportSettings;
        /// <summary>
        /// Selects which order and position field sets the provider returns, both in the
        /// constructor and again in CutFieldsByMaxLength.
        /// </summary>
        private readonly EntryType _entryType;
        /// <summary>
        /// Defaults for Belegart, customer, payment terms, shipping and article number, loaded per
        /// task in the constructor.
        /// </summary>
        Models.GeneralSettings generalSettings;

        public BelegImport(
            int taskId,
            EntryType entryType,
            IBelegImportSettings belegImportSettings,
            IFramework framework,
            ILogProvider log)
        {
            _framework = framework;
            _log = log;
            _entryType = entryType;
            _belegImportSettings = belegImportSettings;
            // Settings are looked up for the given task first; if none are stored for it, the
            // settings of task 0 are used instead.
            this.generalSettings = GeneralSettingsProvider.Create(_framework, _log).LoadByTaskID(taskId);
            if (generalSettings == null)
            {
                this.generalSettings = GeneralSettingsProvider.Create(_framework, _log).LoadByTaskID(0);
            }
            Beleg = new Dictionary<string, object>();
            Kunde = new Dictionary<string, object>();
            Anschrift = new Dictionary<string, object>();
            LieferAnschrift = new Dictionary<string, object>();
            RechnungsAnschrift = new Dictionary<string, object>();
            Positionen = new Dictionary<int, Dictionary<string, object>>();
            Zuschlaege = new List<(int ZuschlaegeID, string Bezeichnung, decimal? Price)>();

            provider = new DBImportFieldProvider(framework, log);

            // Order and position columns keep their USER_ fields here, unlike the address and
            // customer tables below; Insert later splits those USER_ columns off into separate
            // Userfields rows.
            provider.GetOrderField(_entryType).ForEach(field => Beleg.Add(field.Column, null));
            // USER_ columns are left out for addresses and customer, so these dictionaries only
            // gain USER_ keys when SetValue<T> adds them explicitly.
            provider.GetOrderAddressBillingField().ForEach(field => { if (!field.Column.StartsWith("USER_")) RechnungsAnschrift.Add(field.Column, null); });
            provider.GetOrderAddressDeliveryField().ForEach(field => { if (!field.Column.StartsWith("USER_")) LieferAnschrift.Add(field.Column, null); });
            provider.GetOrderAddressField().ForEach(field => { if (!field.Column.StartsWith("USER_")) Anschrift.Add(field.Column, null); });
            provider.GetOrderCustomerField().ForEach(field => { if (!field.Column.StartsWith("USER_")) Kunde.Add(field.Column, null); });

            // Position 1 always exists after construction, which the Keys.Max() calls in SetValue
            // rely on, because Max throws on an empty key set.
            Positionen.Add(1, new Dictionary<string, object>());
            provider.GetOrderPositionField(_entryType).ForEach(field => Positionen[1].Add(field.Column, null));
        }

        /// <summary>
        /// Opens a new position numbered one above the highest existing key, or 1 if there are
        /// none; for keys 1 and 2 the new position is 3.
        /// </summary>
        public void AddNewPos()
        {
            if (Positionen.Keys.Any())
                AddNewPos(Positionen.Keys.Max());
            else
                AddNewPos(0);
        }

        /// <summary>
        /// Creates the position lastPosID + 1 with every position column set to null;
        /// Dictionary.Add throws if that key already exists.
        /// </summary>
        private void AddNewPos(int lastPosID)
        {
            Positionen.Add(lastPosID + 1, new Dictionary<string, object>());
            provider.GetOrderPositionField(_entryType).ForEach(field => Positionen[lastPosID + 1].Add(field.Column, null));
        }

        public Dictionary<string, object> Beleg { get; set; }
        public Dictionary<string, object> Kunde { get; set; }
        public Dictionary<string, object> Anschrift { get; set; }
        public Dictionary<string, object> LieferAnschrift { get; set; }
        public Dictionary<string, object> RechnungsAnschrift { get; set; }
        /// <summary>
        /// Positions keyed by a 1-based running number; the highest key is the position that
        /// SetValue currently writes to.
        /// </summary>
        public Dictionary<int, Dictionary<string, object>> Positionen { get; set; }
        /// <summary>
        /// Surcharges written by Insert; Bezeichnung is kept only for DumpData and is not stored in
        /// the database.
        /// </summary>
        public List<(int ZuschlaegeID, string Bezeichnung, decimal? Price)> Zuschlaege { get; set; }

        DBImportFieldProvider provider;

        /// <summary>
        /// Writes a typed value into the dictionary of the given table. Null values, blank strings
        /// and the text "null" in any letter case are all stored as DBNull.Value, so they count as
        /// set rather than unset.
        /// </summary>
        public void SetValue<T>(KnownTables table, string column, T value)
        {
            Dictionary<string, object> tableFields = null;
            switch (table)
            {
                case KnownTables.DDGSC_Import_Order:
                    tableFields = Beleg;
                    break;
                case KnownTables.DDGSC_Import_Order_Address:
                    tableFields = Anschrift;
                    break;
                case KnownTables.DDGSC_Import_Order_AddressDelivery:
                    tableFields = LieferAnschrift;
                    break;
                case KnownTables.DDGSC_Import_Order_AddressBilling:
                    tableFields = RechnungsAnschrift;
                    break;
                case KnownTables.DDGSC_Import_Order_Customer:
                    tableFields = Kunde;
                    break;
                // Position values always go to the position with the highest key; this overload
                // never opens a new position, unlike the string overload below.
                case KnownTables.DDGSC_Import_Order_Position:

                    tableFields = Positionen[Positionen.Keys.Max()];
                    if (tableFields == null)
                    {
                        AddNewPos(Positionen.Keys.Max());
                        tableFields = Positionen[Positionen.Keys.Max()];
                    }
                    break;
                // Tables without a dictionary are ignored silently.
                default:
                    tableFields = null;
                    return;
            }

            // Known columns are overwritten in place; unknown columns are dropped unless they
            // start with USER_.
            if (tableFields != null && tableFields.ContainsKey(column))
            {
                if (value == null)
                    tableFields[column] = DBNull.Value;
                else if (string.IsNullOrWhiteSpace(value.ToString()))
                    tableFields[column] = DBNull.Value;
                else if (value.ToString().ToLower() == "null")
                    tableFields[column] = DBNull.Value;
                else
                    tableFields[column] = value;
            }
            else if (tableFields != null && !string.IsNullOrWhiteSpace(column) && column.StartsWith("USER_"))
            {
                // Only reached when the column is not yet present, so Add cannot hit a duplicate
                // key here.
                if (value == null)
                    tableFields.Add(column, DBNull.Value);
                else if (string.IsNullOrWhiteSpace(value.ToString()))
                    tableFields.Add(column, DBNull.Value);
                else if (value.ToString().ToLower() == "null")
                    tableFields.Add(column, DBNull.Value);
                else
                    tableFields.Add(column, value);
            }
        }

        /// <summary>
        /// Forwards to the string overload using the enum member name as the table name, so the
        /// case labels below must match those names exactly.
        /// </summary>
        public void SetValue(KnownTables table, string column, Contracts.SageDataType dataType, string value)
        {
            SetValue(table.ToString(), column, dataType, value);
        }
        /// <summary>
        /// Converts the raw text to the given Sage data type without throwing on errors and stores
        /// it, but only for columns already present; unknown columns and tables are ignored.
        /// </summary>
        public void SetValue(string table, string column, Contracts.SageDataType dataType, string value)
        {
            switch (table)
            {
                case "DDGSC_Import_Order":
                    if (Beleg.ContainsKey(column))
                        Beleg[column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    break;
                case "DDGSC_Import_Order_Address":
                    if (Anschrift.ContainsKey(column))
                        Anschrift[column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    break;
                case "DDGSC_Import_Order_AddressDelivery":
                    if (LieferAnschrift.ContainsKey(column))
                        LieferAnschrift[column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    break;
                case "DDGSC_Import_Order_AddressBilling":
                    if (RechnungsAnschrift.ContainsKey(column))
                        RechnungsAnschrift[column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    break;
                case "DDGSC_Import_Order_Customer":
                    if (Kunde.ContainsKey(column))
                        Kunde[column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    break;
                // A column that is already filled in the current position starts a new one. For
                // example, setting Artikelnummer twice fills position 1 first and then opens
                // position 2 for the second value. A DBNull left by SetValue<T> also counts as
                // filled.
                case "DDGSC_Import_Order_Position":
                    if (Positionen[Positionen.Keys.Max()].ContainsKey(column))
                    {
                        if (Positionen[Positionen.Keys.Max()][column] != null)
                            AddNewPos(Positionen.Keys.Max());
                        if (Positionen[Positionen.Keys.Max()].ContainsKey(column))
                            Positionen[Positionen.Keys.Max()][column] = value.ToKHKDataType(dataType, throwExOnError: false);
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Applies configured constant values to existing columns, overwriting anything already
        /// set. Sorting by table groups the assignments but does not change the result, since each
        /// table case writes its own dictionary.
        /// </summary>
        public void SetFixedFields(List<ImportFixedField> fixedFields)
        {
            foreach (var fix in fixedFields.OrderBy(f => f.Table))
            {
                switch (fix.Table)
                {
                    case "DDGSC_Import_Order":
                        if (Beleg.ContainsKey(fix.Column))
                            Beleg[fix.Column] = fix.Value;
                        break;
                    case "DDGSC_Import_Order_Address":
                        if (Anschrift.ContainsKey(fix.Column))
                            Anschrift[fix.Column] = fix.Value;
                        break;
                    case "DDGSC_Import_Order_AddressDelivery":
                        if (LieferAnschrift.ContainsKey(fix.Column))
                            LieferAnschrift[fix.Column] = fix.Value;
                        break;
                    case "DDGSC_Import_Order_AddressBilling":
                        if (RechnungsAnschrift.ContainsKey(fix.Column))
                            RechnungsAnschrift[fix.Column] = fix.Value;
                        break;
                    case "DDGSC_Import_Order_Customer":
                        if (Kunde.ContainsKey(fix.Column))
                            Kunde[fix.Column] = fix.Value;
                        break;
                    // Fixed position values go to every position that exists now, so positions
                    // opened after this call do not receive them.
                    case "DDGSC_Import_Order_Position":
                        foreach (var position in Positionen)
                        {
                            if (position.Value.ContainsKey(fix.Column))
                                position.Value[fix.Column] = fix.Value;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the pre-insert steps in a required order. SetBelegart must come before SetSageKto
        /// so that a dummy-customer Belegart can override it, SetStatus always resets the status to
        /// 1, and trimming runs after the defaults so that defaulted values are cut as well.
        /// </summary>
        public void PrepareForInsert()
        {
            DeleteIDFields();
            SetMandantID();
            SetBelegart();
            SetStatus();
            SetSageKto();
            SetZKD();
            SetVersandart();
            CutFieldsByMaxLength();

            //line item fallbacks
            Positionen.ToList().ForEach(p =>
            {
                // Only a C# null is replaced by 0; a DBNull set explicitly stays as it is.
                if (p.Value.ContainsKey("AuspraegungID") && p.Value["AuspraegungID"] == null)
                    p.Value["AuspraegungID"] = 0;
                // Article numbers are remapped only when a non-blank number is present, matching
                // is switched on, and both a lookup table and a search field are configured.
                if ((p.Value["Artikelnummer"] != null && !string.IsNullOrWhiteSpace(p.Value["Artikelnummer"].ToString()) && !p.Value["Artikelnummer"].Equals(DBNull.Value)) && _belegImportSettings.ArtikelnummerMatching && !string.IsNullOrEmpty(_belegImportSettings.ArtikelnummerMatchingTabelle) && !string.IsNullOrWhiteSpace(_belegImportSettings.ArtikelnummerMatchingFeldSuche))
                {
                    // Builds a lookup that returns the result field (Artikelnummer when none is
                    // configured) for the row whose search field equals the incoming number within
                    // the current Mandant; single quotes are doubled inside the literal.
                    var lookupArtnrSQL = $@"SELECT [{_belegImportSettings.ArtikelnummerMatchingFeldErgebnis ?? "Artikelnummer"}] 
                FROM [{_belegImportSettings.ArtikelnummerMatchingTabelle}] 
                WHERE [{_belegImportSettings.ArtikelnummerMatchingFeldSuche}] = '{p.Value["Artikelnummer"].ToString().Replace("'", "''")}' AND Mandant = {_framework.MandantId}";
                    using (var db = _framework.CreateConnection())
                    {
                        // The looked-up value replaces the incoming number, so a lookup that
                        // yields null leaves the number empty and hands it to the fallback below.
                        p.Value["Artikelnummer"] = db.ExecuteScalar<string>(lookupArtnrSQL);
                    }
                }
                // Positions still without an article number get the default from the general
                // settings. This indexer requires every position to contain an Artikelnummer
                // column.
                if (p.Value["Artikelnummer"] == null || p.Value["Artikelnummer"].Equals(DBNull.Value))
                    p.Value["Artikelnummer"] = generalSettings.DefaultArtikelnummer;
            });
        }

        /// <summary>
        /// Removes ID from every table so that the insert does not write that column; Remove simply
        /// returns false where the key is missing.
        /// </summary>
        private void DeleteIDFields()
        {
            Beleg.Remove("ID");
            Kunde.Remove("ID");
            Anschrift.Remove("ID");
            LieferAnschrift.Remove("ID");
            RechnungsAnschrift.Remove("ID");
            foreach (var pos in Positionen)
            {
                pos.Value.Remove("ID");
            }
        }

        /// <summary>
        /// The indexer adds Mandant where the column is missing, so every row carries the current
        /// Mandant.
        /// </summary>
        private void SetMandantID()
        {
            Beleg["Mandant"] = _framework.MandantId;
            Kunde["Mandant"] = _framework.MandantId;
            Anschrift["Mandant"] = _framework.MandantId;
            LieferAnschrift["Mandant"] = _framework.MandantId;
            RechnungsAnschrift["Mandant"] = _framework.MandantId;
            foreach (var pos in Positionen)
            {
                pos.Value["Mandant"] = _framework.MandantId;
            }

        }

        /// <summary>
        /// Only a C# null is replaced by the default Belegart; this indexer requires Beleg to
        /// contain Kennzeichen.
        /// </summary>
        private void SetBelegart()
        {
            if (Beleg["Kennzeichen"] == null)
                Beleg["Kennzeichen"] = generalSettings.Belegart;
        }
        /// <summary>
        /// Applies the default payment terms only when the column exists and is still unset.
        /// </summary>
        private void SetZKD()
        {
            if (Beleg.ContainsKey("Zahlungskondition") && Beleg["Zahlungskondition"] == null)
                Beleg["Zahlungskondition"] = generalSettings.ZKD;
        }

        /// <summary>
        /// Applies the default shipping method only when the column exists and is still unset.
        /// </summary>
        private void SetVersandart()
        {
            if (Beleg.ContainsKey("Versand") && Beleg["Versand"] == null)
                Beleg["Versand"] = generalSettings.Versandart;
        }

        /// <summary>
        /// Resolves the Sage account number of the customer. With matching on and an ExterneID
        /// present, it is looked up; if the lookup yields nothing, the default customer is used.
        /// Without matching or ExterneID, the default customer is used directly. Using the default
        /// customer can also switch Kennzeichen to the dummy-customer Belegart.
        /// </summary>
        private void SetSageKto()
        {
            if (_belegImportSettings.SageKundennummerMatching && Kunde["ExterneID"] != null)
            {
                // If any of the three matching settings is empty, SageKto is left unchanged and no
                // default customer is applied either.
                if (!string.IsNullOrEmpty(_belegImportSettings.SageKundennummerMatchingTabelle) && !string.IsNullOrEmpty(_belegImportSettings.SageKundennummerMatchingFeldSuche) && !string.IsNullOrEmpty(_belegImportSettings.SageKundennummerMatchingFeldErgebnis))
                {
                    // Looks up the result field for the row whose search field equals ExterneID
                    // within the current Mandant; single quotes in ExterneID are doubled.
                    var lookupSQL = $@"SELECT [{_belegImportSettings.SageKundennummerMatchingFeldErgebnis}]
                            FROM [{_belegImportSettings.SageKundennummerMatchingTabelle}]
                            WHERE [{_belegImportSettings.SageKundennummerMatchingFeldSuche}] = '{Kunde["ExterneID"].ToString().Replace("'", "''")}' AND Mandant = {_framework.MandantId}";

                    string sageKto = "";
                    using (var db = _framework.CreateConnection())
                    {
                        sageKto = db.ExecuteScalar<string>(lookupSQL);
                    }
                    if (!string.IsNullOrEmpty(sageKto))
                    {
                        Kunde["SageKto"] = sageKto;
                        // A matched account number returns at once, so Kennzeichen keeps the value
                        // set by SetBelegart.
                        return;
                    }
                    else if (generalSettings.DefaultKunde != null)
                    {
                        Kunde["SageKto"] = generalSettings.DefaultKunde;
                        if (!string.IsNullOrWhiteSpace(generalSettings.BelegartFuerDummyKunde))
                        {
                            Beleg["Kennzeichen"] = generalSettings.BelegartFuerDummyKunde;
                        }
                    }
                }
            }
            else if (generalSettings.DefaultKunde != null)
            {
                Kunde["SageKto"] = generalSettings.DefaultKunde;
                if (!string.IsNullOrWhiteSpace(generalSettings.BelegartFuerDummyKunde))
                {
                    Beleg["Kennzeichen"] = generalSettings.BelegartFuerDummyKunde;
                }
            }
        }

        /// <summary>
        /// Called only by Insert, after the order row has been saved.
        /// </summary>
        private void SetKundeOrderID(int orderID)
        {
            Kunde["OrderID"] = orderID;
        }

        /// <summary>
        /// Links all three address rows to the saved order row.
        /// </summary>
        public void SetAnschriftenOrderID(int orderID)
        {
            Anschrift["OrderID"] = orderID;
            LieferAnschrift["OrderID"] = orderID;
            RechnungsAnschrift["OrderID"] = orderID;
        }
        /// <summary>
        /// Links every position to the saved order row.
        /// </summary>
        public void SetPositionOrderID(int orderID)
        {
            Positionen.ToList().ForEach(pos => { pos.Value["OrderID"] = orderID; });
        }

        /// <summary>
        /// Called without an argument from PrepareForInsert, which overwrites any status supplied
        /// earlier with 1.
        /// </summary>
        public void SetStatus(int status = 1)
        {
            Beleg["Status"] = status;
        }

        /// <summary>
        /// Cuts the text of values longer than the column's MaxLength down to that length; for
        /// MaxLength 10, a 12-character value keeps its first 10 characters. Values that are cut
        /// become strings. Only the order, position, customer and billing address tables are
        /// trimmed, and USER_ columns are skipped.
        /// </summary>
        private void CutFieldsByMaxLength()
        {
            foreach (DBField field in provider.GetOrderField(_entryType).Where(u => !u.Column.StartsWith("USER_")))
            {
                // The MaxLength check comes first, so columns without a length, such as the ID
                // removed earlier, are never read from the dictionary.
                if (field.MaxLength != null && field.MaxLength > 0 && Beleg[field.Column] != null)
                    if (Beleg[field.Column].ToString().Length > field.MaxLength)
                        Beleg[field.Column] = Beleg[field.Column].ToString().Substring(0, field.MaxLength ?? 0);
            }
            foreach (DBField field in provider.GetOrderPositionField(_entryType).Where(u => !u.Column.StartsWith("USER_")))
            {
                if (field.MaxLength != null && field.MaxLength > 0)
                {
                    foreach (var pos in Positionen)
                    {
                        // Indexes each position by every position column, so every position must
                        // contain all of them.
                        if (pos.Value[field.Column] != null)
                            if (pos.Value[field.Column].ToString().Length > field.MaxLength)
                                pos.Value[field.Column] = pos.Value[field.Column].ToString().Substring(0, field.MaxLength ?? 0);
                    }
                }
            }
            foreach (DBField field in provider.GetOrderCustomerField().Where(u => !u.Column.StartsWith("USER_")))
            {
                if (field.MaxLength != null && field.MaxLength > 0 && Kunde[field.Column] != null)
                    if (Kunde[field.Column].ToString().Length > field.MaxLength)
                        Kunde[field.Column] = Kunde[field.Column].ToString().Substring(0, field.MaxLength ?? 0);
            }
            foreach (DBField field in provider.GetOrderAddressBillingField().Where(u => !u.Column.StartsWith("USER_")))
            {
                if (field.MaxLength != null && field.MaxLength > 0 && RechnungsAnschrift[field.Column] != null)
                    if (RechnungsAnschrift[field.Column].ToString().Length > field.MaxLength)
                        RechnungsAnschrift[field.Column] = RechnungsAnschrift[field.Column].ToString().Substring(0, field.MaxLength ?? 0);
            }
        }

        /// <summary>
        /// Writes all rows in one TransactionScope; the connection is opened inside the scope so it
        /// takes part in that transaction. If any statement throws, Complete is never reached and
        /// disposing the scope rolls everything back. A call that returns therefore always reports
        /// true.
        /// </summary>
        public (bool succes, int orderID) Insert()
        {
            //DDGSC_Import_Order, DDGSC_Import_Order_Address, DDGSC_Import_Order_AddressBilling, DDGSC_Import_Order_AddressDelivery, DDGSC_Import_Order_Customer, DDGSC_Import_Order_Position
            int orderID = 0;
            using (var transactionScope = new System.Transactions.TransactionScope())
            {
                using (var conn = (SqlConnection)_framework.CreateConnection())
                {
                    if (conn.State != System.Data.ConnectionState.Open)
                        conn.Open();
                    // Splits the USER_ columns off so SaveData writes only real columns of the
                    // order table.
                    var userColumns = Beleg.Where(b => b.Key.StartsWith("USER_")) ?? new Dictionary<string, object>();
                    var withoutUserFields = Beleg.Except(userColumns).ToDictionary(a => a.Key, b => b.Value);

                    // The value SaveData returns is used as the order ID for every child row and
                    // Userfields entry below.
                    orderID = conn.SaveData(withoutUserFields, "DDGSC_Import_Order");

                    // Each USER_ value becomes its own Field/Value row for the order; only C# null
                    // values are skipped, and quotes in the field name and value are doubled.
                    foreach (var userField in userColumns.Where(v => v.Value != null).ToList())
                    {
                        conn.ExecuteSQL($"INSERT INTO DDGSC_Import_Order_Userfields ([OrderID], [Field], [Value]) VALUES ({orderID}, '{userField.Key.Replace("'", "''")}', '{userField.Value.ToString().Replace("'", "''")}')");
                    }

                    // The OrderID columns can only be set here, after the order row has been
                    // saved.
                    SetAnschriftenOrderID(orderID);
                    SetKundeOrderID(orderID);
                    SetPositionOrderID(orderID);

                    conn.SaveData(Anschrift, "DDGSC_Import_Order_Address");
                    conn.SaveData(LieferAnschrift, "DDGSC_Import_Order_AddressDelivery");
                    conn.SaveData(RechnungsAnschrift, "DDGSC_Import_Order_AddressBilling");
                    conn.SaveData(Kunde, "DDGSC_Import_Order_Customer");
                    // Each position is saved separately so its own returned ID can link the
                    // position's USER_ values in the position Userfields table.
                    Positionen.ToList().ForEach(pos =>
                    {
                        var userColumnsPos = pos.Value.Where(p => p.Key.StartsWith("USER_")) ?? new Dictionary<string, object>();
                        var withoutUserFieldsPos = pos.Value.Except(userColumnsPos).ToDictionary(a => a.Key, b => b.Value);

                        var posID = conn.SaveData(withoutUserFieldsPos, "DDGSC_Import_Order_Position");

                        foreach (var userField in userColumnsPos.Where(v => v.Value != null).ToList())
                        {
                            conn.ExecuteSQL($"INSERT INTO DDGSC_Import_Order_Position_Userfields ([PosID], [Field], [Value]) VALUES ({posID}, '{userField.Key.Replace("'", "''")}', '{userField.Value.ToString().Replace("'", "''")}')");
                        }

                    });

                    // Writes one surcharge row per entry with the same parameter dictionary,
                    // overwriting the three values for each row; a null Price is passed as it is.
                    if (Zuschlaege != null && Zuschlaege.Any())
                    {
                        string sqlInsertZuschal = @"
INSERT INTO [dbo].[DDGSC_Import_Order_Zuschlaege]
           ([OrderID], [ZuschlagID], [Price])
VALUES
           (@OrderID, 
            @ZuschlagID,
            @Price)";
                        var zuschlagParameter = new Dictionary<string, object>();
                        zuschlagParameter.Add("@OrderID", "");
                        zuschlagParameter.Add("@ZuschlagID", "");
                        zuschlagParameter.Add("@Price", "");
                        foreach (var zuschlag in Zuschlaege)
                        {
                            zuschlagParameter["@OrderID"] = orderID;
                            zuschlagParameter["@ZuschlagID"] = zuschlag.ZuschlaegeID;
                            zuschlagParameter["@Price"] = zuschlag.Price;
                            conn.ExecuteSQL(sqlInsertZuschal, zuschlagParameter);
                        }
                    }

                    transactionScope.Complete();
                }
            }
            return (true, orderID);
        }

        /// <summary>
        /// Returns the current state as JSON, copying each dictionary into a list of key/value
        /// tuples and positions into tuples of position number and column list.
        /// </summary>
        public string DumpData()
        {
            var exp = new exportie()
            {
                Beleg = Beleg.Select(kvp => (kvp.Key, kvp.Value)).ToList(),
                Kunde = Kunde.Select(kvp => (kvp.Key, kvp.Value)).ToList(),
                Anschrift = Anschrift.Select(kvp => (kvp.Key, kvp.Value)).ToList(),
                LieferAnschrift = LieferAnschrift.Select(kvp => (kvp.Key, kvp.Value)).ToList(),
                RechnungsAnschrift = RechnungsAnschrift.Select(kvp => (kvp.Key, kvp.Value)).ToList(),
                Positionen = Positionen.Select(kvp => (kvp.Key, kvp.Value.Select(kvp2 => (kvp2.Key, kvp2.Value)).ToList())).ToList(),
                Zuschlaege = Zuschlaege.Select(kvp => (kvp.ZuschlaegeID, kvp.Bezeichnung, kvp.Price)).ToList(),
            };
            return exp.SerializeJson();
        }

        /// <summary>
        /// Serialization shape for DumpData, mirroring the public properties as lists.
        /// </summary>
        private class exportie
        {
            public List<(string Key, object Value)> Beleg { get; set; }
            public List<(string Key, object Value)> Kunde { get; set; }
            public List<(string Key, object Value)> Anschrift { get; set; }
            public List<(string Key, object Value)> LieferAnschrift { get; set; }
            public List<(string Key, object Value)> RechnungsAnschrift { get; set; }
            public List<(int PosID, List<(string Key, object Value)> Values)> Positionen { get; set; }
            public List<(int ZuschlaegeID, string Bezeichnung, decimal? Price)> Zuschlaege { get; set; }

        }
    }
}

/*
 * Turns pending import orders from the DDGSC_Import staging tables into saved Sage Office Line
 * documents (Beleg) for the current mandant. AlleBelegAnlegen reads the ids of orders with Status
 * 1 for a task and loads the general settings once. For each id, LoadBelegData fills the shared
 * BelegData field from the header, user field, customer, address, position and surcharge tables,
 * and ErstelleSageBeleg then builds, validates, calculates and saves a Beleg from that field. On
 * success the order is set to Status 2, linked to the new document and logged; on an exception the
 * message and the serialized order data go to the DB log. LoadZuschlag builds a surcharge that the
 * Beleg did not already have from the KHK master tables.
 */
namespace Desk.SageConnect.Functions.Provider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Desk.Essentials;
    using Desk.SageConnect.Core.Contracts;
    using Desk.SageConnect.Core.Models;
    using Desk.SageConnect.Core.Provider;
    using Desk.SageConnect.Functions.Models.Belege;
    using Desk.Statistics.External;
    using Sagede.OfficeLine.Data.Entities.Main;
    using Sagede.OfficeLine.Engine;
    using Sagede.OfficeLine.Wawi.BelegBasic;

    /// <summary>
    /// Holds one order at a time in BelegData, so ErstelleSageBeleg only works after a
    /// LoadBelegData call that filled all required parts; AlleBelegAnlegen keeps that order and
    /// clears the field after each order.
    /// </summary>
    public class BelegProvider : FrameworkProvider
    {
        /// <summary>
        /// Factory that simply forwards to the public constructor.
        /// </summary>
        public static BelegProvider Create(IFramework framework, ILogProvider log)
        {
            return new BelegProvider(framework, log);
        }
        public BelegProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }

        private Mandant Mandant
        {
            get { return this.Framework.Mandant; }
        }

        /// <summary>
        /// Staging tables are read and written through this connection, while lookups in the KHK
        /// tables use connections cloned from the mandant's MainDevice.
        /// </summary>
        private System.Data.IDbConnection Connection
        {
            get { return this.Framework.UIConnection; }
        }

        /// <summary>
        /// Shared between LoadBelegData and ErstelleSageBeleg; it stays set, possibly only partly
        /// filled, even when LoadBelegData returns null.
        /// </summary>
        BRAVOVELBeleg BelegData;

        /// <summary>
        /// Only set by LoadGeneralSettings, so a direct call to ErstelleSageBeleg without
        /// AlleBelegAnlegen sees null here and uses the mandant's own Kommissionierung default.
        /// </summary>
        private GeneralSettings _generalSettings;

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' SQL literal, e.g. O'Neil becomes
        /// O''Neil; null stays null and string.Format then writes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Processes every order with Status 1 for this mandant and task in the order the query
        /// returns them; a failed order is only logged and keeps Status 1, so a later run picks it
        /// up again.
        /// </summary>
        public void AlleBelegAnlegen(int taskId)
        {
            List<int> orderIDs = Connection.GetSimpleList<int>(string.Format(@"SELECT ID 
                                                            FROM DDGSC_Import_Order 
                                                            WHERE [Status] = 1 AND 
                                                                  [Mandant] = {0} AND 
                                                                  [TaskId] = {1}", this.Mandant.Id, taskId));


            // Settings are loaded only when there is at least one order, sparing the lookup on an
            // empty run.
            if (orderIDs.Any())
            {
                LoadGeneralSettings(taskId);
            }


            // The bool result of ErstelleSageBeleg is not used here; success or failure is
            // recorded by the status update and the logs inside it.
            orderIDs.ForEach(orderId =>
            {
                if (LoadBelegData(orderId) != null)
                {
                    ErstelleSageBeleg();
                }

                // Clearing the field keeps a failed or skipped order's data from reaching the next
                // iteration.
                BelegData = null;
            });

            BelegData = null;
        }

        /// <summary>
        /// Looks up settings for the given task first and, if none exist, falls back to the
        /// settings stored under task id 0; the field can still end up null when neither exists.
        /// </summary>
        private void LoadGeneralSettings(int taskId)
        {
            _generalSettings = GeneralSettingsProvider.Create(Framework, Log).LoadByTaskID(taskId);
            if (_generalSettings == null)
            {
                this._generalSettings = GeneralSettingsProvider.Create(Framework, Log).LoadByTaskID(0);
            }
        }

        /// <summary>
        /// Returns the filled BelegData, or null as soon as the header, customer, main address or
        /// positions are missing; each null case writes a debug line with the order id.
        /// </summary>
        public BRAVOVELBeleg LoadBelegData(int orderId)
        {
            // Status 1 is checked again here, so an order whose status changed after
            // AlleBelegAnlegen read its id is skipped.
            BelegData = new BRAVOVELBeleg
            {
                Beleg = Connection.GetList<Beleg>(string.Format("SELECT * FROM DDGSC_Import_Order WHERE [Status] = 1 AND  [ID] = {0} AND [Mandant] = {1}", orderId, this.Mandant.Id)).FirstOrDefault()
            };

            if (BelegData.Beleg == null)
            {
                Log.Debug(string.Format("Zu der OrderID: {0} konnte kein Beleg mit dem Status = 1 gefunden werden", orderId));
                return null;
            }

            // Header user fields are matched later by field name against the Beleg's user
            // properties.
            BelegData.Beleg.Userfields = Connection.GetList<Userfield>(string.Format("SELECT [Field], [Value] FROM DDGSC_Import_Order_Userfields WHERE [OrderID] = {0}", orderId));   
            BelegData.Kunde = Connection.GetList<Kunde>(string.Format("SELECT * FROM DDGSC_Import_Order_Customer WHERE OrderId = {0} AND Mandant = {1}", orderId, this.Mandant.Id)).FirstOrDefault();

            if (BelegData.Kunde == null)
            {
                Log.Debug(string.Format("Zu der OrderID: {0} konnte kein Kunde geladen werden", orderId));
                return null;
            }

            // Only the main address is required; delivery and billing addresses may be null and
            // are then simply not applied.
            BelegData.Anschrift = Connection.GetList<Anschrift>(string.Format("SELECT * FROM DDGSC_Import_Order_Address WHERE OrderId = {0} AND Mandant = {1}", orderId, this.Mandant.Id)).FirstOrDefault();
            BelegData.LieferAnschrift = Connection.GetList<Anschrift>(string.Format("SELECT * FROM DDGSC_Import_Order_AddressDelivery WHERE OrderId = {0} AND Mandant = {1}", orderId, this.Mandant.Id)).FirstOrDefault();
            BelegData.RechnungsAnschrift = Connection.GetList<Anschrift>(string.Format("SELECT * FROM DDGSC_Import_Order_AddressBilling WHERE OrderId = {0} AND Mandant = {1}", orderId, this.Mandant.Id)).FirstOrDefault();

            if (BelegData.Anschrift == null)
            {
                Log.Debug(string.Format("Zu der OrderID: {0} konnte keine Anschrift geladen werden", orderId));
                return null;
            }

            BelegData.Positionen = Connection.GetList<BelegPosition>(string.Format("SELECT * FROM DDGSC_Import_Order_Position WHERE OrderId = {0} AND Mandant = {1}", orderId, this.Mandant.Id));

            // An order with zero positions is rejected here, not only a null list.
            if (BelegData.Positionen == null || BelegData.Positionen.Count <= 0)
            {
                Log.Debug(string.Format("Zu der OrderID: {0} konnten keine Positionen geladen werden", orderId));
                return null;
            }

            // Runs one user field query per position, keyed by the position's own ID.
            BelegData.Positionen.ForEach(pos => 
            {
                pos.Userfields = Connection.GetList<Userfield>(string.Format("SELECT [Field], [Value] FROM DDGSC_Import_Order_Position_Userfields WHERE [PosID] = {0}", pos.ID));
            });

            // Surcharges are optional, and an empty list is accepted.
            BelegData.Zuschlaege = Connection.GetList<BelegZuschlag>(string.Format("SELECT * FROM [DDGSC_Import_Order_Zuschlaege] WHERE [OrderId] = {0}", orderId));
            return BelegData;
        }


        /// <summary>
        /// Returns true only after the Beleg was saved and the import row was marked; every failure
        /// path returns false, and exceptions are caught and logged instead of being passed on.
        /// </summary>
        public bool ErstelleSageBeleg()
        {

            try
            {

                // Guards against a call without a successful LoadBelegData, for example after
                // AlleBelegAnlegen has cleared the field.
                if (BelegData == null || BelegData.Beleg == null || BelegData.Kunde == null || BelegData.Anschrift == null || BelegData.Positionen == null)
                {
                    Log.Debug("Es wurde kein gültiger geladener Beleg gefunden. ");
                    return false;
                }

                Log.Debug("Initialisiere SageBeleg");
                // The stored Erfassungsart number is cast directly to the Office Line enum, so it
                // must hold a valid enum value.
                var ergebnisBeleg = new Sagede.OfficeLine.Wawi.BelegEngine.Beleg(Mandant, (Sagede.OfficeLine.Wawi.Tools.Erfassungsart)BelegData.Beleg.Erfassungsart);
                // Picks the period with the latest start date that is not after today; e.g. with
                // periods starting in January and July and today in September, the July period is
                // used. First throws when no period has started, and the outer catch logs that.
                var aktuellePeriode = Mandant.PeriodenManager.Perioden.Where(k => k.Beginn <= DateTime.Now.Date).OrderByDescending(l => l.Beginn).First();

                // A missing Belegdatum falls back to now; the round trip through ToShortDateString
                // and Convert.ToDateTime drops the time of day, using the current culture's
                // format.
                ergebnisBeleg.Initialize(BelegData.Beleg.Kennzeichen, Convert.ToDateTime((BelegData.Beleg.Belegdatum ?? DateTime.Now).ToShortDateString()), aktuellePeriode.Jahr);
                // The customer's Sage account number links the document to the customer.
                ergebnisBeleg.SetKonto(BelegData.Kunde.SageKto, false);
                ergebnisBeleg.Bearbeiter = this.Mandant.Benutzer.Name;

                /// Hier die gelesenen Userdefined Fields zuordnen
                Log.Debug("Setze Benutzerdefinierte Felder");
                // Each Beleg user property takes the value of the first imported user field with
                // the same name; properties without a match and imported fields without a matching
                // property are ignored.
                if (BelegData.Beleg.Userfields != null && BelegData.Beleg.Userfields.Count > 0)
                {
                    // Belegkopf
                    ergebnisBeleg.UserProperties.ToList().ForEach(bdf =>
                    {
                        Userfield gefUF = BelegData.Beleg.Userfields.FirstOrDefault(u => u.Field == bdf.Name);
                        if (gefUF != null)
                        {
                            bdf.Value = gefUF.Value;
                        }
                    }
                    );
                }

                /// Benutzerdefinierte Felder ende

                // Referenznummer
                if (!string.IsNullOrEmpty(BelegData.Beleg.Referenznummer))
                {
                    ergebnisBeleg.Referenznummer = BelegData.Beleg.Referenznummer;
                }


                // Referenzzeichen
                if (!string.IsNullOrEmpty(BelegData.Beleg.Referenzzeichen))
                {
                    // An imported Referenzzeichen wins; otherwise the Referenznummer of the
                    // customer's KHKKontokorrent row is used.
                    ergebnisBeleg.Referenzzeichen = BelegData.Beleg.Referenzzeichen;
                }
                else
                {
                    using (var conn = this.Mandant.MainDevice.ConnectionAdoNet.CloneRealConnection())
                    {
                        // TOP 1 takes a single row for the account within this mandant.
                        ergebnisBeleg.Referenzzeichen = conn.ExecuteScalar<string>(string.Format("SELECT TOP 1 [Referenznummer]  FROM [KHKKontokorrent] WHERE [Kto] = '{0}' AND [Mandant] = {1}", EscapeSql(BelegData.Kunde.SageKto), this.Mandant.Id));
                    }
                }

                // Matchcode
                if (!string.IsNullOrEmpty(BelegData.Beleg.BelegMatchcode))
                {
                    ergebnisBeleg.Matchcode = BelegData.Beleg.BelegMatchcode;
                }

                // Only the first Vorgang of the Beleg gets the imported matchcode, and only when
                // the Beleg has one.
                if (!string.IsNullOrEmpty(BelegData.Beleg.VorgangsMatchcode) && ergebnisBeleg.Vorgaenge.Any())
                {
                    ergebnisBeleg.Vorgaenge.First().Matchcode = BelegData.Beleg.VorgangsMatchcode;
                }


                // Anschrift 0
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Anrede)) { ergebnisBeleg.A0Anrede = BelegData.Anschrift.Anrede; }
                // Each address field is copied only when non-empty, so empty imported values leave
                // whatever the Beleg already holds.
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Land)) { ergebnisBeleg.A0Land = BelegData.Anschrift.Land; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Name1)) { ergebnisBeleg.A0Name1 = BelegData.Anschrift.Name1; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Name2)) { ergebnisBeleg.A0Name2 = BelegData.Anschrift.Name2; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Ort)) { ergebnisBeleg.A0Ort = BelegData.Anschrift.Ort; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Strasse)) { ergebnisBeleg.A0Strasse = BelegData.Anschrift.Strasse; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.PLZ)) { ergebnisBeleg.A0Postleitzahl = BelegData.Anschrift.PLZ; }
                if (!string.IsNullOrEmpty(BelegData.Anschrift.Zusatz)) { ergebnisBeleg.A0Zusatz = BelegData.Anschrift.Zusatz; }

                // Anschrift 1
                if (BelegData.LieferAnschrift != null)
                {
                    // Delivery address data goes into the A1 fields.
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Anrede)){ ergebnisBeleg.A1Anrede = BelegData.LieferAnschrift.Anrede; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Land)){ ergebnisBeleg.A1Land = BelegData.LieferAnschrift.Land; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Name1)){ ergebnisBeleg.A1Name1 = BelegData.LieferAnschrift.Name1; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Name2)){ ergebnisBeleg.A1Name2 = BelegData.LieferAnschrift.Name2; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Ort)){ ergebnisBeleg.A1Ort = BelegData.LieferAnschrift.Ort; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Strasse)){ ergebnisBeleg.A1Strasse = BelegData.LieferAnschrift.Strasse; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.PLZ)){ ergebnisBeleg.A1Postleitzahl = BelegData.LieferAnschrift.PLZ; }
                    if (!string.IsNullOrEmpty(BelegData.LieferAnschrift.Zusatz)){ ergebnisBeleg.A1Zusatz = BelegData.LieferAnschrift.Zusatz; }
                }

                // Anschrift 2
                if (BelegData.RechnungsAnschrift != null)
                {
                    // Billing address data goes into the A2 fields.
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Anrede)) { ergebnisBeleg.A2Anrede = BelegData.RechnungsAnschrift.Anrede; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Land)) { ergebnisBeleg.A2Land = BelegData.RechnungsAnschrift.Land; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Name1)) { ergebnisBeleg.A2Name1 = BelegData.RechnungsAnschrift.Name1; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Name2)) { ergebnisBeleg.A2Name2 = BelegData.RechnungsAnschrift.Name2; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Ort)) { ergebnisBeleg.A2Ort = BelegData.RechnungsAnschrift.Ort; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Strasse)) { ergebnisBeleg.A2Strasse = BelegData.RechnungsAnschrift.Strasse; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.PLZ)) { ergebnisBeleg.A2Postleitzahl = BelegData.RechnungsAnschrift.PLZ; }
                    if (!string.IsNullOrEmpty(BelegData.RechnungsAnschrift.Zusatz)) { ergebnisBeleg.A2Zusatz = BelegData.RechnungsAnschrift.Zusatz; }
                }

                // Versand
                if (!string.IsNullOrEmpty(BelegData.Beleg.Versand)) { ergebnisBeleg.Versand = BelegData.Beleg.Versand; }

                // Lieferbedingung
                if (!string.IsNullOrEmpty(BelegData.Beleg.Lieferbedingung)) { ergebnisBeleg.Lieferbedingung = BelegData.Beleg.Lieferbedingung; }
                
                // Zahlungskondition
                if (!string.IsNullOrEmpty(BelegData.Beleg.Zahlungskondition))
                {
                    // The due date is applied only after a payment condition has been set, and
                    // only to the first ZKD entry.
                    ergebnisBeleg.SetZkd(BelegData.Beleg.Zahlungskondition);

                    if (BelegData.Beleg.Faelligkeitsdatum != null && ergebnisBeleg.ZKDs.Any())
	                {
                        ergebnisBeleg.ZKDs.FirstOrDefault().Faelligkeit = BelegData.Beleg.Faelligkeitsdatum.Value;
	                }
                }

                // Memo
                if (!string.IsNullOrEmpty(BelegData.Beleg.Memo)) { ergebnisBeleg.Memo = BelegData.Beleg.Memo; }

                // Rabatte
                if (BelegData.Beleg.Belegrabatt != null)
                {
                    // The discount amount is set whenever a value exists, while its text is set
                    // only when it is not blank; the same rule holds for discounts 2 and 3.
                    if (!string.IsNullOrWhiteSpace(BelegData.Beleg.Rabatttext)) { ergebnisBeleg.Rabatttext1 = BelegData.Beleg.Rabatttext; }
                    ergebnisBeleg.Rabattbetrag1 = BelegData.Beleg.Belegrabatt.Value;
                }

                if (BelegData.Beleg.Belegrabatt2 != null)
                {
                    if (!string.IsNullOrWhiteSpace(BelegData.Beleg.Rabatttext2)) { ergebnisBeleg.Rabatttext2 = BelegData.Beleg.Rabatttext2; }
                    ergebnisBeleg.Rabattbetrag2 = BelegData.Beleg.Belegrabatt2.Value;
                }

                if (BelegData.Beleg.Belegrabatt3 != null)
                {
                    if (!string.IsNullOrWhiteSpace(BelegData.Beleg.Rabatttext3)) { ergebnisBeleg.Rabatttext3 = BelegData.Beleg.Rabatttext3; }
                    ergebnisBeleg.Rabattbetrag3 = BelegData.Beleg.Belegrabatt3.Value;
                }

                // WKz
                if (!string.IsNullOrEmpty(BelegData.Beleg.WKz)) { ergebnisBeleg.Wkz = BelegData.Beleg.WKz; }

                // Texte
                ergebnisBeleg.Kopftext = BelegData.Beleg.Kopftext;
                // Unlike most fields, header and footer texts are copied even when null or empty.
                ergebnisBeleg.Fusstext = BelegData.Beleg.Fusstext;

                // Kosten
                if (!string.IsNullOrWhiteSpace(BelegData.Beleg.Kostenstelle)) { ergebnisBeleg.Kostenstelle = BelegData.Beleg.Kostenstelle; }
                if (!string.IsNullOrWhiteSpace(BelegData.Beleg.Kostentraeger)) { ergebnisBeleg.Kostentraeger = BelegData.Beleg.Kostentraeger; }

                // Kommisionierung
                // wir haben die Möglichkeit hier einen Default mit zu senden - entweder 0 = false oder 1 = true
                // Alternativ kann aber auch der Standard im Mandant genutzt werden
                if (_generalSettings != null)
                {
                    // True or False force the flag, and any other setting value leaves the Beleg's
                    // own value.
                    if (_generalSettings.Kommisionierung == BooleanOrDefault.True)
                    {
                        ergebnisBeleg.VKHatKommissionierungsfreigabe = true;
                    }
                    else if (_generalSettings.Kommisionierung == BooleanOrDefault.False)
                    {
                        ergebnisBeleg.VKHatKommissionierungsfreigabe = false;
                    }
                }
                else
                {
                    // sonst wird der Standard aus dem Mandanten genutzt
                    var wert = this.Framework.Mandant.PropertyManager.GetValue(40002, false);
                    // The mandant property value "0" means false and "-1" or "1" mean true; null
                    // or any other value leaves the flag as it is.
                    if (wert?.ToString() == "0")
                    {
                        ergebnisBeleg.VKHatKommissionierungsfreigabe = false;
                    }
                    else if (wert?.ToString() == "-1" || wert?.ToString() == "1")
                    {
                        ergebnisBeleg.VKHatKommissionierungsfreigabe = true;
                    }
                }

                // Positionen
                foreach (var pos in BelegData.Positionen.OrderBy(p => p.Index))
                {
                    // Positions without an article number are skipped without a log entry, and the
                    // rest are added in ascending Index order.
                    if (!string.IsNullOrEmpty(pos.Artikelnummer))
                    {

                        // The position is created for this Beleg but only becomes part of it at
                        // the Positionen.Add call further down.
                        var bpos = new Sagede.OfficeLine.Wawi.BelegEngine.BelegPosition(ergebnisBeleg);

                        /// 2022-03-17 - PostArtTyp auf immer 0 setzen, da sonst ein Fehler kommt
                        bpos.SetArtikel(pos.Artikelnummer, 0);

                        if (pos.Steuercode != null)
                        {
                            // A tax code of zero or less is ignored, keeping the code the article
                            // brought with it.
                            if (pos.Steuercode.Value > 0)
                            {
                                bpos.Steuercode = pos.Steuercode.Value;
                            }
                        }
                        bpos.Menge = pos.Menge;
                        // The quantity is stored as a plain quantity (qMenge).
                        bpos.Mengenart = ArtikelMengenart.qMenge;

                        using (var conn = this.Mandant.MainDevice.ConnectionAdoNet.CloneRealConnection())
                        {
                            var aktuelleMengeneinheit = bpos.Mengeneinheit;
                            var negeneinheitAll = conn.ExecuteScalar<string>(string.Format("SELECT TOP 1 [Basismengeneinheit] FROM [KHKArtikel] WHERE [Artikelnummer] = '{0}' AND [Mandant] = {1}", EscapeSql(bpos.Artikelnummer), this.Mandant.Id));
                            // The position's unit is compared with the article's base unit from
                            // KHKArtikel and replaced when they differ, before the price and
                            // status quantities are refreshed below.
                            if (aktuelleMengeneinheit != negeneinheitAll)
	                        {
                                Log.Debug("Änderung der Mengeneinheit '" + aktuelleMengeneinheit + "' in '" + negeneinheitAll + "'");
                                bpos.Mengeneinheit = negeneinheitAll;
	                        }
                        }
                        

                        // Price and status quantities are refreshed from the article before any
                        // imported price overrides them.
                        bpos.RefreshArtikelpreis();
                        bpos.RefreshStatusmengen();

                        // Descriptions are cut to their first 50 characters.
                        if (!string.IsNullOrEmpty(pos.Bezeichnung1)) { bpos.Bezeichnung1 = pos.Bezeichnung1.Left(50); }
                        if (!string.IsNullOrEmpty(pos.Bezeichnung2)) { bpos.Bezeichnung2 = pos.Bezeichnung2.Left(50); }
                        

                        // The check is != true, so a null flag counts like false: e.g.
                        // EinzelpreisAutomatisch = null puts the imported Einzelpreis in place of
                        // the article price. Only an explicit true keeps the refreshed price; the
                        // discount follows the same rule.
                        if (pos.EinzelpreisAutomatisch != true) { bpos.Einzelpreis = pos.Einzelpreis; }
                        if (pos.RabattAutomatisch != true) { bpos.Rabatt = pos.Rabatt; }

                        // Calculates the position once with the final price and discount.
                        bpos.Calculate();

                        // Langtext
                        if (!string.IsNullOrEmpty(pos.Langtext)) { bpos.Langtext = pos.Langtext; }
                        if (pos.Liefertermin != null) { bpos.Liefertermin = pos.Liefertermin.Value; }

                        // The import Index becomes the position order; Renumber later renumbers
                        // the positions.
                        if (pos.Index != null) { bpos.Reihenfolge = pos.Index.Value; }

                        if (!string.IsNullOrWhiteSpace(pos.Kostenstelle)) { bpos.Kostenstelle = pos.Kostenstelle; }
                        if (!string.IsNullOrWhiteSpace(pos.Kostentraeger)) { bpos.Kostentraeger = pos.Kostentraeger; }


                        // Position user fields follow the same first-match-by-name rule as the
                        // header fields.
                        if (pos.Userfields != null && pos.Userfields.Count > 0)
                        {
                            bpos.UserProperties.ToList().ForEach(bdf =>
                            {
                                Userfield gefUF = pos.Userfields.FirstOrDefault(u => u.Field == bdf.Name);
                                if (gefUF != null)
                                {
                                    bdf.Value = gefUF.Value;
                                }
                            }
                            );
                        }


                        // Recalculates after texts, dates, cost fields and user fields were set,
                        // then adds the position to the Beleg.
                        bpos.Calculate();
                        ergebnisBeleg.Positionen.Add(bpos);
                    }
                }

                ergebnisBeleg.Renumber();

                // On a failed validation every engine error is logged and the order keeps Status
                // 1.
                if (!ergebnisBeleg.Validate())
                {
                    Log.Debug("Sage-Beleg konnte nicht validiert werden.");
                    ergebnisBeleg.Errors.ToList().ForEach(error =>
                    {
                        Log.Debug(error.Description);
                    });                        
                    return false;
                }

                // The full calculation must succeed before surcharges are handled.
                if (!ergebnisBeleg.Calculate(true))
                {
                    Log.Debug("Sage-Beleg konnte nicht kalkuliert werden.");
                    ergebnisBeleg.Errors.ToList().ForEach(error =>
                    {
                        Log.Debug(error.Description);
                    });
                    return false;
                }

                // Loads the Beleg's obligatory surcharges so the imported ones can be matched to
                // them by Handle.
                ergebnisBeleg.ReadObligatorischeZuschlaege();

                if (BelegData.Zuschlaege != null && BelegData.Zuschlaege.Any())
                {
                    foreach (var zuschlag in BelegData.Zuschlaege)
                    {
                        // obligatorische Zuschläge können mit angepasstem Betrag erstellt werden
                        if (ergebnisBeleg.Zuschlaege.Any(a => a.Handle == zuschlag.ZuschlagID))
                        {
                            // A surcharge the Beleg already has keeps its own amount unless the
                            // import gives a Price, which then replaces the amount.
                            ergebnisBeleg.Zuschlaege.First(a => a.Handle == zuschlag.ZuschlagID).Zuschlagsbetrag = zuschlag.Price != null ? zuschlag.Price.GetValueOrDefault() : ergebnisBeleg.Zuschlaege.First(a => a.Handle == zuschlag.ZuschlagID).Zuschlagsbetrag;
                        }
                        else
                        {
                            // nicht obligatorische Zuschläge versuchen wir zu laden
                            Sagede.OfficeLine.Wawi.BelegEngine.BelegZuschlag neueZ = LoadZuschlag(this.Mandant, zuschlag.ZuschlagID.GetValueOrDefault(), ergebnisBeleg, zuschlag.Price);
                            // LoadZuschlag returns null when no usable surcharge row was found,
                            // and the imported surcharge is then dropped without a log entry.
                            if (neueZ != null)
                            {
                                ergebnisBeleg.Zuschlaege.Add(neueZ);
                            }
                        }
                    }
                }


                // Recalculates and revalidates after the surcharges changed; the results are not
                // checked here, only Save decides.
                ergebnisBeleg.Calculate(true);
                ergebnisBeleg.Validate();


                // A failed save logs the engine errors and leaves the order at Status 1.
                if (!ergebnisBeleg.Save(false))
                {
                    Log.Debug("Sage-Beleg konnte nicht gespeichert werden.");
                    ergebnisBeleg.Errors.ToList().ForEach(error =>
                    {
                        Log.Debug(error.Description);
                    });
                    return false;
                }

                // The Beleg Handle is logged as the Sage document id.
                Log.Debug(string.Format("Der Sage-Beleg wurde erfolgreich zu der Order [{0}] angelegt. (Sage BelId: {1})", BelegData.Beleg.ID, ergebnisBeleg.Handle));

                // Status 2 keeps the order out of later runs, which only select Status 1.
                Connection.ExecuteSQL(string.Format("UPDATE DDGSC_Import_Order SET [Status] = 2 WHERE ID = {0} AND Mandant = {1}", BelegData.Beleg.ID, this.Mandant.Id));

                // Die Orderzuordnung zu den Belegen speichern
                Connection.ExecuteSQL(string.Format(@"
INSERT INTO [DDGSC_Import_Order_Belege] 
([Datum], [ImportID], [BelID], [Mandant], [Erfassungsart], [Belegnummer], [Belegkennzeichen], [Belegart]) 
VALUES 
(GETDATE(), {0}, {1}, {2}, {3}, '{4}', '{5}', '{6}' )
", BelegData.Beleg.ID, ergebnisBeleg.Handle, this.Mandant.Id, Convert.ToInt32(ergebnisBeleg.Erfassungsart), EscapeSql(ergebnisBeleg.BelegnummerFormatiert), EscapeSql(ergebnisBeleg.Belegart.Kennzeichen), EscapeSql(ergebnisBeleg.Belegart.Bezeichnung)));


                // The shared DB log is created on first use, and ShouldSaveData marks it as having
                // entries to persist.
                if (DBLogProvider.Current == null) { DBLogProvider.Create(Framework, Log); }
                DBLogProvider.Current.AddBelegData(BelegData.Beleg.ID, ergebnisBeleg.Handle, "Beleg wurde mit Belegnummer " + ergebnisBeleg.BelegnummerFormatiert + " angelegt.");
                DBLogProvider.Current.ShouldSaveData = true;

                try
                {
                    // A statistics failure is swallowed so it cannot turn an already saved
                    // document into a false result.
                    StatisticsProvider.Create(this.Framework.SageCustomerId, this.ClientId).Add(DateTime.Now, "Beleganlage", 1);
                }
                catch (Exception) { }

                return true;
            }
            catch (Exception ex)
            {
                // Logs any exception with the order id, its message, the full exception text and
                // the order data as JSON, then reports false; the order keeps its status unless
                // the Status 2 update had already run.
                if (DBLogProvider.Current == null) { DBLogProvider.Create(Framework, Log); }
                DBLogProvider.Current.AddBelegData(BelegData.Beleg.ID, ex.Message, ex.ToString(), BelegData.SerializeJson());
                DBLogProvider.Current.ShouldSaveData = true;

                Log.Error(ex);
                return false;
            }
        }



        /// <summary>
        /// Builds a surcharge for the given ZuschlagID from KHKZuschlagsarten and the linked
        /// article, or returns null; a given betrag replaces the computed amount.
        /// </summary>
        private Sagede.OfficeLine.Wawi.BelegEngine.BelegZuschlag LoadZuschlag(Mandant mandant, int ZuschlagID, Sagede.OfficeLine.Wawi.BelegEngine.Beleg beleg, decimal? betrag)
        {

            string zusatzWhere = string.Empty;
            string zusatzSelect = string.Empty;


            // Sales and purchase documents each add their own Typ filter and their own revenue
            // code and ledger account columns; other capture types add neither.
            switch (beleg.Erfassungsart)
            {
                case Sagede.OfficeLine.Wawi.Tools.Erfassungsart.Verkauf:
                    zusatzWhere = "Typ=11";
                    zusatzSelect = "KHKArtikel.Erloescode AS Erloescode,KHKArtikel.SachkontoVK AS Sachkonto ";
                    break;
                case Sagede.OfficeLine.Wawi.Tools.Erfassungsart.Einkauf:
                    zusatzWhere = "Typ=12";
                    zusatzSelect = "KHKArtikel.Wareneingangscode AS Erloescode,KHKArtikel.SachkontoEK AS Sachkonto ";
                    break;
                default:
                    break;
            }


            // Ids go in as parameters, while the Typ filter and extra columns are pasted in from
            // the switch above.
            string text = $@"
      SELECT 
      KHKZuschlagsarten.*, 
      KHKArtikel.Steuerklasse, KHKArtikel.Besteuerungsart, KHKArtikel.IstSkontierfaehig, KHKBesteuerungsarten.ReverseCharge, {zusatzSelect} 
      FROM KHKZuschlagsarten WITH(ReadUncommitted) 
      INNER JOIN KHKArtikel WITH(ReadUncommitted) ON (KHKZuschlagsarten.Artikelnummer=KHKArtikel.Artikelnummer AND KHKZuschlagsarten.Mandant=KHKArtikel.Mandant)  
      LEFT JOIN KHKBesteuerungsarten WITH(ReadUncommitted) ON KHKARtikel.Besteuerungsart = KHKBesteuerungsarten.Nummer  
      WHERE KHKZuschlagsarten.ZuschlagID = @zuschlagID AND KHKZuschlagsarten.Mandant = @mandantID{(string.IsNullOrEmpty(zusatzWhere) ? string.Empty : " AND KHKZuschlagsarten." + zusatzWhere)}";
            Sagede.OfficeLine.Data.IGenericCommand genericCommand = mandant.MainDevice.GenericConnection.CreateSqlStringCommand(text, true);
            genericCommand.AppendInParameter("mandantID", typeof(short), mandant.Id);
            genericCommand.AppendInParameter("zuschlagID", typeof(int), ZuschlagID);


            using (Sagede.OfficeLine.Data.IGenericReader genericReader = genericCommand.ExecuteReader())
            {

                // Numbering starts after the highest existing Sortierung, or at zero when the
                // Beleg has no surcharges; e.g. existing values 1 and 3 give the new surcharge 4.
                short num;
                num = Convert.ToInt16(beleg.Zuschlaege.Count());

                if (num > 0)
                {
                    num = beleg.Zuschlaege.Max(z => z.Sortierung);
                }

                while (genericReader.Read())
                {
                    Sagede.OfficeLine.Wawi.BelegEngine.BelegZuschlag belegZuschlag = new Sagede.OfficeLine.Wawi.BelegEngine.BelegZuschlag(beleg);
                    // The checked cast throws OverflowException if the count would pass
                    // short.MaxValue, and ErstelleSageBeleg's catch logs it.
                    num = checked((short)(num + 1));
                    belegZuschlag.Handle = genericReader.GetInt32("ZuschlagID");
                    belegZuschlag.Zuschlagsart = genericReader.GetString("Zuschlagsart");
                    belegZuschlag.Kontocode = genericReader.GetInt16("Erloescode");
                    belegZuschlag.Sachkonto = genericReader.GetString("Sachkonto");
                    belegZuschlag.Steuerklasse = genericReader.GetInt16("Steuerklasse");
                    belegZuschlag.SteuerPeriode = beleg.Steuerperiode;
                    belegZuschlag.Besteuerungsart = genericReader.GetInt16("Besteuerungsart");
                    belegZuschlag.ReverseCharge = genericReader.GetDBBoolean("ReverseCharge");
                    // The tax code starts from the surcharge's original code, and SteuercodeOld
                    // keeps the same value.
                    belegZuschlag.Steuercode = belegZuschlag.OriginalSteuercode;
                    belegZuschlag.SteuercodeOld = belegZuschlag.Steuercode;
                    belegZuschlag.Sortierung = num;
                    belegZuschlag.IstSkontierfaehig = genericReader.GetDBBoolean("IstSkontierfaehig");

                    // wenn ein Betrag uebergeben wurde, wird direkt dieser Betrag genutzt und nicht der automatisch ermittelte.
                    bool flag = true;
                    // With a given amount the first row is returned after Refresh no matter what
                    // Refresh reports, and the amount then replaces the computed one.
                    if (betrag != null)
                    {
                        belegZuschlag.Refresh(ref flag);
                        belegZuschlag.Zuschlagsbetrag = betrag.Value;
                        return belegZuschlag;
                    }
                    else
                    {
                        // Without a given amount a row is returned only when Refresh succeeds;
                        // otherwise the next row is tried.
                        if (belegZuschlag.Refresh(ref flag))
                        {
                            return belegZuschlag;
                        }
                    }
                }
            }
            // Reached when the query returned no row or no row refreshed successfully.
            return null;
        }
    }
}

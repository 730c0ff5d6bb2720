/*
 * Wraps a logged-in Sagede.OfficeLine session and Mandant so callers can log in, list login
 * databases, get a SQL connection and turn an existing document into a new one by Transform. Login
 * must succeed before the Mandant-based members are used, because they read the shared _mandant
 * and _session state that Login sets and Logout clears. TransformBeleg creates the new document
 * with Transform, copies payment terms, scale discounts and surcharges over from the source
 * document, then runs Calculate, Validate and Save in that order, stopping at the first failure.
 * Failures come back as false plus an error text, not as exceptions.
 */
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;
using Sagede.OfficeLine.Wawi.BelegEngine;
using Sagede.OfficeLine.Wawi.Tools;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Desk.AutomatischerRechnungslauf.SageConnector._90
{
    public class SageConnector : ISageConnector
    {
        #region Properties
        /// <summary>
        /// Set by Login and reset to null by Logout. Every Mandant-based member and TransformBeleg
        /// depend on it.
        /// </summary>
        private Mandant _mandant { get; set; }
        /// <summary>
        /// Kept so that Logout can close and dispose the session after the Mandant is released.
        /// </summary>
        private Session _session { get; set; }

        /// <summary>
        /// A fixed string that does not depend on the session.
        /// </summary>
        public string SageVersion => "9.0.6.2";
        /// <summary>
        /// Reads _mandant without a null check, so it throws before a successful Login; MandantId
        /// below returns 0 in that case instead.
        /// </summary>
        public string Benutzername => _mandant.Benutzer.Name;
        public short MandantId => _mandant?.Id ?? 0;
        public string DatasetName => _mandant.DatasetName;

        public SqlConnection GetSqlConnection()
        {
            // Throws when there has been no Login, after Logout, or when the main device is not
            // connected.
            if (_mandant == null || !_mandant.MainDevice.IsConnected)
            {
                throw new Exception("Das Mandanten-Objekt steht nicht zur Verfügung!");
            }

            // The "as" cast gives null, not an exception, if the cloned connection is not a
            // SqlConnection.
            return _mandant.MainDevice.ConnectionAdoNet.CloneRealConnection() as SqlConnection;
        }
        #endregion

        #region Login/Logout
        public bool Login(string database, short mandantId, string user, string password, out string error, bool useThirdParty = true)
        {
            try
            {
                error = null;
                // useThirdParty selects the AddOn application token; false selects Abf, the same
                // token GetLoginDatabases uses.
                this._session = ApplicationEngine.CreateSession(
                    database, 
                    useThirdParty 
                        ? ApplicationToken.AddOn 
                        : ApplicationToken.Abf, 
                    null, 
                    new Sagede.Core.Tools.NamePasswordCredential(user, password));
                this._mandant = this._session.CreateMandant(mandantId);
                // Login counts as successful only when a Mandant was created and its Id equals the
                // requested one. If CreateMandant throws, _session stays set, and only Logout
                // releases it.
                return this._mandant?.Id == mandantId;
            }
            catch (Exception e)
            {
                // Exceptions are not rethrown; the caller gets their message through error.
                error = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Releases the Mandant before closing the session. Because both fields are set to null,
        /// calling this again or before Login does nothing but GC.Collect.
        /// </summary>
        public void Logout()
        {
            if (this._mandant != null)
            {
                this._mandant.Dispose();
                this._mandant = null;
            }

            if (this._session != null)
            {
                this._session.Close();
                this._session.Dispose();
                this._session = null;
            }

            GC.Collect();
        }
        public List<SageLoginDatabase> GetLoginDatabases()
        {
            try
            {
                var settingsContext = new Sagede.OfficeLine.Data.Configuration.PublicDataSourcesSettingsManager();
                // Always loads with the Abf token, whatever Login used.
                settingsContext.Load(ApplicationToken.Abf);
                return settingsContext.Select(x => new SageLoginDatabase
                {
                    DatabaseName = x.DatabaseName,
                    Description = x.Description,
                    Mandantors = x.Mandators
                }).ToList();
            }
            catch (Exception e)
            {
                // Unlike Login, this method rethrows, keeping the original exception as the inner
                // exception.
                throw new Exception("Failed to load Sage-LoginDatabases", e);
            }
        }
        #endregion

        #region TransformAndSaveBeleg
        /// <summary>
        /// Returns true and sets newBelId to the saved document's handle only when Transform,
        /// Calculate, Validate and Save all succeed. Otherwise error holds the engine's error
        /// descriptions, or stays null if the engine reported none.
        /// </summary>
        public bool TransformBeleg(int belId, string belegkennzeichen, DateTime belegdatum, out string error, out int newBelId)
        {
            error = null;
            newBelId = 0;
            try
            {
                // The source document is loaded separately because its payment terms, scale
                // discounts and surcharges are copied onto the new document later.
                var belegOld = new Beleg(_mandant, Erfassungsart.Lieferschein);
                belegOld.Load(belId);

                var beleg = new Beleg(_mandant, Erfassungsart.Lieferschein);
                var transformSucc = beleg.Transform(
                    belId,
                    belegkennzeichen,
                    belegdatum,
                    Convert.ToInt16(_mandant.PeriodenManager.Perioden.Date2Periode(belegdatum.Date).Jahr),
                    false,
                    true);

                if (!transformSucc)
                    return false;

                beleg.Periode = _mandant.PeriodenManager.Perioden.Date2Periode(belegdatum.Date).Value;

                beleg.AddBelegPositionenReferenz(belId, true);
                // Only the first payment-term entry of the source is carried over; see
                // CopyZahlungskondition.
                CopyZahlungskondition(_mandant, ref beleg, ref belegOld);
                // Staffelrabatte
                if (belegOld.Staffelrabatte.Any())
                {
                    foreach (var rabatt in belegOld.Staffelrabatte)
                    {
                        // Each scale discount is rebuilt field by field on the new document
                        // instead of reusing the source object.
                        var newRabatt = new BelegStaffelrabatt(beleg)
                        {
                            Handle = rabatt.Handle,
                            Rabattart = rabatt.Rabattart,
                            Rabattbasis = rabatt.Rabattbasis,
                            RabattProzent = rabatt.RabattProzent,
                            Rabattwert = rabatt.Rabattwert,
                            Sortierung = rabatt.Sortierung,
                            StaffelWert = rabatt.StaffelWert
                        };
                        beleg.Staffelrabatte.Add(newRabatt);
                    }
                }

                //Zuschläge
                beleg.ReadObligatorischeZuschlaege();
                // The mandatory surcharges are read first, so a source surcharge whose
                // Zuschlagsart is already present only overwrites that amount. For example, if the
                // source has types A and B and only A is mandatory, A's amount is replaced and B
                // is added as a new entry.
                if (belegOld.Zuschlaege.Any())
                {
                    foreach (var zuschlag in belegOld.Zuschlaege)
                    {
                        if (beleg.Zuschlaege.Any(z => z.Zuschlagsart == zuschlag.Zuschlagsart))
                        {
                            beleg.Zuschlaege.First(z => z.Zuschlagsart == zuschlag.Zuschlagsart).Zuschlagsbetrag = zuschlag.Zuschlagsbetrag;
                        }
                        else
                        {
                            var newZuschlag = new BelegZuschlag(beleg);
                            // Copies every public property that is both readable and writable from
                            // the source surcharge, so the clone takes on all of its settable
                            // values.
                            foreach (var prop in newZuschlag.GetType().GetProperties())
                            {
                                if (prop.CanRead && prop.CanWrite)
                                {
                                    prop.SetValue(newZuschlag, prop.GetValue(zuschlag));
                                }
                            }
                            beleg.Zuschlaege.Add(newZuschlag);
                        }
                    }
                }

                beleg.ReadStandardTexte(true); // <- Standardtexte
                beleg.RefreshSepaMandat(true, false);
                foreach (var pos in beleg.Positionen)
                {
                }
                // Each stage's error message joins all Errors descriptions with no separator and
                // names the failing stage, the source BelId and the VorgangsHandle.
                var calcSucc = beleg.Calculate(true);
                if (!calcSucc)
                {
                    if (beleg.Errors.Count > 0)
                    {
                        var errors = new StringBuilder();
                        beleg.Errors.ToList().ForEach(e =>
                        {
                            errors.Append(e.Description);
                        });
                        error = $"Fehler beim Speichern des Lieferscheins (Kalkulation) (BelId: {belId}, " +
                            $"VorID: {beleg.VorgangsHandle}): {errors.ToString()}";
                    }
                    return false;
                }

                var valSucc = beleg.Validate();
                if (!valSucc)
                {
                    if (beleg.Errors.Count > 0)
                    {
                        var errors = new StringBuilder();
                        beleg.Errors.ToList().ForEach(e =>
                        {
                            errors.Append(e.Description);
                        });
                        error = $"Fehler beim Speichern des Lieferscheins (Validierung) (BelId: {belId}, " +
                            $"VorID: {beleg.VorgangsHandle}): {errors.ToString()}";
                    }
                    return false;
                }

                // Save runs only after Calculate and Validate have both succeeded.
                var res = beleg.Save(true);
                if (res)
                {
                    newBelId = beleg.Handle;
                    return true;
                }
                else
                {
                    if (beleg.Errors.Count > 0)
                    {
                        var errors = new StringBuilder();
                        beleg.Errors.ToList().ForEach(e =>
                        {
                            errors.Append(e.Description);
                        });
                        error = $"Fehler beim Speichern des Lieferscheins (BelId: {belId}, " +
                            $"VorID: {beleg.VorgangsHandle}): {errors.ToString()}";
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                // An exception at any stage resets newBelId, so callers never receive a partial
                // handle.
                newBelId = 0;
                error = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Does nothing when the source has no payment-term entries; otherwise it replaces all
        /// entries on the new document with one entry built from the source's first.
        /// </summary>
        private void CopyZahlungskondition(Mandant mandant, ref Beleg beleg, ref Beleg belegOld)
        {
            if (belegOld.ZKDs != null && belegOld.ZKDs.Count > 0)
            {
                if (beleg.ZKDs == null)
                {
                    beleg.ZKDs = new BelegZkdCollection();
                }
                beleg.ZKDs.Clear();

                var zkd1 = belegOld.ZKDs[0];
                // An empty Zkd key means the source's terms were entered by hand. The individual
                // values are then copied into a fresh BelegZkd whose Zkd stays null.
                if (string.IsNullOrEmpty(zkd1.Zkd))
                {
                    //  Wenn die Zahlungskondition nicht aus dem Debitorenkonto stammt, werden die einzelnen
                    //  Konditionswerte des Ursprungsbelegs übernommen.

                    var zkd = new BelegZkd();

                    zkd.Inkassoart = zkd1.Inkassoart;
                    zkd.Nettobedingung = zkd1.Nettobedingung;
                    zkd.Skontobedingung1 = zkd1.Skontobedingung1;
                    zkd.Skontobedingung2 = zkd1.Skontobedingung2;
                    zkd.SkontoProzent1 = zkd1.SkontoProzent1;
                    zkd.SkontoProzent2 = zkd1.SkontoProzent2;
                    zkd.Faelligkeit = zkd1.Faelligkeit;

                    zkd.Zkd = null;
                    beleg.ZKDs.Add(zkd);
                }
                else
                {
                    // When a payment-term key is set, the source's entry object itself is added to
                    // the new document's collection.
                    beleg.ZKDs.Add(zkd1);
                }
            }
        }
        #endregion
    }
}

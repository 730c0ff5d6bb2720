/*
 * Loads, books and deletes the pending rows of import sessions in BRAVOVELBuchungsautomat for one
 * Mandant. Init must run first, because every method reads the static _mandant for the Mandant
 * filter, the Tan source and the connection; BasicTools calls it on construction. A row counts as
 * pending while its Tan is NULL. Loading returns only those rows, booking gives each one a Tan,
 * and deleting removes only pending rows, then removes the session row too once no booked row
 * remains. Each call opens its own connection and disposes it at the end.
 */
using Desk.Essentials;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.Data;

namespace Desk.Buchungsimport.ClearingBasic
{
    /// <summary>
    /// Buchungen der Import-Sitzungen (BRAVOVELBuchungsautomat): laden, verbuchen, löschen.
    /// Eine Buchung ohne Tan ist noch nicht verbucht.
    /// </summary>
    public static class ClearingBuchungsautomat
    {
        private const string TANKEY = "BRAVOVELBuchungsautomat";

        /// <summary>
        /// Shared by every caller in the process; a later Init replaces it for all subsequent
        /// calls.
        /// </summary>
        private static Mandant _mandant;

        public static void Init(Mandant mandant)
        {
            _mandant = mandant;
        }

        #region Laden

        /// <summary>
        /// Die noch nicht verbuchten Buchungen einer Sitzung.
        /// </summary>
        public static List<BuchungsTransferObject> LoadeBuchungenBySitzungsID(int sitzungsID)
        {
            using (IDbConnection connection = CreateConnection())
            {
                // The aliases rename columns to the property names of BuchungsTransferObject so
                // that GetList can fill them, and rows come back in ID order.
                return connection.GetList<BuchungsTransferObject>(@"
        SELECT ID, Sitzung, Periode, KtoSoll AS KontoSoll, KtoSollTyp AS KontoSollTyp, KtoHaben AS KontoHaben, KtoHabenTyp AS KontoHabenTyp,
               Belegdatum, Belegnummer, Buchungstext, Buchungsmemo, Buchungsbetrag AS Betrag, Eigenwaehrungsbetrag AS BetragEW, Adresse,
               ISNULL(OPZahlungskond, '') + ' / ' + ISNULL(OPInkassoart, '') AS OPZahlungskonditionInkassoart, OPBetrag, [Error] AS error
        FROM BRAVOVELBuchungsautomat WHERE Mandant = @Mandant AND Sitzung = @Sitzung AND Tan IS NULL ORDER BY ID",
                    new Dictionary<string, object> { { "@Mandant", _mandant.Id }, { "@Sitzung", sitzungsID } });
            }
        }

        #endregion

        #region Buchen

        /// <summary>
        /// Verbucht die Buchungen: jede erhält eine Tan aus dem Nummernkreis des Mandanten; ein
        /// Fehler wird an der Buchung (ErrorCode/Error) vermerkt. True, wenn alle verbucht sind.
        /// </summary>
        public static bool BucheBuchungen(List<BuchungsTransferObject> buchungen)
        {
            bool ok = true;
            using (IDbConnection connection = CreateConnection())
            {
                foreach (var buchung in buchungen)
                {
                    try
                    {
                        // The Tan is drawn before the UPDATE; a row that already has a Tan matches
                        // no row and keeps its old one.
                        int tan = _mandant.GetTan(TANKEY);
                        connection.ExecuteSQL("UPDATE BRAVOVELBuchungsautomat SET Tan = @Tan, ErrorCode = NULL, [Error] = NULL WHERE Mandant = @Mandant AND ID = @ID AND Tan IS NULL",
                            new Dictionary<string, object> { { "@Tan", tan }, { "@Mandant", _mandant.Id }, { "@ID", buchung.ID } });
                    }
                    catch (Exception ex)
                    {
                        // One failing row does not stop the loop: the remaining rows are still
                        // booked, and the result is false.
                        ok = false;
                        buchung.error = ex.Message;
                        // This UPDATE runs outside the try, so if it throws, the loop ends and the
                        // exception leaves the method.
                        connection.ExecuteSQL("UPDATE BRAVOVELBuchungsautomat SET ErrorCode = 1, [Error] = @Error WHERE Mandant = @Mandant AND ID = @ID",
                            new Dictionary<string, object> { { "@Error", ex.Message }, { "@Mandant", _mandant.Id }, { "@ID", buchung.ID } });
                    }
                }
            }
            return ok;
        }

        #endregion

        #region Löschen

        /// <summary>
        /// Löscht die noch nicht verbuchten Buchungen der Sitzung und, wenn keine verbuchte
        /// übrig bleibt, die Sitzung selbst.
        /// </summary>
        public static void LoescheSitzungBySitzungsID(int sitzungsID)
        {
            var param = new Dictionary<string, object> { { "@Mandant", _mandant.Id }, { "@Sitzung", sitzungsID } };
            using (IDbConnection connection = CreateConnection())
            {
                // Both statements run in one batch, and the IF checks for rows left after the
                // delete. For example, a session with two booked and three pending rows loses the
                // three and keeps its session row.
                connection.ExecuteSQL(@"DELETE FROM BRAVOVELBuchungsautomat WHERE Mandant = @Mandant AND Sitzung = @Sitzung AND Tan IS NULL
        IF NOT EXISTS (SELECT ID FROM BRAVOVELBuchungsautomat WHERE Mandant = @Mandant AND Sitzung = @Sitzung)
            DELETE FROM BRAVOVELClearingSitzungen WHERE Mandant = @Mandant AND Sitzung = @Sitzung", param);
            }
        }

        #endregion

        private static IDbConnection CreateConnection()
        {
            // The as-cast yields null when the clone is not an IDbConnection.
            return _mandant.MainDevice.ConnectionAdoNet.CloneRealConnection() as IDbConnection;
        }
    }
}

/*
 * Lists the current Mandant's import sessions for one service provider that still have bookings
 * without a Tan, yielding ImportSitzung objects; Mandant and DBConnection are the Manager statics
 * set by LogIn.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Sagede.OfficeLine.Shared;
using Desk.Buchungsimport.IPlugIn;
using System.IO;
using System.Data.SqlClient;
using Desk.Buchungsimport.OL.Data.Models;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Data.Entities.Main;
using System.Collections;

namespace Desk.Buchungsimport.OL.Data
{
    public class DBHandler : Manager
    {
        // ------------------------ Sitzung ------------------------
        public static IEnumerable<ImportSitzung> LoadImportSitzungen(string dienstleister)
        {
            using (SqlCommand cmd = DBConnection.CreateCommand())
            {
                // DISTINCT keeps one row per session when several of its bookings lack a Tan.
                cmd.CommandText = string.Format(@"
        SELECT DISTINCT CS.Sitzung, CS.Datei, CS.ImportDate FROM BRAVOVELBuchungsautomat BA 
        INNER JOIN BRAVOVELClearingSitzungen CS
        ON BA.Sitzung = CS.Sitzung AND BA.Mandant = CS.Mandant
        WHERE BA.[Tan] IS NULL AND BA.Mandant = {0} AND CS.Dienstleister = @dienstleister", Mandant.Id);
                // A null provider is sent as DBNull, and "= NULL" matches no row in SQL, so
                // nothing is returned.
                cmd.Parameters.AddWithValue("@dienstleister", (object)dienstleister ?? DBNull.Value);

                // Rows are read lazily while the caller iterates; Datei keeps just the file name,
                // e.g. "C:\in\mai.csv" becomes "mai".
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        yield return new ImportSitzung()
                        {
                            SitzungsID = reader.GetInt32(0),
                            Datei = Path.GetFileNameWithoutExtension(reader.GetString(1)),
                            ImportDate = reader.GetValue(2).ToDateTime()
                        };
            }
        }
    }
}

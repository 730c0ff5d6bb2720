/*
 * Reads every article number of the current Mandant from KHKArtikel and lazily yields the full
 * article entity for each, fetched one by one through the Mandant's entity layer.
 */
using Sagede.OfficeLine.Data.Entities.Main;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace Desk.Buchungsimport.OL.Data
{
    public class OfficeLineEntities
    {
        // ------------------------ Main ------------------------
        public static IEnumerable<ArtikelItem> LoadArtikeList()
        {
            using (SqlCommand cmd = Manager.DBConnection.CreateCommand())
            {
                cmd.CommandText = $"SELECT Artikelnummer FROM KHKArtikel WHERE Mandant = {Manager.Mandant.Id}";

                // Needs Manager.LogIn first; the reader stays open while each GetItem call runs.
                using (SqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        yield return Manager.Mandant.MainDevice.Entities.Artikel.GetItem(reader.GetString(0), Manager.Mandant.Id);
            }

        }
    }
}

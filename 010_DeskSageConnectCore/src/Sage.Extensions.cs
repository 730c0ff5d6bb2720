using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Xml.Serialization;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Engine;

namespace Desk.SageConnect.Core
{
    /// <summary>   
    /// Extension für Tablle KHKTan.
    /// </summary>
    public static class SageMandantExtensions
    {
        /// <summary>
        ///  Setzt wenn höher den Tan eines Zeitstempels/Sage-Felds für ein Mandanten.
        /// </summary>
        /// <param name="key">key Zeitstempelfeld</param>
        /// <param name="tan"> Zeitstempelwert</param>
        public static void SetTan(this Mandant mandant, string key, int tan)
        {
            string sql = "";
            Dictionary<string, object> par = new Dictionary<string, object>();
            par.Add("@Tan", tan);
            par.Add("@Mandant", mandant.Id);
            par.Add("@Tabelle", key);

            // The [Tan] < @Tan condition only raises the stored value, never lowers it. Without a
            // KHKTan row for this table and Mandant, nothing is written.
            sql = "UPDATE [KHKTan] SET [Tan] = @Tan WHERE Tabelle = @Tabelle AND [Mandant] = @Mandant AND [Tan] < @Tan";

            // Runs on a cloned connection that is disposed after the statement; int.MaxValue is
            // passed as the timeout.
            using (System.Data.Common.DbConnection conn = mandant.MainDevice.ConnectionAdoNet.CloneRealConnection())
            {
                conn.ExecuteSQL(sql, par, int.MaxValue);
            }
        }
    }
}

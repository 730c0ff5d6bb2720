/*
 * Maps dates onto the Mandant's accounting periods from the PeriodenManager and encodes each
 * period as Jahr * 1000 + PeriodeImJahr. GetRealPeriodeFromDate also reads the lock flag from
 * KHKMandantenPerioden.
 */
using Desk.Essentials.Models;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Sagede.OfficeLine.Engine;
using System;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    public class PeriodenProvider : FrameworkProvider
    {
        public PeriodenProvider(IFramework framework, ILogProvider log): base(framework, log)
        {
        }

        public int GetCurrentPeriode()
        {
            return GetPeriodeFromDate(DateTime.Now.Date);
        }


        public int GetPeriodeFromDate(DateTime date)
        {
            // Picks the latest period that starts on or before the date, and First throws if none
            // qualifies. For example, Jahr 7 with PeriodeImJahr 12 gives 7012.
            var periode = Framework.Mandant.PeriodenManager.Perioden
                .Where(k => k.Beginn <= date.Date)
                .OrderByDescending(l => l.Beginn)
                .First();

            return periode.Jahr * 1000 + periode.PeriodeImJahr;
        }

        /// <summary>
        /// Erstellt den Periodencode aus DatumVon/DatumBis - Nicht aus den Sagesperren
        /// </summary>
        public bool GetRealPeriodeFromDate(DateTime date, out short jahr, out int periode, out int periodegesamt, out bool gesperrt)
        {
            // These defaults, including gesperrt = true, are what callers receive whenever the
            // method returns false.
            jahr = 0;
            periode = 0;
            periodegesamt = 0;
            gesperrt = true;

            var tmp =
                (from d in Framework.Mandant.PeriodenManager.Perioden
                 where d.Beginn <= date.Date
                 orderby d.Beginn descending
                 select d).First();

            SqlQuery query = new SqlQuery();

            query.Append(@"
SELECT [Gesperrt]
FROM [KHKMandantenPerioden] 
WHERE [Mandant] = @Mandant 
AND [Beginn] IS NOT NULL 
AND [Ende] IS NOT NULL 
AND CONVERT(date, @Date) BETWEEN CONVERT(date, [Beginn]) AND CONVERT(date, [Ende])");

            query.Append("@Mandant", Framework.MandantId);
            query.Append("@Date", date.Date);

            // Null means that no period row with both bounds set contains the date, or that its
            // Gesperrt is NULL. In that case the period found above is discarded.
            short? dbx = Framework.ExecuteScalar<short?>(query);

            if (!dbx.HasValue)
            {
                return false;
            }

            gesperrt = dbx.Value != 0;
            jahr = tmp.Jahr;
            periode = tmp.PeriodeImJahr;
            periodegesamt = tmp.Jahr * 1000 + tmp.PeriodeImJahr;

            return true;
        }
    }
}

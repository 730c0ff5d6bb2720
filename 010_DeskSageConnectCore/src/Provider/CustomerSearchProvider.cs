/*
 * Searches the current client's customer accounts by free text and returns the matching address
 * rows sorted by customer number. SearchCustomer turns the search words into a WHERE clause
 * through PrepareSearchClause, runs the query through the framework's GetList and sorts the rows.
 * SearchSingleCustomer wraps it and keeps only the first row. Both return null for blank input or
 * a null query result.
 */
using Desk.Essentials.Models;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    public class CustomerSearchProvider : FrameworkProvider
    {
        public static CustomerSearchProvider Create(IFramework framework, ILogProvider log)
        {
            return new CustomerSearchProvider(framework, log);
        }

        /// <summary>
        /// Same as the two-argument factory, but logs through LogProvider.DefaultLogger.
        /// </summary>
        public static CustomerSearchProvider Create(IFramework framework)
        {
            return new CustomerSearchProvider(framework, LogProvider.DefaultLogger);
        }

        public CustomerSearchProvider(IFramework framework, SageConnect.Core.Contracts.ILogProvider log)
            : base(framework, log)
        {
        }

        public CustomerSearchProvider(IFramework framework)
            : base(framework)
        {
        }

        /// <summary>
        /// Because SearchCustomer sorts by Kundennummer, this returns the row with the lowest
        /// customer number. It returns null when there is no search text, when the query yields
        /// null, or when no row matches (FirstOrDefault on an empty list).
        /// </summary>
        public CustomerData SearchSingleCustomer(string searchfor, string filter)
        {
            var data = SearchCustomer(searchfor, filter);

            if (data == null)
            {
                return null;
            }
            else
            {
                return data.FirstOrDefault();
            }
        }

        public List<CustomerData> SearchCustomer(string searchfor, string filter)
        {
            if (string.IsNullOrWhiteSpace(searchfor))
            {
                return null;
            }

            // A user "*" becomes the SQL LIKE wildcard "%", so "Mül*er" searches for '%Mül%er%'
            // once PrepareSearchClause wraps it.
            searchfor = searchfor.Replace("*", "%");

            // The four address columns are switched as a group: the postal street, country,
            // postcode and city are used only when postal street, country and city are all
            // non-empty; otherwise all four come from the delivery address. The conditions on [K]
            // in the WHERE clause drop addresses that have no matching account row, even though
            // the join is a LEFT JOIN.
            string sql = $@"SELECT 
                    [A].[Adresse], [A].[Mandant], 
                    [K].[Kto] AS Kundennummer, [K].[Matchcode],
                    [A].[Anrede],[A].[Name1],[A].[Name2],
                    CASE WHEN (ISNULL([A].[PostStrasse],'') <> '' AND ISNULL([A].[PostLand], '') <> '' AND ISNULL([A].[PostOrt], '') <> '') THEN [A].[PostStrasse] ELSE [A].[LieferStrasse] END AS Strasse,
                    CASE WHEN (ISNULL([A].[PostStrasse],'') <> '' AND ISNULL([A].[PostLand], '') <> '' AND ISNULL([A].[PostOrt], '') <> '') THEN [A].[PostLand] ELSE [A].[LieferLand] END AS Land,
                    CASE WHEN (ISNULL([A].[PostStrasse],'') <> '' AND ISNULL([A].[PostLand], '') <> '' AND ISNULL([A].[PostOrt], '') <> '') THEN [A].[PostPLZ] ELSE [A].[LieferPLZ] END AS PLZ,
                    CASE WHEN (ISNULL([A].[PostStrasse],'') <> '' AND ISNULL([A].[PostLand], '') <> '' AND ISNULL([A].[PostOrt], '') <> '') THEN [A].[PostOrt] ELSE [A].[LieferOrt] END AS Ort,
                    NULL AS Empty
                    FROM [KHKAdressen] AS [A] WITH (NOLOCK) 
                    LEFT JOIN [KHKKontokorrent] AS [K]  WITH (NOLOCK) ON [A].[Adresse] = [K].[Adresse] AND [A].[Mandant] = [K].[Mandant]
                    WHERE [A].[Mandant] = {ClientId} AND ({PrepareSearchClause(searchfor)})
                    AND [A].[Aktiv] = -1 
                    AND [K].[Aktiv] = -1 
                    AND [K].[KtoArt] = 'D' 
                    AND [K].[KtoTyp] = 0";


            var result = this.Framework.GetList<CustomerData>(sql);

            if (result == null)
            {
                return null;
            }

            // The sort runs in memory on the returned rows, not in SQL.
            var result_final = result.OrderBy(p => p.Kundennummer);


            if (result_final == null)
            {
                return null;
            }

            return result_final.ToList();
        }

        /// <summary>
        /// Splits on single spaces and drops empty pieces, so repeated spaces add no terms. Each
        /// word has single quotes doubled and must occur in at least one of nine name, matchcode,
        /// account, city or street columns, and the words are joined with AND. For example, "Meier
        /// Berlin" gives two OR groups, so a row must contain "Meier" in some column and "Berlin"
        /// in some column, not necessarily the same one.
        /// </summary>
        private string PrepareSearchClause(string input)
        {
            var elements = input.Split(' ').ToList().Where(i => !string.IsNullOrWhiteSpace(i)).Select(p => p.Replace("'", "''")).Select(p =>
                $@"([A].[Matchcode] LIKE '%{p}%'
                                   OR [K].[Matchcode] LIKE '%{p}%'
                                   OR [K].[Kto] LIKE '%{p}%'
                                   OR [A].[Name1] LIKE '%{p}%'
                                   OR [A].[Name2] LIKE '%{p}%'
                                   OR [A].[LieferOrt] LIKE '%{p}%'
                                   OR [A].[PostOrt] LIKE '%{p}%'
                                   OR [A].[LieferStrasse] LIKE '%{p}%'
                                   OR [A].[PostStrasse] LIKE '%{p}%')");

            return string.Join(" AND " + Environment.NewLine, elements);
        }
    }
}

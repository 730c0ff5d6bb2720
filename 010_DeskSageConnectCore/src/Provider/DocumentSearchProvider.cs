/*
 * Searches the current client's sales and purchase document headers by free-text terms and returns
 * them as DocumentAccountData rows, highest DocumentId first. All public overloads lead to
 * SearchDocuments. It builds one SELECT for each document table, limited to ClientId and to the
 * clause from PrepareSearchClause, and may append a caller-supplied SQL filter. It then chooses
 * one or both queries by EntryType and runs them through Framework.UIConnection.GetList.
 * SearchSingleDocument returns the first row of that sorted list.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using Sagede.OfficeLine.Data;

namespace Desk.SageConnect.Core.Provider
{
    public class DocumentSearchProvider : FrameworkProvider
    {
        public static DocumentSearchProvider Create(IFramework framework, ILogProvider log)
        {
            return new DocumentSearchProvider(framework, log);
        }

        public static DocumentSearchProvider Create(IFramework framework)
        {
            return new DocumentSearchProvider(framework, LogProvider.DefaultLogger);
        }

        public DocumentSearchProvider(IFramework framework, ILogProvider log) : base(framework, log) { }
        public DocumentSearchProvider(IFramework framework) : base(framework) { }

        public DocumentAccountData SearchSingleDocument(string searchfor, EntryType type)
        {
            return SearchSingleDocument(searchfor, String.Empty, type);
        }

        public DocumentAccountData SearchSingleDocument(string searchfor, string filter, EntryType type)
        {
            var result = SearchDocuments(searchfor, filter, type);
            // A null here means blank search text or a null query result. FirstOrDefault also
            // yields null when no document matched.
            if (result == null) return null;
            return result.FirstOrDefault();
        }

        public List<DocumentAccountData> SearchDocuments(string searchfor, EntryType type)
        {
            return SearchDocuments(searchfor, String.Empty, type);
        }

        public List<DocumentAccountData> SearchDocuments(string searchfor, string filter, EntryType type) //Suche über alle Belege hinweg (Verkauf und Einkauf)
        {
            // Blank input returns null rather than an empty list, so callers must check for null.
            if (string.IsNullOrWhiteSpace(searchfor)) return null;

            //Wildcards bereinigen
            searchfor = searchfor.Replace("*", "%");

            // The constants 4000 and 4100 in the EntryType column show which table a row came from
            // once both queries are unioned.
            var queryVK = $@"SELECT 4000 as EntryType, A0AdressNr as AddressId, A0Empfaenger as AccountNumber, A0Matchcode as Matchcode,
                            BelID as DocumentId, Mandant as ClientId, 
                            Belegjahr as DocumentYear, Belegnummer as DocumentNumber, Belegdatum as DocumentDate, 
                            Belegkennzeichen as DocumentType, Belegart as DocumentTypeName
                            FROM KHKVKBelege
                            WHERE Mandant = {ClientId} AND ({PrepareSearchClause(searchfor)})";
            // The filter is inserted verbatim as SQL and only when type names this table. In a
            // combined search it is dropped from both queries.
            if (!string.IsNullOrWhiteSpace(filter) && type == EntryType.Verkauf) queryVK += " AND (" + filter + ")";

            // The LEFT JOIN keeps purchase documents that have no matching KHKKontokorrent row,
            // leaving AddressId null for them. Mandant is qualified because both tables have that
            // column.
            var queryEK = $@"SELECT 4100 as EntryType, KHKKontokorrent.Adresse as AddressId, A0Empfaenger as AccountNumber, A0Matchcode as Matchcode, 
                            BelID as DocumentId, KHKEKBelege.Mandant as ClientId, 
                            Belegjahr as DocumentYear, Belegnummer as DocumentNumber, Belegdatum as DocumentDate, 
                            Belegkennzeichen as DocumentType, Belegart as DocumentTypeName
                            FROM KHKEKBelege
                            LEFT JOIN KHKKontokorrent ON KHKEKBelege.A0Empfaenger = KHKKontokorrent.Kto AND KHKEKBelege.Mandant = KHKKontokorrent.Mandant
                            WHERE KHKEKBelege.Mandant = {ClientId} AND ({PrepareSearchClause(searchfor)})";
            if (!string.IsNullOrWhiteSpace(filter) && type == EntryType.Einkauf) queryEK += " AND (" + filter + ")";

            var _unionQuery = string.Empty;

            // Any type other than Einkauf or Verkauf unions both queries. UNION also drops
            // duplicate rows.
            if (type == EntryType.Einkauf) _unionQuery = queryEK;
            else if (type == EntryType.Verkauf) _unionQuery = queryVK;
            else _unionQuery = queryVK + " UNION " + queryEK;

            var result = Framework.UIConnection.GetList<DocumentAccountData>(_unionQuery);
            if (result == null) return null;

            // Sorting happens in memory after the full matching set has been loaded.
            var sorted = result.OrderByDescending(b => b.DocumentId);
            if (sorted == null) return null;

            return sorted.ToList();
        }

        private string PrepareSearchClause(string input) //Erstellt die Suchklausel für die Belegsuche
        {
            // Terms are split on single spaces with empty pieces dropped, and each quote is
            // doubled so the term stays inside its SQL literal. Non-blank input therefore always
            // yields at least one term.
            var _searchBlocks = (input.Split(' ').Where(i => !string.IsNullOrWhiteSpace(i)).Select(i => i.Replace("'", "''"))).ToList();

            // Each term must occur in at least one listed column or combined year-number form. A
            // "*" typed earlier has become "%", so "a*b" matches like '%a%b%'.
            var _queryItems = _searchBlocks.Select(p => @"(BelID like '%" + p + @"%'
                                    OR Belegjahr like '%" + p + @"%'
                                    OR Belegnummer like '%" + p + @"%'
                                    OR LEFT(Belegjahr, 4) + '-' + LEFT(Belegnummer, 10) like '%" + p + @"%'
                                    OR Belegart + ' ' + LEFT(Belegjahr, 4) + '-' + LEFT(Belegnummer, 10) like '%" + p + @"%'
                                    OR Belegkennzeichen like '%" + p + @"%'
                                    OR Belegart like '%" + p + @"%'
                                    OR A0Empfaenger like '%" + p + @"%'
                                    OR A0Matchcode like '%" + p + @"%')");

            // Blocks are joined with AND, so "ab cd" requires "ab" in some column and "cd" in some
            // column, not necessarily the same one.
            var _prepQuery = string.Join(" AND " + Environment.NewLine, _queryItems);
            return _prepQuery;
        }
    }
}

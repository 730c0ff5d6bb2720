/*
 * Reads column names of the document tables and the entries of one KHKGruppen type, caching some
 * results in static fields shared by all instances. The private GetFields lists ordinary columns
 * first and USER_ columns second, each by ordinal position, and skips timestamp columns. The
 * KHKVKBelege and KHKEKBelege lists are cached per process, while the public GetFields(table)
 * queries on every call. GetMengeneinheiten loads KHKGruppen type 40001 once and keeps it.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    public class DatabaseProvider : FrameworkProvider
    {
        private static List<string> _fieldsKHKVKBelege;
        private static List<string> _fieldsKHKEKBelege;
        private static Dictionary<string, string> _mengeneinheiten;

        public static DatabaseProvider Create(IFramework framework, ILogProvider log)
        {
            return new DatabaseProvider(framework, log);
        }

        protected DatabaseProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }

        public List<string> GetFieldsKHKVKBelege()
        {
            return GetFields("KHKVKBelege", ref _fieldsKHKVKBelege);
        }

        public List<string> GetFieldsKHKEKBelege()
        {
            return GetFields("KHKEKBelege", ref _fieldsKHKEKBelege);
        }

        /// <summary>
        /// Passes a fresh empty list, so the cache check in the private overload fails and the
        /// query always runs.
        /// </summary>
        public List<string> GetFields(string table)
        {
            var result = new List<string>();

            GetFields(table, ref result);

            return result;
        }

        /// <summary>
        /// A null or empty list counts as not loaded, so a table with no matching columns is
        /// queried again on the next call.
        /// </summary>
        private List<string> GetFields(string tablename, ref List<string> fields)
        {
            if (fields != null && fields.Any())
            {
                return fields;
            }

            // A null name becomes empty, and single quotes are doubled before the name is placed
            // in the literal.
            var escapedName = (tablename ?? string.Empty).Replace("'", "''");

            // In LIKE, "[_]" matches a literal underscore, so "USER_Note" falls into the second
            // group while "USERNAME" stays in the first. The Sort column puts all non-USER_
            // columns before all USER_ columns.
            fields = Framework.UIConnection.GetSimpleList<string>(
                @"

SELECT [COLUMN_NAME], 1 AS Sort, [ORDINAL_POSITION]  
FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + escapedName + @"' AND [COLUMN_NAME] NOT LIKE 'USER[_]%' AND [DATA_TYPE] NOT IN ('timestamp')

UNION SELECT [COLUMN_NAME], 2 AS Sort, [ORDINAL_POSITION] 
FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = '" + escapedName + @"' AND [COLUMN_NAME] LIKE 'USER[_]%' AND [DATA_TYPE] NOT IN ('timestamp')

ORDER BY Sort, [ORDINAL_POSITION]");

            return fields;
        }

        /// <summary>
        /// Cached after the first call even if the dictionary is empty. Because the field is
        /// static, the entries loaded for the client active at that first call are returned on
        /// later calls too.
        /// </summary>
        public Dictionary<string, string> GetMengeneinheiten()
        {
            if (_mengeneinheiten == null)
            {
                _mengeneinheiten = GetKHKGruppe(40001);
            }

            return _mengeneinheiten;
        }

        private Dictionary<string, string> GetKHKGruppe(int typ)
        {
            return this.GetKHKGruppe(typ, ClientId);
        }

        /// <summary>
        /// Maps each Gruppe to its Bezeichnung for the given type and client.
        /// </summary>
        private Dictionary<string, string> GetKHKGruppe(int typ, short mandantId)
        {
            return this.Framework.UIConnection.GetDictionary<string, string>(
                $@"SELECT [Gruppe], [Bezeichnung] FROM [KHKGruppen] WHERE [Typ] = {typ} AND [Mandant] = {mandantId}");
        }
    }
}

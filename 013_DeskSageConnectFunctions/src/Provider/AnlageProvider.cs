/*
 * Reads single database rows through the framework as column-to-value dictionaries and compares
 * such dictionaries field by field. LoadTemplate and Exists both build a SELECT TOP 1 from a
 * dictionary of column/value pairs: each key serves as a bracketed column name and as the name of
 * the bound parameter. Apart from the Framework and Log inherited from the base class, the helpers
 * share no state, and they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Desk.Essentials.Models;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;

namespace Desk.SageConnect.Functions.Provider
{
    public abstract class AnlageProvider : FrameworkProvider
    {
        public AnlageProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
        }

        /// <summary>
        /// Returns "" when the key is absent, the value is null, or its text is empty or
        /// whitespace-only. A DBNull value from a loaded row also gives "", since DBNull's ToString
        /// is empty.
        /// </summary>
        protected string GetFieldObjectAsString(Dictionary<string, object> fields, string name)
        {
            if (!fields.ContainsKey(name) || fields[name] == null || string.IsNullOrWhiteSpace(fields[name].ToString()))
            {
                return "";
            }
            else
            {
                return fields[name].ToString();
            }
        }

        protected Dictionary<string, object> LoadTemplate(string table, Dictionary<string, object> parameter)
        {
            return LoadTemplate(table, parameter, null);
        }

        protected Dictionary<string, object> LoadTemplate(string table, Dictionary<string, object> parameter, List<string> exclude)
        {
            if (string.IsNullOrWhiteSpace(table))
            {
                throw new ArgumentException("'table' not filled");
            }

            if (parameter == null || parameter.Count == 0)
            {
                throw new ArgumentException("'parameter not filled");
            }

            Log.Debug($"Lade Template aus Tabelle {table} für {string.Join(" und ", parameter.Select(x => $"[{x.Key}] = {x.Value}"))}");

            SqlQuery query = new SqlQuery();
            query.Append($"SELECT TOP 1 * FROM [{table.Replace("]", "]]")}] WHERE ");
            query.Append(string.Join(" AND ", parameter.Select(x => $"[{x.Key.Replace("]", "]]")}] = @{x.Key}")));

            foreach (KeyValuePair<string, object> item in parameter)
            {
                query.Append($"@{item.Key}", item.Value);
            }


            using (DataTable pData = this.Framework.GetQueryData(query))
            {
                // With TOP 1 the only other outcomes are no row or no table, and both fall through
                // to the exception.
                if (pData != null && pData.Rows.Count == 1)
                {
                    DataRow pRow = pData.AsEnumerable().First();

                    if (exclude != null && exclude.Any())
                    {
                        Log.Debug($"Überspringe Felder: {string.Join(", ", exclude)}");
                        // Excluded names are compared by exact, case-sensitive string equality.
                        // Values stay as the DataRow returns them, so SQL NULL arrives as DBNull,
                        // not null.
                        return pData.Columns.OfType<DataColumn>().Where(c => !exclude.Contains(c.ColumnName)).ToDictionary(k => k.ColumnName, v => pRow[v]);
                    }

                    return pData.Columns.OfType<DataColumn>().ToDictionary(k => k.ColumnName, v => pRow[v]);
                }

                throw new Exception("Template konnte nicht geladen werden.");
            }
        }

        /// <summary>
        /// Selects a constant marker rather than row data, so the result is true only when that
        /// marker comes back. Any other scalar, including null, counts as not found and is logged
        /// as a warning.
        /// </summary>
        protected bool Exists(string table, Dictionary<string, object> parameter)
        {
            Log.Debug($"Prüfe Datensatz aus Tabelle {table} für {string.Join(" und ", parameter.Select(x => $"[{x.Key}] = {x.Value}"))}");

            SqlQuery query = new SqlQuery();
            query.Append($"SELECT TOP 1 'Datensatz' AS Entry FROM [{table?.Replace("]", "]]")}] WHERE ");
            query.Append(string.Join(" AND ", parameter.Select(x => $"[{x.Key.Replace("]", "]]")}] = @{x.Key}")));

            foreach (KeyValuePair<string, object> item in parameter)
            {
                query.Append($"@{item.Key}", item.Value);
            }

            string pResult = Framework.ExecuteScalar<string>(query);

            if (pResult?.ToString() == "Datensatz")
            {
                Log.Debug("Datensatz gefunden");
                return true;
            }

            Log.Warning($"Datensatz nicht gefunden.");
            return false;
        }

        /// <summary>
        /// Returns true only when the key exists in both dictionaries and the values differ. Keys
        /// are matched case-insensitively by lowering both sides.
        /// </summary>
        protected bool HasValueChanged(string key, Dictionary<string, object> destination, Dictionary<string, object> source)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("Key nicht gefüllt");
            }

            if (destination == null)
            {
                throw new ArgumentNullException("Ziel nicht gefüllt");
            }

            if (source == null)
            {
                throw new ArgumentNullException("Quelle nicht gefüllt");
            }

            if (!destination.Any(a => a.Key.ToLower() == key.ToLower()))
            {
                return false;
            }

            if (!source.Any(a => a.Key.ToLower() == key.ToLower()))
            {
                return false;
            }

            // If a dictionary holds keys differing only in case, such as "Name" and "NAME", the
            // first one enumerated is used.
            object pValue1 = destination.FirstOrDefault(f => f.Key.ToLower() == key.ToLower()).Value;
            object pValue2 = source.FirstOrDefault(f => f.Key.ToLower() == key.ToLower()).Value;

            if (pValue1 == null && pValue2 == null)
            {
                return false;
            }

            if (pValue1 == null || pValue2 == null)
            {
                return true;
            }

            // Equals also compares the boxed types, so int 5 against long 5 counts as changed.
            // DBNull against null also counts as changed, because DBNull.Value is not null.
            return !pValue1.Equals(pValue2);
        }
    }
}

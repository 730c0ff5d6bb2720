using Desk.Essentials;
using desk.importer.engine.Contracts;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace desk.importer.engine.Provider
{
    /// <summary>
    /// Stammdaten-Abfragen der PlugIns. Die Parameter-Dictionaries bilden die WHERE-Bedingung:
    /// jeder Schlüssel "@Spalte" wird zu "Spalte = @Spalte".
    /// </summary>
    public class MasterdataProvider
    {
        protected IFramework _framework;

        public MasterdataProvider(IFramework framework)
        {
            _framework = framework;
        }

        /// <summary>
        /// Parameter mit "@Mandant" = Id des angemeldeten Mandanten.
        /// </summary>
        public Dictionary<string, object> GetMandantenDictionary(params (string, object)[] values)
        {
            var dictionary = new Dictionary<string, object>
            {
                { "@Mandant", _framework.Mandant.Id }
            };
            foreach (var value in values)
                dictionary[value.Item1] = value.Item2;
            return dictionary;
        }

        public Dictionary<string, object> GetMandantenDictionary(string key, object value)
        {
            return GetMandantenDictionary((key, value));
        }

        /// <summary>
        /// Erster Wert von field in table für die Bedingung; default, wenn keine Zeile passt.
        /// </summary>
        public T GetFieldValue<T>(string table, string field, Dictionary<string, object> dictionary)
        {
            string where = string.Join(" AND ", dictionary.Keys.Select(k => string.Format("[{0}] = {1}", k.TrimStart('@'), k)));
            string sql = string.Format("SELECT TOP 1 [{0}] FROM [{1}]{2}", field, table, where.Length > 0 ? " WHERE " + where : "");

            using (IDbConnection connection = _framework.CreateConnection())
            {
                return connection.ExecuteScalar<T>(sql, dictionary);
            }
        }

        public bool FieldEquals<T>(string table, string field, T value, Dictionary<string, object> dictionary)
        {
            return EqualityComparer<T>.Default.Equals(GetFieldValue<T>(table, field, dictionary), value);
        }

        /// <summary>
        /// Artikel im Mandanten; mit Ausprägung muss auch die Variante existieren.
        /// </summary>
        public bool ArtikelExists(string artikelnummer, int auspraegungId)
        {
            if (!FieldEquals("KHKArtikel", "Artikelnummer", artikelnummer, GetMandantenDictionary("@Artikelnummer", artikelnummer)))
                return false;

            if (auspraegungId == 0)
                return true;

            return FieldEquals("KHKArtikelVarianten", "AuspraegungID", auspraegungId,
                GetMandantenDictionary(("@Artikelnummer", artikelnummer), ("@AuspraegungID", auspraegungId)));
        }
    }
}

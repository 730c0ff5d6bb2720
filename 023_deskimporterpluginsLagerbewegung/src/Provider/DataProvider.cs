/*
 * Answers the database lookups SaveObject needs about articles, storage locations and movement
 * types. Each method builds a parameter dictionary with GetMandantenDictionary and asks the base
 * helpers GetFieldValue or FieldEquals; LagerIstSperrlager also runs one scalar query on its own
 * connection.
 */
using Desk.Essentials;
using desk.importer.engine.Contracts;
using desk.importer.engine.Provider;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace desk.importer.plugins.Lagerbewegungen.Provider
{
    internal class DataProvider : MasterdataProvider
    {
        public DataProvider(IFramework framework) : base(framework)
        {
        }
        /// <summary>
        /// A null here makes SaveObject fail with the PlatzID message.
        /// </summary>
        public int? GetHauptLagerPlatz(string artikelnummer)
        {
            var dictionary = GetMandantenDictionary(("@Artikelnummer", artikelnummer));
            var bewegungsart = GetFieldValue<int?>("KHKArtikel", "PlatzID", dictionary);
            return bewegungsart;
        }

        /// <summary>
        /// The duty is reported whenever FieldEquals for Nachweispflicht = 0 returns false;
        /// HatChargenPflicht applies the same rule to Chargenpflicht.
        /// </summary>
        public bool HatSeriennummernPflich(string artikelnummer)
        {
            var dictionary = GetMandantenDictionary(("@Artikelnummer", artikelnummer));
            var result = FieldEquals<short>("KHKArtikel", "Nachweispflicht", 0, dictionary);
            return !result;
        }

        public bool HatChargenPflicht(string artikelnummer)
        {
            var dictionary = GetMandantenDictionary(("@Artikelnummer", artikelnummer));
            var result = FieldEquals<short>("KHKArtikel", "Chargenpflicht", 0, dictionary);
            return !result;
        }

        public bool LagerplatzExists(int platzID)
        {
            var dictionary = GetMandantenDictionary("@PlatzID", platzID);
            var exists = FieldEquals<int>("KHKLagerplaetze", "PlatzID", platzID, dictionary);
            return exists;
        }

        public bool BewegungsartExists(string bewegungsart)
        {
            var dictionary = GetMandantenDictionary("@Bewegungsart", bewegungsart);
            // Unlike the other lookups, the @Mandant entry is removed before FieldEquals runs.
            dictionary.Remove("@Mandant");
            var exists = FieldEquals<string>("KHKLagerbewegungsarten", "Bewegungsart", bewegungsart, dictionary);
            return exists;
        }

        public bool LagerIstGesperrt(int platzID)
        {
            var dictionary = GetMandantenDictionary("@PlatzID", platzID);
            // True only when FieldEquals matches IstGesperrt against -1; LagerIstSperrlager tests
            // IstSperrlager the same way.
            var result = FieldEquals<short>("KHKLagerplaetze", "IstGesperrt", -1, dictionary);
            return result;
        }

        /// <summary>
        /// Works in two steps: the location's Lagerkennung comes from a TOP 1 query, then
        /// KHKLagerorte is checked for that Lagerkennung. With no row, lagerkennung stays empty for
        /// the second lookup.
        /// </summary>
        public bool LagerIstSperrlager(int platzID)
        {
            var dictionary = GetMandantenDictionary("@PlatzID", platzID);

            string lagerkennung = "";
            using var myConnection = _framework.CreateConnection();
            var result = myConnection.ExecuteScalar<string>("SELECT TOP 1 Lagerkennung FROM KHKLagerplaetze WHERE PlatzID = @PlatzID", dictionary);

            if (result != null)
                lagerkennung = result.ToString() ?? string.Empty;

            dictionary = GetMandantenDictionary("@Lagerkennung", lagerkennung);
            var IstSperrLager = FieldEquals<short>("KHKLagerorte", "IstSperrlager", -1, dictionary);
            return IstSperrLager;
        }
    }
}

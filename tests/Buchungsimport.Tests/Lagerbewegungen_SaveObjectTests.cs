/*
 * Tests the stock-movement plug-in's SaveObject checks against a fake framework whose connections
 * and commands answer scalar queries from one dictionary keyed "Table.Field". The same Values
 * dictionary object passes from FakeFramework to every FakeConnection and on to every FakeCommand,
 * so a value changed after building the framework is seen by every later query. Save builds a
 * provider from the plug-in, loads its template, fills the Buchung table and returns the result
 * text of SaveObject. Each test starts from KnownArticleAndPlace and changes at most one value
 * before comparing the message.
 */
using desk.importer.engine.Contracts;
using desk.importer.engine.Models;
using desk.importer.plugins.Lagerbewegungen;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Xunit;

namespace Buchungsimport.Tests
{
    /// <summary>
    /// The stock-movement plug-in's checks in SaveObject, through a test double of the engine's
    /// framework whose connection answers "SELECT TOP 1 field FROM table" from a table of values.
    /// </summary>
    public class Lagerbewegungen_SaveObjectTests
    {
        private class FakeFramework : IFramework
        {
            public Dictionary<string, object> Values = new Dictionary<string, object>();
            /// <summary>
            /// Built once per fake through the engine's session factory, with a fixed test user and
            /// mandant 1.
            /// </summary>
            public Mandant Mandant { get; } = ApplicationEngine.CreateSession("Test", ApplicationToken.Abf, null, new NamePasswordCredential("User", "")).CreateMandant(1);
            /// <summary>
            /// The connection gets a reference to this dictionary, not a copy, so later edits to
            /// Values reach it.
            /// </summary>
            public IDbConnection CreateConnection() => new FakeConnection { Values = Values };
        }

        private class FakeConnection : IDbConnection
        {
            public Dictionary<string, object> Values;
            public string ConnectionString { get; set; }
            public int ConnectionTimeout => 0;
            public string Database => "Test";
            public ConnectionState State { get; private set; }
            public IDbTransaction BeginTransaction() => null;
            public IDbTransaction BeginTransaction(IsolationLevel il) => null;
            public void ChangeDatabase(string databaseName) { }
            public void Close() => State = ConnectionState.Closed;
            /// <summary>
            /// Open and Close only flip State; no database is involved.
            /// </summary>
            public void Open() => State = ConnectionState.Open;
            public IDbCommand CreateCommand() => new FakeCommand { Values = Values };
            public void Dispose() { }
        }

        private class FakeCommand : IDbCommand
        {
            public Dictionary<string, object> Values;
            /// <summary>
            /// A real SqlCommand is kept only for its parameter collection, so parameters the
            /// plug-in adds are accepted and stored, but the lookup never reads them.
            /// </summary>
            private readonly SqlCommand _parameters = new SqlCommand();
            public string CommandText { get; set; }
            public int CommandTimeout { get; set; }
            public CommandType CommandType { get; set; }
            public IDbConnection Connection { get; set; }
            public IDataParameterCollection Parameters => _parameters.Parameters;
            public IDbTransaction Transaction { get; set; }
            public UpdateRowSource UpdatedRowSource { get; set; }
            public void Cancel() { }
            public IDbDataParameter CreateParameter() => new SqlParameter();
            public int ExecuteNonQuery() => 0;
            /// <summary>
            /// Only ExecuteScalar answers; a reader query gets null.
            /// </summary>
            public IDataReader ExecuteReader() => null;
            public IDataReader ExecuteReader(CommandBehavior behavior) => null;
            public void Prepare() { }
            public void Dispose() { }

            public object ExecuteScalar()
            {
                // Takes the field and table names, with or without brackets, and ignores WHERE and
                // parameters: "SELECT TOP 1 [Artikelnummer] FROM [KHKArtikel] WHERE ..." gives the
                // key "KHKArtikel.Artikelnummer" whatever is asked. A text that does not match
                // yields empty groups and the key ".", which is absent.
                var m = Regex.Match(CommandText, @"SELECT TOP 1 \[?(\w+)\]? FROM \[?(\w+)\]?");
                // A missing key gives null, as a query with no row would.
                return Values.TryGetValue(m.Groups[2].Value + "." + m.Groups[1].Value, out var value) ? value : null;
            }
        }

        /// <summary>
        /// A baseline where every lookup succeeds: article 4711 with both duty flags 0, place 5 not
        /// blocked, and a store that is not a blocked store. Flags are boxed as short; the blocked
        /// test sets -1.
        /// </summary>
        private static FakeFramework KnownArticleAndPlace() => new FakeFramework
        {
            Values =
            {
                { "KHKArtikel.Artikelnummer", "4711" }, { "KHKArtikel.Nachweispflicht", (short)0 }, { "KHKArtikel.Chargenpflicht", (short)0 },
                { "KHKLagerplaetze.PlatzID", 5 }, { "KHKLagerplaetze.IstGesperrt", (short)0 }, { "KHKLagerplaetze.Lagerkennung", "HL" },
                { "KHKLagerbewegungsarten.Bewegungsart", "ZM" }, { "KHKLagerorte.IstSperrlager", (short)0 }
            }
        };

        /// <summary>
        /// Fills only the fields the checks read; seriennummern defaults to null, which the serial
        /// test treats as none given.
        /// </summary>
        private static string Save(FakeFramework framework, string artikel, decimal menge, string seriennummern = null)
        {
            var provider = new MovementPlugin().CreateProvider(new Settings(), framework);
            var import = provider.LoadTemplate(new Dictionary<string, object>());
            var buchung = import.GenericTables["Buchung"];
            buchung["Artikelnummer"] = artikel;
            buchung["Menge"] = menge;
            buchung["PlatzID"] = 5;
            buchung["Seriennummern"] = seriennummern;
            // The message text compared by the tests is the Result of SaveObject's outcome.
            return provider.SaveObject(import).Result.Result;
        }

        [Fact]
        public void SaveObject_UnknownArticle_IsRejected()
        {
            // The fake answers the Artikelnummer query with 4711 for any input, and the test
            // expects the input 0815 to yield the not-found message.
            Assert.Equal("Der Artikel '0815' wurde nicht gefunden", Save(KnownArticleAndPlace(), "0815", 1));
        }

        [Fact]
        public void SaveObject_BlockedPlace_IsRejected()
        {
            var framework = KnownArticleAndPlace();
            // -1 in IstGesperrt makes the place count as blocked; the message names place 5 as set
            // in Save.
            framework.Values["KHKLagerplaetze.IstGesperrt"] = (short)-1;

            Assert.Equal("Der Lagerplatz '5' ist gesperrt", Save(framework, "4711", 1));
        }

        [Fact]
        public void SaveObject_SerialNumberDuty_NeedsOneSerialPerUnit()
        {
            var framework = KnownArticleAndPlace();
            // Switches on the serial number duty for article 4711.
            framework.Values["KHKArtikel.Nachweispflicht"] = (short)1;

            // Quantity 2 with no serials is expected to give the missing-serials message.
            Assert.Contains("keine Seriennummern angegeben", Save(framework, "4711", 2));
            // One serial "S1" for quantity 2 is expected to report the count as given/needed, here
            // 1/2.
            Assert.Contains("falsche Anzahl an Seriennummern angegeben (1/2)", Save(framework, "4711", 2, "S1"));
        }
    }
}

/*
 * Tests the connection extensions against a throwaway SQLite file. xUnit makes a new instance per
 * test, so each test gets its own file holding table Zeilen with two rows written by
 * ExecuteScript, and Dispose removes it again. Row 1 fills every column, while row 2 leaves most
 * columns NULL, so the tests cover both conversion and null handling: scalar reads with type
 * conversion, parameters passed as a dictionary or an anonymous object, and GetList mapping
 * columns to Zeile properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Desk.Essentials;
using Mono.Data.Sqlite;
using Xunit;

namespace Essentials.Tests
{
    public class Essentials_DatabaseTests : IDisposable
    {
        /// <summary>
        /// The numbers match the integers stored in the Method column: 2 maps to Put.
        /// </summary>
        public enum Methode { Get = 0, Post = 1, Put = 2 }

        public class Zeile
        {
            public int Id { get; set; }
            public Methode Method { get; set; }
            public bool Aktiv { get; set; }
            public short Anzahl { get; set; }
            public Guid? PluginId { get; set; }
            public string Name { get; set; }
        }

        private readonly string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        private readonly SqliteConnection _connection;

        public Essentials_DatabaseTests()
        {
            _connection = new SqliteConnection("Data Source=" + _file);
            // The script separates its statements with both "GO" and lowercase "go"; the count
            // test expects both inserts to have run.
            _connection.ExecuteScript(@"CREATE TABLE [Zeilen] ([Id] INTEGER, [Method] INTEGER, [Aktiv] SMALLINT, [Anzahl] INTEGER, [PluginId] TEXT, [Name] TEXT, [Extra] TEXT);
GO
INSERT INTO [Zeilen] VALUES (1, 2, -1, 7, '6f9619ff-8b86-d011-b42d-00c04fc964ff', 'eins', 'x');
go
INSERT INTO [Zeilen] VALUES (2, 1, 0, NULL, NULL, NULL, NULL);");
        }

        public void Dispose()
        {
            _connection.Dispose();
            // Clears pooled connections so no pooled handle keeps the file open when it is
            // deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(_file);
        }

        [Fact]
        public void ExecuteScript_SplitsAtGo_And_LeavesConnectionClosed()
        {
            // A count of 2 proves both parts of the script ran; the Closed state shows the
            // extension closed the connection it opened.
            Assert.Equal(2, _connection.ExecuteScalar<int>("SELECT COUNT(*) FROM [Zeilen]"));
            Assert.Equal(ConnectionState.Closed, _connection.State);
        }

        [Fact]
        public void ExecuteScalar_ConvertsValues_And_GivesDefaultForNull()
        {
            // The INTEGER 7 comes back converted to the string "7".
            Assert.Equal("7", _connection.ExecuteScalar<string>("SELECT [Anzahl] FROM [Zeilen] WHERE [Id] = 1"));
            Assert.Null(_connection.ExecuteScalar<int?>("SELECT [Anzahl] FROM [Zeilen] WHERE [Id] = 2"));
            // No row matches Id 99, and the expected result is default(int), 0.
            Assert.Equal(0, _connection.ExecuteScalar<int>("SELECT [Id] FROM [Zeilen] WHERE [Id] = 99"));
        }

        [Fact]
        public void Parameters_ReachTheCommand_AsDictionary_And_AnonymousObject()
        {
            // a quote in the value would break the SQL if it were pasted into the text
            Assert.Equal(1, _connection.ExecuteSQL2("UPDATE [Zeilen] SET [Name] = @Name WHERE [Id] = @Id",
                new Dictionary<string, object> { { "@Name", "O'Brien" }, { "@Id", 2 } }));

            // The anonymous object's property Id supplies the @Id parameter.
            Assert.Equal("O'Brien", _connection.ExecuteScalar<string>("SELECT [Name] FROM [Zeilen] WHERE [Id] = @Id", new { Id = 2 }));
        }

        [Fact]
        public void GetList_MapsColumnsToProperties_WithLenientConversion()
        {
            // The Extra column has no matching property, and the call is expected to skip it
            // rather than fail.
            List<Zeile> rows = _connection.GetList<Zeile>("SELECT * FROM [Zeilen] ORDER BY [Id]");

            Assert.Equal(2, rows.Count);
            Assert.Equal(Methode.Put, rows[0].Method);
            // Aktiv is stored as -1 and 0; the test expects -1 as true and 0 as false.
            Assert.True(rows[0].Aktiv);
            Assert.Equal((short)7, rows[0].Anzahl);
            // The TEXT column is expected to become a Guid, and NULL in row 2 a null Guid?.
            Assert.Equal(new Guid("6f9619ff-8b86-d011-b42d-00c04fc964ff"), rows[0].PluginId);
            Assert.Equal("eins", rows[0].Name);
            Assert.False(rows[1].Aktiv);
            Assert.Null(rows[1].PluginId);
            Assert.Null(rows[1].Name);
        }
    }
}

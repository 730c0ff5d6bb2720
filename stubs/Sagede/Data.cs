// Stands in for the ERP SDK: data access (the Mandant's device, its ADO.NET connection, generic commands, entities).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Sagede.OfficeLine.Data.Entities.Main;
using Sagede.OfficeLine.Shared;

namespace Sagede.OfficeLine.Data
{
    /// <summary>
    /// The Mandant's main device: its database on this machine.
    /// </summary>
    public class GenericDevice
    {
        internal const string Server = "localhost";

        internal GenericDevice(string database)
        {
            var builder = new SqlConnectionStringBuilder
            {
                DataSource = Server,
                InitialCatalog = database ?? string.Empty,
                IntegratedSecurity = true,
                ConnectTimeout = 3
            };
            ConnectionAdoNet = new AdoNetConnection(builder.ConnectionString);
            GenericConnection = new GenericConnection(ConnectionAdoNet);
            IsConnected = true;
        }

        /// <summary>
        /// True while the Mandant that opened the device is not disposed.
        /// </summary>
        public bool IsConnected { get; internal set; }
        public AdoNetConnection ConnectionAdoNet { get; }
        public GenericConnection GenericConnection { get; }
        public MainEntities Entities { get; } = new MainEntities();
    }

    public class AdoNetConnection
    {
        private readonly string _connectionString;

        internal AdoNetConnection(string connectionString)
        {
            _connectionString = connectionString;
            Lookup = new GenericLookup(this);
        }

        public GenericLookup Lookup { get; }

        /// <summary>
        /// A new, opened connection to the device's database; the caller disposes it.
        /// </summary>
        public SqlConnection CloneRealConnection()
        {
            var connection = new SqlConnection(_connectionString);
            try
            {
                connection.Open();
            }
            catch
            {
                connection.Dispose();
                throw;
            }
            return connection;
        }

        public int ExecuteNonQuery(string sql)
        {
            using (var connection = CloneRealConnection())
            using (var command = new SqlCommand(sql, connection))
            {
                return command.ExecuteNonQuery();
            }
        }
    }

    public class GenericLookup
    {
        private readonly AdoNetConnection _connection;

        internal GenericLookup(AdoNetConnection connection)
        {
            _connection = connection;
        }

        /// <summary>
        /// The field of the first row of the table that meets the condition; null when no row does.
        /// </summary>
        public object GetValue(string field, string table, string where)
        {
            using (var connection = _connection.CloneRealConnection())
            using (var command = new SqlCommand($"SELECT TOP 1 [{field}] FROM [{table}] WHERE {where}", connection))
            {
                return command.ExecuteScalar();
            }
        }
    }

    public class GenericConnection
    {
        private readonly AdoNetConnection _connection;

        internal GenericConnection(AdoNetConnection connection)
        {
            _connection = connection;
        }

        public IGenericCommand CreateSqlStringCommand(string sql, bool readOnly)
        {
            return new GenericCommand(_connection, sql);
        }
    }

    public interface IGenericCommand
    {
        void AppendInParameter(string name, Type type, object value);
        IGenericReader ExecuteReader();
    }

    public interface IGenericReader : IDisposable
    {
        bool Read();
        int GetInt32(string name);
        short GetInt16(string name);
        string GetString(string name);
        bool GetDBBoolean(string name);
    }

    internal class GenericCommand : IGenericCommand
    {
        private readonly AdoNetConnection _connection;
        private readonly SqlCommand _command;

        internal GenericCommand(AdoNetConnection connection, string sql)
        {
            _connection = connection;
            _command = new SqlCommand(sql);
        }

        public void AppendInParameter(string name, Type type, object value)
        {
            _command.Parameters.AddWithValue("@" + name, value ?? DBNull.Value);
        }

        /// <summary>
        /// Runs on a connection of its own, closed with the reader.
        /// </summary>
        public IGenericReader ExecuteReader()
        {
            _command.Connection = _connection.CloneRealConnection();
            return new GenericReader(_command.ExecuteReader(CommandBehavior.CloseConnection));
        }
    }

    internal class GenericReader : IGenericReader
    {
        private readonly SqlDataReader _reader;

        internal GenericReader(SqlDataReader reader)
        {
            _reader = reader;
        }

        public bool Read() => _reader.Read();

        private object Value(string name)
        {
            var value = _reader[name];
            return value is DBNull ? null : value;
        }

        public int GetInt32(string name) => Convert.ToInt32(Value(name));
        public short GetInt16(string name) => Convert.ToInt16(Value(name));
        public string GetString(string name) => Convert.ToString(Value(name));
        /// <summary>
        /// Database booleans are bit or smallint (-1 = true); null is false.
        /// </summary>
        public bool GetDBBoolean(string name) => Convert.ToBoolean(Value(name));

        public void Dispose() => _reader.Dispose();
    }

    public class MainEntities
    {
        public ArtikelEntity Artikel { get; } = new ArtikelEntity();
        public LieferschwellenEntity Lieferschwellen { get; } = new LieferschwellenEntity();
    }
}

namespace Sagede.OfficeLine.Data.Entities.Main
{
    public class ArtikelEntity
    {
        /// <summary>
        /// The stand-in loads no entities: null.
        /// </summary>
        public ArtikelItem GetItem(string artikelnummer, short mandant)
        {
            return default;
        }
    }

    public class LieferschwellenEntity
    {
        /// <summary>
        /// The stand-in loads no entities: null, as for a country without a delivery threshold.
        /// </summary>
        public LieferschwelleItem GetItem(string land, short mandant)
        {
            return default;
        }
    }

    public class LieferschwelleItem
    {
        public string Land { get; set; }
    }

    /// <summary>
    /// An article; the properties are bound by name in the article list.
    /// </summary>
    public class ArtikelItem
    {
        public string Artikelnummer { get; set; }
        public short Mandant { get; set; }
        public string Bezeichnung1 { get; set; }
        public string Bezeichnung2 { get; set; }
        public string Matchcode { get; set; }
        public string Memo { get; set; }
        public string Artikelgruppe { get; set; }
        public string Hersteller { get; set; }
        public string HArtikelnummer { get; set; }
        public short Steuerklasse { get; set; }
        public short Erloescode { get; set; }
        public string Verkaufsmengeneinheit { get; set; }
        public short MengenberechnungVK { get; set; }
        public string Lagermengeneinheit { get; set; }
        public bool Lagerfuehrung { get; set; }
        public bool IstBestellartikel { get; set; }
        public bool IstVerkaufsartikel { get; set; }
        public short Stuecklistentyp { get; set; }
        public bool Chargenpflicht { get; set; }
        public string Warennummer { get; set; }
        public bool Aktiv { get; set; }
        public string Artikelart { get; set; }

        /// <summary>
        /// The stand-in keeps the article in memory only.
        /// </summary>
        public void Save()
        {
        }
    }
}

namespace Sagede.OfficeLine.Data.Configuration
{
    /// <summary>
    /// The data sources set up for the ERP on this machine; the stand-in has none.
    /// </summary>
    public class PublicDataSourcesSettingsManager : IEnumerable<PublicDataSourceSettings>
    {
        private readonly List<PublicDataSourceSettings> _items = new List<PublicDataSourceSettings>();

        public void Load(ApplicationToken token)
        {
        }

        public IEnumerator<PublicDataSourceSettings> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PublicDataSourceSettings
    {
        public string DatabaseName { get; set; }
        public string Description { get; set; }
        public Dictionary<short, string> Mandators { get; set; }
    }
}

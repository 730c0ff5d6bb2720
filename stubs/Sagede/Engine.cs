// Stands in for the ERP SDK: engine (session, Mandant and its managers).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Shared;

namespace Sagede.OfficeLine.Engine
{
    public static class ApplicationEngine
    {
        /// <summary>
        /// Opens a session for the database with the given credentials; no server is asked.
        /// </summary>
        public static Session CreateSession(string database, ApplicationToken token, object context, NamePasswordCredential credential)
        {
            return new Session(database, token, credential);
        }
    }

    public class Session : IDisposable
    {
        internal Session(string database, ApplicationToken token, NamePasswordCredential credential)
        {
            Database = database;
            Token = token;
            Credential = credential;
        }

        internal string Database { get; }
        internal ApplicationToken Token { get; }
        internal NamePasswordCredential Credential { get; }

        /// <summary>
        /// Opens the Mandant with the id asked for, on the session's database and user.
        /// </summary>
        public Mandant CreateMandant(short id)
        {
            return new Mandant(this, id);
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }

    public class Mandant : IDisposable
    {
        internal Mandant(Session session, short id)
        {
            Id = id;
            DatasetName = session.Database;
            Benutzer = new Benutzer { Name = session.Credential?.Name };
            MainDevice = new GenericDevice(session.Database);
        }

        public short Id { get; }
        public string DatasetName { get; }
        public Benutzer Benutzer { get; }
        public GenericDevice MainDevice { get; }
        public PeriodenManager PeriodenManager { get; } = new PeriodenManager();
        public PropertyManager PropertyManager { get; } = new PropertyManager();
        public License License { get; } = new License();
        public MultiUserServiceMain MultiUserServiceMain { get; } = new MultiUserServiceMain();
        public UserDefinedFieldManager UserDefinedFieldManager { get; } = new UserDefinedFieldManager();

        public int GetTan(string key)
        {
            return default;
        }

        public int GetTan(string key, short increment)
        {
            return default;
        }

        /// <summary>
        /// Closes the main device.
        /// </summary>
        public void Dispose()
        {
            MainDevice.IsConnected = false;
        }
    }

    public class Benutzer
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// The stand-in has no licence data: the serial number is empty.
    /// </summary>
    public class License
    {
        public string SerialNumber { get; } = string.Empty;
    }

    public class MultiUserServiceMain
    {
        public MultiUserServiceParameters Parameters { get; } = new MultiUserServiceParameters();
    }

    public class MultiUserServiceParameters
    {
        /// <summary>
        /// The server the main device connects to.
        /// </summary>
        public string ServerName { get; } = GenericDevice.Server;
    }

    public class PeriodenManager
    {
        public PeriodenCollection Perioden { get; } = new PeriodenCollection();
    }

    public class PeriodenCollection : List<Periode>
    {
        /// <summary>
        /// The latest period beginning on or before the date; null when there is none.
        /// </summary>
        public Periode Date2Periode(DateTime date)
        {
            return this.Where(p => p.Beginn <= date).OrderByDescending(p => p.Beginn).FirstOrDefault();
        }
    }

    public class Periode
    {
        public DateTime Beginn { get; set; }
        public short Jahr { get; set; }
        public int PeriodeImJahr { get; set; }
        public int Value { get; set; }
    }

    public class PropertyManager
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public MandantProperties PropertiesAllUsers { get; } = new MandantProperties();

        /// <summary>
        /// The value last stored under the id and key; null when none was stored.
        /// </summary>
        public object GetValue(int id, int sub1, int sub2, string key, bool allUsers)
        {
            return _values.TryGetValue(id + "|" + key, out var value) ? value : null;
        }

        public object GetValue(int id, bool allUsers)
        {
            return _values.TryGetValue(id + "|", out var value) ? value : null;
        }

        public void UpdateProperty(int id, int value, int type, string description, int sub, string key, bool allUsers, int option, bool save)
        {
            _values[id + "|" + key] = value;
        }
    }

    public class MandantProperties
    {
        public string MandantBezeichnung { get; set; }
    }

    public class UserDefinedFieldManager
    {
        /// <summary>
        /// The stand-in knows no user defined fields: the collection is empty.
        /// </summary>
        public Collection<UserDefinedField> GetUserDefinedFields(string type)
        {
            return new Collection<UserDefinedField>();
        }
    }

    public class UserDefinedField
    {
        public string Name { get; set; }
    }
}

namespace Sagede.OfficeLine.Engine.Entities.Main
{
    // Imported by the code without using a type of it.
    internal static class NamespacePlaceholder
    {
    }
}

namespace Sagede.OfficeLine.Engine.Types
{
    // Imported by the code without using a type of it.
    internal static class NamespacePlaceholder
    {
    }
}

/*
 * Stores and reads a JSON-serialized GeneralSettings object per Mandant and TaskId in
 * DDGSC_GeneralSettings, and loads key/description lookup dictionaries from KHK tables. Every
 * method opens its own connection from the framework and disposes it when the call returns, so no
 * connection state is shared between calls. The Mandant value comes from the base provider's
 * ClientId and scopes the settings rows and the Versandarten lookup.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.Data;

namespace Desk.SageConnect.Core.Provider
{
    public class GeneralSettingsProvider : FrameworkProvider
    {
        public GeneralSettingsProvider(IFramework framework, ILogProvider log) : base(framework,log) { }

        public static GeneralSettingsProvider Create(IFramework framework, ILogProvider log)
        {
            return new GeneralSettingsProvider(framework, log);
        }

        private short _mandant => base.ClientId;

        /// <summary>
        /// The default taskID 0 matches the default used by Save. When no row exists or the stored
        /// text is blank, a new GeneralSettings is returned instead of null, so callers always
        /// receive an object with default values.
        /// </summary>
        public GeneralSettings LoadByTaskID(int taskID = 0)
        {
            string query = "SELECT [Settings] FROM [DDGSC_GeneralSettings] WHERE Mandant = @Mandant AND TaskId = @TaskId";
            var paras = new Dictionary<string, object> {
                { "@Mandant", _mandant },
                { "@TaskId", taskID }
            };
            using (IDbConnection c = this.Framework.CreateConnection())
            {
                var json = c.ExecuteScalar<string>(query, paras);
                if (String.IsNullOrWhiteSpace(json))
                    return new GeneralSettings();
                else
                    return json.DeserializeJson<GeneralSettings>();
            }
        }

        /// <summary>
        /// Writes the settings for this Mandant and TaskId, updating an existing row or inserting a
        /// new one.
        /// </summary>
        public bool Save(GeneralSettings settings, int taskId = 0, string name = "General")
        {
            this.Log.Debug($"Save GeneralSettings with TaskID {taskId}");
            var paras = new Dictionary<string, object> {
                { "@TaskId", taskId },
                { "@Name", name },
                { "@Mandant", this._mandant },
                { "@Settings", settings.SerializeJson() }
            };
            // The UPDATE changes only Settings, so @Name is written only when @@ROWCOUNT is 0 and
            // the INSERT runs. A later Save with a different name keeps the name stored by the
            // first insert.
            string query = @"UPDATE [DDGSC_GeneralSettings] SET [Settings] = @Settings WHERE [TaskId] = @TaskId AND [Mandant] = @Mandant
                    IF @@ROWCOUNT = 0
	                    INSERT INTO [DDGSC_GeneralSettings] ([TaskId], [Name], [Mandant], [Settings]) VALUES (@TaskId, @Name, @Mandant, @Settings)";
            using (IDbConnection conn = this.Framework.CreateConnection())
            {
                return conn.ExecuteSQL(query, paras);
            }
        }

        /// <summary>
        /// Only the row of the current Mandant is removed; rows for the same TaskId under other
        /// Mandant values stay.
        /// </summary>
        public bool Delete(int taskId)
        {
            var paras = new Dictionary<string, object> { { "@TaskId", taskId }, { "@Mandant", this._mandant } };
            string query = "DELETE FROM [DDGSC_GeneralSettings] WHERE [TaskId] = @TaskId AND [Mandant] = @Mandant";
            using (IDbConnection conn = this.Framework.CreateConnection())
            {
                return conn.ExecuteSQL(query, paras);
            }
        }

        public Dictionary<string, string> LoadAllVersandarten()
        {
            string query = "SELECT Gruppe, Bezeichnung FROM KHKGruppen  WHERE Typ = 40008 AND Mandant = @Mandant";
            var paras = new Dictionary<string, object> { { "@Mandant", this._mandant } };
            using (IDbConnection conn = this.Framework.CreateConnection())
            {
                return conn.GetDictionary<string, string>(query, paras);
            }
        }

        public Dictionary<string, string> LoadAllBelegarten()
        {
            // Combines the two tables, keeping codes starting with 'V' from the first and 'E' from
            // the second; UNION also drops rows that are identical in both.
            string query = @"SELECT Kennzeichen, Bezeichnung FROM KHKVKBelegarten WHERE Kennzeichen LIKE 'V%'
                    UNION
                    SELECT Kennzeichen, Bezeichnung FROM KHKEKBelegarten WHERE Kennzeichen LIKE 'E%'";
            var paras = new Dictionary<string, object> { { "@Mandant", this._mandant } };
            using (IDbConnection conn = this.Framework.CreateConnection())
            {
                return conn.GetDictionary<string, string>(query, paras);
            }
        }

        public Dictionary<string, string> LoadAllZKDs()
        {
            // Reads every row of the table with no Mandant filter, keyed by Zahlungskond.
            string query = "SELECT Zahlungskond, Bezeichnung FROM KHKZahlungskonditionen";
            using (IDbConnection conn = this.Framework.CreateConnection())
            {
                return conn.GetDictionary<string, string>(query);
            }
        }
    }
}

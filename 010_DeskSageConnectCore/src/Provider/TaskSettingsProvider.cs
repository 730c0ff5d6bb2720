/*
 * Reads and writes task records in DDGSC_Tasks for the framework's current Mandant over
 * Framework.UIConnection, which these methods never dispose. Each load method decrypts the
 * Settings of the returned objects with DecryptString, and Save encrypts them with EncryptString,
 * so callers only handle plain settings text. Save chooses between update and insert and returns
 * the row Id. Delete also removes the task's entries in DDGSC_TasksQueue.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;

namespace Desk.SageConnect.Core.Provider
{
    public class TaskSettingsProvider : FrameworkProvider
    {
        public static TaskSettingsProvider Create(IFramework framework, ILogProvider log)
        {
            return new TaskSettingsProvider(framework, log);
        }

        public TaskSettingsProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
        }

        /// <summary>
        /// The getter runs on every access, so each call uses whatever connection the framework
        /// exposes at that moment.
        /// </summary>
        private IDbConnection _connection
        {
            get { return Framework.UIConnection; }
        }

        /// <summary>
        /// Filter value used by the queries, read from Framework.Mandant on each access.
        /// </summary>
        private short _mandant
        {
            get { return Framework.Mandant.Id; }
        }

        public List<DDGSC_TaskSQL> LoadAll()
        {
            string sql = @"SELECT [Id], [PluginId], [Active], [Key], [Name], [Mandant], [Memo], [Task], [Settings]  
                    FROM [DDGSC_Tasks]
                    WHERE [Mandant] = @Mandant";

            var param = new Dictionary<string, object>
            {
                ["@Mandant"] = _mandant
            };

            var tmp = _connection.GetList<DDGSC_TaskSQL>(sql, param);
            // Decrypts in place, replacing the stored form of Settings on the returned objects.
            tmp.ForEach(r => r.Settings = r.Settings.DecryptString());
            return tmp;
        }

        public List<DDGSC_TaskSQL> LoadAllByKey(string key)
        {
            string sql = @"SELECT [Id], [PluginId], [Active], [Key], [Name], [Mandant], [Memo], [Task], [Settings]  
                    FROM [DDGSC_Tasks]
                    WHERE [Key] = @Key AND [Mandant] = @Mandant";

            var param = new Dictionary<string, object>
            {
                ["@Key"] = key,
                ["@Mandant"] = _mandant
            };

            var tmp = _connection.GetList<DDGSC_TaskSQL>(sql, param);
            tmp.ForEach(r => r.Settings = r.Settings.DecryptString());
            return tmp;
        }

        public List<DDGSC_TaskSQL> LoadAllByPlugin(Guid pluginId)
        {
            string sql = @"SELECT [Id], [PluginId], [Active], [Key], [Name], [Mandant], [Memo], [Task], [Settings]  
                    FROM [DDGSC_Tasks]
                    WHERE [PluginId] = @PluginId AND [Mandant] = @Mandant";

            var param = new Dictionary<string, object>
            {
                ["@PluginId"] = pluginId,
                ["@Mandant"] = _mandant
            };

            var tmp = _connection.GetList<DDGSC_TaskSQL>(sql, param);
            tmp.ForEach(r => r.Settings = r.Settings.DecryptString());
            return tmp;
        }

        public DDGSC_TaskSQL LoadByID(int id)
        {
            string sql = @"SELECT [Id], [PluginId], [Active], [Key], [Name], [Mandant], [Memo], [Task], [Settings]  
                    FROM [DDGSC_Tasks]
                    WHERE [Id] = @Id AND [Mandant] = @Mandant";

            var param = new Dictionary<string, object>
            {
                ["@Id"] = id,
                ["@Mandant"] = _mandant
            };

            // Returns null when no task with this Id exists for the current Mandant, and Settings
            // is decrypted only for a row that was found.
            var tmp = _connection.GetList<DDGSC_TaskSQL>(sql, param).FirstOrDefault();
            if (tmp != null)
            {
                tmp.Settings = tmp.Settings.DecryptString();
            }
            return tmp;
        }

        public int Save(DDGSC_TaskSQL task)
        {
            Log.Debug("Save Task'" + task.Name + "' -> " + task.Id);

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("@PluginId", task.PluginId);
            param.Add("@Active", task.Active);
            param.Add("@Key", task.Key);
            param.Add("@Name", task.Name);
            param.Add("@Mandant", _mandant);
            param.Add("@Memo", task.Memo);
            param.Add("@Task", task.Task);
            // Settings are encrypted before writing, matching DecryptString in the load methods.
            param.Add("@Settings", task.Settings.EncryptString());

            string query;

            // An Id is updated only if a row with that Id exists for the current Mandant.
            // Otherwise, including Id 0 or a row that belongs to another Mandant, the task is
            // inserted and gets a new Id.
            if (task.Id > 0)
            {
                if (_connection.ExecuteScalar<int>("SELECT TOP 1 [Id] FROM [DDGSC_Tasks] WHERE [Id] = @Id AND [Mandant] = @Mandant", new Dictionary<string, object> { { "@Id", task.Id }, { "@Mandant", _mandant } }) == task.Id)
                {
                    Log.Debug("Erstelle Updatescript");
                    param.Add("@Id", task.Id);

                    query = @"UPDATE [DDGSC_Tasks] SET [PluginId] = @PluginId, [Active] = @Active, [Key] = @Key, 
                                               [Name] = @Name, [Mandant] = @Mandant, [Task] = @Task, [Settings] = @Settings, 
                                               [Memo] = @Memo
                      WHERE [Id] = @Id";
                    Log.Debug(query);
                    Log.Debug("Schreibe Daten");
                    _connection.ExecuteSQL(query, param);
                    // The update path returns the existing Id, so the return value is the saved
                    // row's Id in both paths.
                    return task.Id;
                }
            }


            Log.Debug("Erstelle Insertscript");
            query = @"INSERT INTO [DDGSC_Tasks] ([PluginId], [Active], [Key], [Name], [Mandant], [Memo], [Task], [Settings])
                      OUTPUT inserted.Id
                      VALUES (@PluginId, @Active, @Key, @Name, @Mandant, @Memo, @Task, @Settings)";
            Log.Debug(query);
            Log.Debug("Schreibe Daten");
            // OUTPUT inserted.Id makes the insert return the generated Id as a scalar. The Id of
            // the passed task object itself is left unchanged.
            return _connection.ExecuteScalar<int>(query, param);
        }

        public bool Delete(DDGSC_TaskSQL task)
        {
            return Delete(task.Id);
        }

        /// <summary>
        /// Deletes the task row and then its queue entries, and returns true whenever both
        /// statements complete without throwing.
        /// </summary>
        public bool Delete(int taskId)
        {
            Log.Warning("Lösche aus DDGSC_Tasks: [Id] = " + taskId);

            Dictionary<string, object> param = new Dictionary<string, object>
            {
                { "@Id", taskId }
            };
            string query = "DELETE FROM [DDGSC_Tasks] WHERE [Id] = @Id";
            // The same @Id parameter serves both deletes, because queue rows refer to the task
            // through TaskId.
            _connection.ExecuteSQL(query, param);


            query = "DELETE FROM [DDGSC_TasksQueue] WHERE [TaskId] = @Id";

            Log.Warning("Lösche aus [DDGSC_TasksQueue]: [TaskId] = " + taskId);
            _connection.ExecuteSQL(query, param); 

            return true;
        }

        public List<string> GetAllKeys()
        {
            // Returns each Key once among the current Mandant's tasks, and since Settings are not
            // read, nothing is decrypted.
            return _connection.GetSimpleList<string>($"SELECT DISTINCT [Key] FROM [DDGSC_Tasks] WHERE [Mandant] = {_mandant}");
        }

    }
}

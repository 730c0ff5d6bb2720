/*
 * Collects the outcome of one task run in memory and writes it to the runtime log tables. Callers
 * add order-level entries (BelegData) and general entries (DefaultData), each with a state. State
 * and Message summarise these entries for a header row. Save inserts that header, uses its
 * generated Id as LogId for every detail row, and then by default calls Reset. SaveRuntime
 * separately stores the elapsed milliseconds of Timer. The instance last built by Create is kept
 * in a static field and exposed as Current.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Desk.SageConnect.Core.Provider
{
    public class DBLogProvider : FrameworkProvider
    {
        /// <summary>
        /// Replaced on every Create call; Current stays null until Create has run once.
        /// </summary>
        private static DBLogProvider _current;

        public static DBLogProvider Create(IFramework framework, ILogProvider log)
        {
            _current = new DBLogProvider(framework, log);
            return _current;
        }

        /// <summary>
        /// Protected, so outside subclasses instances come only through Create, which also updates
        /// Current.
        /// </summary>
        protected DBLogProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }

        /// <summary>
        /// Gets the current Runtime
        /// </summary>
        public static DBLogProvider Current { get { return _current; } }

        /// <summary>
        /// SaveRuntime writes a runtime row only while this is set. Reset sets it back to null, and
        /// nothing here starts or stops it.
        /// </summary>
        public Stopwatch Timer { get; set; }

        public int TaskId { get; set; }

        public Guid PluginId { get; set; }

        public Guid ChildId { get; set; }

        public bool ShouldSaveData { get; set; }

        /// <summary>
        /// Takes the largest integer value among the states of all entries in both lists, or None
        /// when both lists are null or empty. The result therefore depends on the numeric order of
        /// the DBLogState members, not on which entry came last.
        /// </summary>
        public DBLogState State
        {
            get
            {
                var stateBel = (int)DBLogState.None;
                var stateDef = (int)DBLogState.None;


                if (BelegData != null && BelegData.Any())
                {
                    stateBel = BelegData.Max(s => (int)s.State);
                }

                if (DefaultData != null && DefaultData.Any())
                {
                    stateDef = DefaultData.Max(s => (int)s.State);
                }

                return (DBLogState)Math.Max(stateBel, stateDef);
            }
        }

        /// <summary>
        /// Picks from each list the first entry with the highest state, stopping the scan once the
        /// current pick is an Error entry. A general entry's message wins over an order entry's
        /// message regardless of their states. For example, DefaultData [Success "a"] with
        /// BelegData [Error "b"] returns "a". Returns an empty string when both lists are empty,
        /// and a null message when the chosen entry has one.
        /// </summary>
        public string Message
        {
            get
            {
                DBLogBelegData dbLogBelegData = null;
                DBLogDefaultData dbLogDefaultData = null;

                if (DefaultData != null && DefaultData.Any())
                {
                    DBLogDefaultData d = null;

                    foreach (var dataObject in this.DefaultData)
                    {
                        if (d == null)
                        {
                            d = dataObject;
                        }
                        else if ((int)d.State < (int)dataObject.State)
                        {
                            d = dataObject;
                        }

                        if (d.State == DBLogState.Error)
                        {
                            break;
                        }
                    }

                    dbLogDefaultData = d;
                }

                if (BelegData != null && BelegData.Any())
                {
                    DBLogBelegData d = null;

                    foreach (var dataObject in this.BelegData)
                    {
                        if (d == null)
                        {
                            d = dataObject;
                        }
                        else if ((int)d.State < (int)dataObject.State)
                        {
                            d = dataObject;
                        }

                        if (d.State == DBLogState.Error)
                        {
                            break;
                        }
                    }

                    dbLogBelegData = d;
                }

                if (dbLogDefaultData != null)
                {
                    return dbLogDefaultData.Message;
                }

                if (dbLogBelegData != null)
                {
                    return dbLogBelegData.Message;
                }

                return string.Empty;
            }
        }

        public List<DBLogBelegData> BelegData { get; set; }

        public List<DBLogDefaultData> DefaultData { get; set; }

        /// <summary>
        /// The overloads without a BelID default to the Error state.
        /// </summary>
        public void AddBelegData(int orderId, string message)
        {
            this.AddBelegData(orderId, message, null, null);
        }

        public void AddBelegData(int orderId, string message, string messageData)
        {
            this.AddBelegData(orderId, message, messageData, null);
        }

        public void AddBelegData(int orderId, string message, string messageData, string objectData)
        {
            this.AddBelegData(orderId, message, messageData, objectData, DBLogState.Error);
        }

        public void AddBelegData(int orderId, string message, string messageData, string objectData, DBLogState state)
        {
            this.AddBelegData(new DBLogBelegData { OrderId = orderId, State = state, Message = message, MessageData = messageData, ObjectData = objectData });
        }

        /// <summary>
        /// The overloads that take a BelID default to the Success state unless a state is passed.
        /// </summary>
        public void AddBelegData(int orderId, int belId)
        {
            this.AddBelegData(orderId, belId, null, null, null, DBLogState.Success);
        }

        public void AddBelegData(int orderId, int belId, string message)
        {
            this.AddBelegData(orderId, belId, message, null, null, DBLogState.Success);
        }

        public void AddBelegData(int orderId, int belId, string message, string messageData)
        {
            this.AddBelegData(orderId, belId, message, messageData, null, DBLogState.Success);
        }

        public void AddBelegData(int orderId, int belId, string message, string messageData, string objectData)
        {
            this.AddBelegData(orderId, belId, message, messageData, objectData, DBLogState.Success);
        }

        public void AddBelegData(int orderId, int belId, string message, string messageData, string objectData, DBLogState state)
        {
            this.AddBelegData(new DBLogBelegData { OrderId = orderId, BelID = belId, State = state, Message = message, MessageData = messageData, ObjectData = objectData });
        }

        /// <summary>
        /// A null entry is ignored. The list is created lazily because Reset sets it back to null.
        /// </summary>
        public void AddBelegData(DBLogBelegData obj)
        {
            if (obj == null)
            {
                return;
            }

            // Writes the entry to the debug log before it is stored.
            this.Log.Debug("Runtimelog.Add: " + obj.ToString());

            if (this.BelegData == null)
            {
                this.BelegData = new List<DBLogBelegData>();
            }

            this.BelegData.Add(obj);
        }

        /// <summary>
        /// The three shorthand methods only fix the state of a general entry.
        /// </summary>
        public void AddMiscDataSuccess(string message)
        {
            this.AddMiscData(DBLogState.Success, message);
        }

        public void AddMiscDataWarning(string message)
        {
            this.AddMiscData(DBLogState.Warning, message);
        }

        public void AddMiscDataError(string message)
        {
            this.AddMiscData(DBLogState.Error, message);
        }

        public void AddMiscData(DBLogState state, string message)
        {
            this.AddMiscData(state, message, null);
        }

        public void AddMiscData(DBLogState state, string message, string messageData)
        {
            this.AddMiscData(state, message, messageData, null);
        }

        public void AddMiscData(DBLogState state, string message, string messageData, string objectData)
        {
            this.AddMiscData(new DBLogDefaultData { State = state, Message = message, MessageData = messageData, ObjectData = objectData });
        }

        /// <summary>
        /// Same null handling and lazy list creation as AddBelegData.
        /// </summary>
        public void AddMiscData(DBLogDefaultData obj)
        {
            if (obj == null)
            {
                return;
            }

            this.Log.Debug("Runtimelog.Add: " + obj.ToString());

            if (this.DefaultData == null)
            {
                this.DefaultData = new List<DBLogDefaultData>();
            }

            this.DefaultData.Add(obj);
        }

        /// <summary>
        /// Values are interpolated into the statement as numbers. The timer is neither stopped nor
        /// cleared here, so calling this again later stores a larger elapsed time. Failures are
        /// logged and not rethrown.
        /// </summary>
        public void SaveRuntime()
        {
            this.Log.Debug("Saving Runtime");

            try
            {
                if (this.Timer != null)
                {
                    this.Framework.UIConnection.ExecuteSQL(
                        $@"INSERT INTO [dbo].[DDGSC_Runtime] ([TaskId], [Runtime]) VALUES ({this.TaskId}, {this.Timer.ElapsedMilliseconds})");
                }
                else
                {
                    this.Log.Debug("Timer nicht gestartet.");
                }
            }
            catch (Exception ex)
            {
                this.Log.Error(ex);
            }
        }

        /// <summary>
        /// The header row is written first, because its OUTPUT inserted.Id is needed as LogId for
        /// the detail rows. After that, each general entry and each order entry becomes one INSERT.
        /// </summary>
        public void Save(bool reset = true)
        {
            this.Log.Debug("Saving Runtimelog");

            try
            {
                // The header State and Message are computed from the current entries when the
                // parameters are built.
                var sql = @"
INSERT INTO [dbo].[DDGSC_RuntimeLog] ([TaskId], [PluginId], [ChildId], [State], [Message])
OUTPUT inserted.Id
VALUES(@TaskId, @PluginId, @ChildId, @State, @Message)
";
                var parameter = new Dictionary<string, object>
                {
                    { "@TaskId", this.TaskId },
                    { "@PluginId", this.PluginId },
                    { "@ChildId", this.ChildId },
                    { "@State", this.State },
                    { "@Message", this.Message },
                };

                // Returns the Id produced by the OUTPUT clause of the header insert.
                var runtimelogId = this.Framework.UIConnection.ExecuteScalar<int>(sql, parameter);

                if (this.DefaultData != null && this.DefaultData.Any())
                {
                    this.Log.Debug("Füge Daten hinzu");

                    sql = @"
INSERT INTO [dbo].[DDGSC_RuntimeLog_Data] ([LogId], [State], [Message], [MessageData], [ObjectData])
VALUES(@LogId, @State, @Message, @MessageData, @ObjectData)
";
                    foreach (var dbLogDefaultData in this.DefaultData)
                    {
                        parameter = new Dictionary<string, object>
                        {
                            { "@LogId", runtimelogId },
                            { "@State", dbLogDefaultData.State },
                            { "@Message", dbLogDefaultData.Message },
                            { "@MessageData", dbLogDefaultData.MessageData },
                            { "@ObjectData", dbLogDefaultData.ObjectData },
                        };

                        this.Framework.UIConnection.ExecuteSQL(sql, parameter);
                    }
                }

                if (this.BelegData != null && this.BelegData.Any())
                {
                    this.Log.Debug("Füge Belegdaten hinzu");

                    sql = @"
INSERT INTO [dbo].[DDGSC_RuntimeLog_Order] ([LogId], [OrderId], [BelID], [State], [Message], [MessageData], [ObjectData])
VALUES(@LogId, @OrderId, @BelID, @State, @Message, @MessageData, @ObjectData)
";
                    foreach (var logBelegData in this.BelegData)
                    {
                        parameter = new Dictionary<string, object>
                        {
                            { "@LogId", runtimelogId },
                            { "@OrderId", logBelegData.OrderId },
                            { "@BelID", logBelegData.BelID },
                            { "@State", logBelegData.State },
                            { "@Message", logBelegData.Message },
                            { "@MessageData", logBelegData.MessageData },
                            { "@ObjectData", logBelegData.ObjectData }
                        };

                        this.Framework.UIConnection.ExecuteSQL(sql, parameter);
                    }
                }
            }
            catch (Exception ex)
            {
                this.Log.Error(ex);
            }

            // Runs after the try/catch, so by default the collected entries are discarded even
            // when saving failed.
            if (reset)
            {
                this.Reset();
            }
        }

        /// <summary>
        /// Returns every property to its default but keeps this instance, so Current still refers
        /// to it.
        /// </summary>
        public void Reset()
        {
            this.Log.Debug("Lösche Runtimelog");

            this.TaskId = 0;
            this.PluginId = Guid.Empty;
            this.ChildId = Guid.Empty;
            this.Timer = null;
            this.BelegData = null;
            this.DefaultData = null;
            this.ShouldSaveData = false;
        }
    }
}

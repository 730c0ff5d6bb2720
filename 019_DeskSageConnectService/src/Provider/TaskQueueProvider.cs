/*
 * Manages the DDGSC_TasksQueue and DDGSC_Tasks_Start rows of one client for one service key.
 * TakeDirectStarts reads and deletes the direct starts of this service's tasks, and AddToQueue
 * enqueues each task at most once. GetNext then yields the oldest queued task of this service, and
 * Remove drops it. Each call opens and closes its own connection.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using System.Collections.Generic;
using System.Data;

namespace Desk.SageConnect.Service.Provider
{
    /// <summary>
    /// Warteschlange der fälligen Tasks eines Dienstes (DDGSC_TasksQueue) je Mandant. Ein Dienst
    /// sieht nur die Tasks, deren Key sein ServiceKey ist.
    /// </summary>
    internal class TaskQueueProvider : FrameworkProvider
    {
        #region Member

        private readonly string _serviceKey;

        #endregion Member

        #region Constructor

        public static TaskQueueProvider Create(string serviceKey, IFramework framework, ILogProvider log)
        {
            return new TaskQueueProvider(serviceKey, framework, log);
        }

        public TaskQueueProvider(string serviceKey, IFramework framework, ILogProvider log)
            : base(framework, log)
        {
            _serviceKey = serviceKey;
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Stellt den Task in die Warteschlange, wenn er dort nicht schon wartet.
        /// </summary>
        public void AddToQueue(int taskId)
        {
            using (IDbConnection connection = Framework.CreateConnection())
            {
                var parameter = new Dictionary<string, object>
                {
                    ["@TaskId"] = taskId,
                    ["@Mandant"] = Framework.MandantId
                };

                // When no row exists, the query returns null, which GetValueOrDefault turns into
                // 0, meaning "not queued". The check and the insert are separate statements.
                if (connection.ExecuteScalar<int?>(@"SELECT TOP 1 [Id] FROM [DDGSC_TasksQueue] WHERE [TaskId] = @TaskId AND [Mandant] = @Mandant", parameter).GetValueOrDefault() == 0)
                {
                    Log.Debug($"[{Framework.MandantId}] Warteschlange: {taskId}");
                    connection.ExecuteSQL(@"INSERT INTO [DDGSC_TasksQueue] ([TaskId], [Added], [Mandant]) VALUES (@TaskId, GETDATE(), @Mandant)", parameter);
                }
            }
        }

        /// <summary>
        /// Der am längsten wartende Task dieses Dienstes, oder null.
        /// </summary>
        public int? GetNext()
        {
            using (IDbConnection connection = Framework.CreateConnection())
            {
                // ORDER BY q.[Id] makes the oldest entry come first. The join limits the result to
                // tasks whose Key is this service's key. The method returns null when nothing is
                // waiting.
                return connection.ExecuteScalar<int?>(@"SELECT TOP 1 q.[TaskId] FROM [DDGSC_TasksQueue] q
                        INNER JOIN [DDGSC_Tasks] t ON t.[Id] = q.[TaskId]
                        WHERE q.[Mandant] = @Mandant AND t.[Key] = @Key ORDER BY q.[Id]",
                    new Dictionary<string, object> { ["@Mandant"] = Framework.MandantId, ["@Key"] = _serviceKey });
            }
        }

        public void Remove(int taskId)
        {
            using (IDbConnection connection = Framework.CreateConnection())
            {
                // Deletes every queue row of this task for this client, not just one row.
                connection.ExecuteSQL(@"DELETE FROM [DDGSC_TasksQueue] WHERE [TaskId] = @TaskId AND [Mandant] = @Mandant",
                    new Dictionary<string, object> { ["@TaskId"] = taskId, ["@Mandant"] = Framework.MandantId });
            }
        }

        /// <summary>
        /// Liest die Direktstarts dieses Dienstes (von der Oberfläche in DDGSC_Tasks_Start
        /// eingetragen) und löscht sie dort.
        /// </summary>
        public List<int> TakeDirectStarts()
        {
            using (IDbConnection connection = Framework.CreateConnection())
            {
                var parameter = new Dictionary<string, object> { ["@Mandant"] = Framework.MandantId, ["@Key"] = _serviceKey };
                // The join limits the rows to tasks whose Key is this service's key. If a task was
                // entered more than once, its id appears more than once in the list.
                List<int> tasks = connection.GetSimpleList<int>(@"SELECT s.[TaskId] FROM [DDGSC_Tasks_Start] s
                        INNER JOIN [DDGSC_Tasks] t ON t.[Id] = s.[TaskId]
                        WHERE s.[Mandant] = @Mandant AND t.[Key] = @Key", parameter);

                // Each delete removes all rows of that task id, so a task id that appears twice
                // leads to a second delete that matches nothing.
                foreach (int taskId in tasks)
                    connection.ExecuteSQL(@"DELETE FROM [DDGSC_Tasks_Start] WHERE [TaskId] = @TaskId AND [Mandant] = @Mandant",
                        new Dictionary<string, object> { ["@TaskId"] = taskId, ["@Mandant"] = Framework.MandantId });

                return tasks;
            }
        }

        #endregion Methods
    }
}

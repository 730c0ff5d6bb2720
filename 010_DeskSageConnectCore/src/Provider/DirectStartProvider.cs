/*
 * Lists the configured tasks as DirectStartTask objects and queues tasks for direct start by
 * inserting rows into DDGSC_Tasks_Start. LoadTasks wraps each task from
 * TaskSettingsProvider.LoadAll and returns an empty list instead of null. SaveTasks queues each
 * given task over one connection and skips tasks that already have a row.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Desk.Essentials;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;

namespace Desk.SageConnect.Core.Provider
{
    public class DirectStartProvider : FrameworkProvider
    {
        public DirectStartProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }

        public List<DirectStartTask> LoadTasks()
        {
            List<DDGSC_TaskSQL> tasks = TaskSettingsProvider.Create(Framework, Log).LoadAll();

            if (tasks != null && tasks.Any())
            {
                return tasks.Select(a => new DirectStartTask(a)).ToList();
            }

            return new List<DirectStartTask>();
        }

        public void SaveTask(DirectStartTask task)
        {
            this.SaveTasks(new List<DirectStartTask> { task });
        }

        /// <summary>
        /// The connection is opened once for all tasks and disposed at the end, even if a statement
        /// throws partway through.
        /// </summary>
        public void SaveTasks(List<DirectStartTask> tasks)
        {
            using (IDbConnection connection = this.Framework.CreateConnection())
            {
                foreach (var task in tasks)
                {
                    var parameter = new Dictionary<string, object>
                    {
                        ["@task"] = task.Id,
                        ["@Mandant"] = this.Framework.MandantId
                    };

                    // GetValueOrDefault turns "no row" (null) into 0, which triggers the insert.
                    // Any existing row for the TaskId, whatever its Mandant, suppresses the
                    // insert.
                    if (connection.ExecuteScalar<int?>(@"SELECT TOP 1 [Id] FROM [DDGSC_Tasks_Start] WHERE [TaskId] = @task", parameter).GetValueOrDefault() == 0)
                    {
                        // Added takes the database server's time, and Mandant comes from the
                        // framework.
                        connection.ExecuteSQL(@"INSERT INTO [DDGSC_Tasks_Start] ([TaskId], [Added], [Mandant]) VALUES (@task, GETDATE(), @Mandant)", parameter);
                    }
                }
            }
        }
    }
}

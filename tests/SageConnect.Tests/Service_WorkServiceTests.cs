using System;
using System.Collections.Generic;
using System.Threading;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Service.Services;
using Xunit;

namespace SageConnect.Tests
{
    public class Service_WorkServiceTests
    {
        private class Service_TestPlugin : ISageConnectServicePlugin
        {
            public Guid Id { get; } = Guid.NewGuid();
            public string Name => "Export";
            public int TaskId { get; private set; }

            public bool Execute(int taskId, IFramework _framework, ILogProvider _log)
            {
                TaskId = taskId;
                return true;
            }
        }

        [Fact]
        public void QueuedTask_RunsItsPluginAndRaisesTaskCompleted()
        {
            var plugin = new Service_TestPlugin();
            var framework = new Service_TestFramework(sql =>
                sql.Contains("[DDGSC_TasksQueue]") ? Service_TestFramework.Row(("TaskId", 42))
                : sql.Contains("FROM [DDGSC_Tasks]") ? Service_TestFramework.Row(("Id", 42), ("PluginId", plugin.Id), ("Active", true), ("Key", "Test"), ("Name", "Export"), ("Mandant", (short)1))
                : null);
            var finished = new ManualResetEventSlim();
            int completed = 0;

            using (var work = new WorkService("Test", framework, new Service_TestLog()) { Plugins = new List<ISageConnectServicePlugin> { plugin } })
            {
                work.TaskCompleted += (s, e) => { completed = e.TaskId; finished.Set(); };
                work.SchedularCallback(null);

                Assert.True(finished.Wait(10000));
            }
            Assert.Equal(42, plugin.TaskId);
            Assert.Equal(42, completed);
        }
    }
}

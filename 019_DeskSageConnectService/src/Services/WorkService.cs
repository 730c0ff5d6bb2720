/*
 * Polls the task queue on a one-shot timer that is re-armed after each callback, and runs the next
 * task on its own thread with the matching service plugin. The constructor loads the plugins and
 * arms the timer. Each tick runs Run, which does nothing after Dispose or while IsWorking is set,
 * and otherwise takes the next task id and removes it from the queue before starting the thread.
 * Execute loads the task, picks the plugin by PluginId, runs it and raises TaskCompleted once the
 * plugin returns, whatever its result; IsWorking is cleared on every path. Dispose stops further
 * re-arming.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Service.Models;
using Desk.SageConnect.Service.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Desk.SageConnect.Service.Services
{
    /// <summary>
    /// Arbeitet die Warteschlange eines Mandanten ab: nimmt alle 20 Sekunden den nächsten Task
    /// dieses Dienstes, führt ihn mit dem Service-Plugin aus, dessen Id der Task nennt, und meldet
    /// TaskCompleted. Es läuft immer nur ein Task je Mandant.
    /// </summary>
    internal class WorkService : IDisposable
    {
        #region Member

        private readonly string _serviceKey;
        private readonly IFramework _framework;
        private readonly ILogProvider _log;
        /// <summary>
        /// One-shot timer (period Infinite), replaced by a new instance after every callback, so
        /// the timer itself never fires while a callback is still running.
        /// </summary>
        private Timer _timerWork;
        private bool _disposed;

        /// <summary>
        /// Delay before each tick: 20 * 1000 = 20000 ms, counted from the end of the previous
        /// callback.
        /// </summary>
        private const int SCHEDULE_SECONDS = 20;

        public event EventHandler<TaskFinishedEvent> TaskCompleted;

        #endregion Member

        #region Constructor

        public WorkService(string serviceKey, IFramework framework, ILogProvider log)
        {
            _serviceKey = serviceKey;
            _framework = framework;
            _log = log;
            // Loaded once per instance; a task whose PluginId is not in this list is logged and
            // dropped.
            Plugins = ServicePluginProvider.Create(log).Plugins;
            // The first tick comes 20 seconds after construction; an immediate run needs a direct
            // call to SchedularCallback.
            ScheduleService();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Läuft gerade ein Task?
        /// </summary>
        public bool IsWorking { get; private set; }

        /// <summary>
        /// Die Service-Plugins (desk.sageconnect.*.dll).
        /// </summary>
        internal List<ISageConnectServicePlugin> Plugins { get; set; }

        #endregion Properties

        #region Methods

        private void ScheduleService()
        {
            // After Dispose no new timer is created, which ends the polling loop.
            if (_disposed)
                return;

            try
            {
                _timerWork?.Dispose();
                _timerWork = new Timer(new TimerCallback(SchedularCallback));
                // Fires once after 20000 ms; polling goes on only because SchedularCallback calls
                // ScheduleService again.
                _timerWork.Change(SCHEDULE_SECONDS * 1000, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        /// <summary>
        /// Ein Lauf des Timers; WinService ruft ihn auch direkt, um einen Autostart sofort
        /// auszuführen.
        /// </summary>
        public void SchedularCallback(object state)
        {
            try
            {
                Run();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
            finally
            {
                // Re-arming in finally keeps polling even when Run throws; an exception inside
                // ScheduleService is only logged, and then no timer is left.
                ScheduleService();
            }
        }

        private void Run()
        {
            // While a task thread runs, ticks return without reading the queue.
            if (_disposed || IsWorking)
                return;

            TaskQueueProvider queue = TaskQueueProvider.Create(_serviceKey, _framework, _log);
            int? taskId = queue.GetNext();
            if (!taskId.HasValue)
                return;

            // Removed before it runs: if the task or its plugin is not found, or execution throws,
            // it is not put back.
            queue.Remove(taskId.Value);

            // Der Task läuft in einem eigenen Thread, damit der Timer weiterläuft; IsWorking hält
            // den nächsten zurück.
            IsWorking = true;
            // A new Thread is a foreground thread by default, so a running task keeps the process
            // alive until it ends.
            var thread = new Thread(() => Execute(taskId.Value));
            thread.Start();
        }

        private void Execute(int taskId)
        {
            try
            {
                DDGSC_TaskSQL task = TaskSettingsProvider.Create(_framework, _log).LoadByID(taskId);
                if (task == null)
                {
                    _log.Error($"[{_framework.MandantId}] Der Task mit der Id '{taskId}' wurde nicht gefunden.");
                    return;
                }

                // A null Plugins list counts as a missing plugin; with duplicate Ids the first
                // match wins.
                ISageConnectServicePlugin plugin = Plugins?.FirstOrDefault(p => p.Id == task.PluginId);
                if (plugin == null)
                {
                    _log.Error($"[{_framework.MandantId}] Für den Task '{task.Name}' wurde das Plugin '{task.PluginId}' nicht gefunden.");
                    return;
                }

                _log.Info($"[{_framework.MandantId}] Starte Task '{task.Name}' ({plugin.Name})");
                // The result only changes the log text; TaskCompleted is raised in both cases.
                bool result = plugin.Execute(task.Id, _framework, _log);
                _log.Info($"[{_framework.MandantId}] Task '{task.Name}' beendet: " + (result ? "erfolgreich" : "fehlerhaft"));

                // Raised on the task thread, not on the timer thread.
                TaskCompleted?.Invoke(this, new TaskFinishedEvent() { TaskId = task.Id });
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
            finally
            {
                // Runs on every exit path, including the early returns, so the next tick can start
                // another task.
                IsWorking = false;
            }
        }

        public void Dispose()
        {
            // Set before disposing the timer so a callback already in progress does not re-arm it;
            // a task thread already running is not stopped and can still raise TaskCompleted.
            _disposed = true;
            _timerWork?.Dispose();
        }

        #endregion Methods
    }
}

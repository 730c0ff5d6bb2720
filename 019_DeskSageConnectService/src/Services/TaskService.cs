using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Service.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Desk.SageConnect.Service.Services
{
    /// <summary>
    /// Plant die Tasks eines Mandanten: prüft alle 20 Sekunden die aktiven Tasks dieses Dienstes
    /// gegen ihren Zeitplan und die Direktstarts und stellt fällige in die Warteschlange, die der
    /// WorkService abarbeitet.
    /// </summary>
    internal class TaskService : IDisposable
    {
        #region Member

        private readonly string _serviceKey;
        private readonly IFramework _framework;
        private readonly ILogProvider _log;
        private Timer _timerTasks;
        private bool _disposed;

        /// <summary>
        /// Minute, in der ein Task zuletzt eingestellt wurde (je Task-Id).
        /// </summary>
        private readonly Dictionary<int, DateTime> _lastStart = new Dictionary<int, DateTime>();

        private const int SCHEDULE_SECONDS = 20;

        #endregion Member

        #region Constructor

        public TaskService(string serviceKey, IFramework framework, ILogProvider log)
        {
            _serviceKey = serviceKey;
            _framework = framework;
            _log = log;
            ScheduleService();
        }

        #endregion Constructor

        #region Methods

        private void ScheduleService()
        {
            if (_disposed)
                return;

            try
            {
                // Einmaliger Timer, den jeder Lauf neu stellt.
                _timerTasks?.Dispose();
                _timerTasks = new Timer(new TimerCallback(SchedularCallback));
                _timerTasks.Change(SCHEDULE_SECONDS * 1000, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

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
                ScheduleService();
            }
        }

        private void Run()
        {
            if (_disposed)
                return;

            DateTime now = DateTime.Now;
            TaskQueueProvider queue = TaskQueueProvider.Create(_serviceKey, _framework, _log);

            foreach (int taskId in queue.TakeDirectStarts())
            {
                _log.Info($"[{_framework.MandantId}] Direktstart: {taskId}");
                queue.AddToQueue(taskId);
            }

            foreach (DDGSC_TaskSQL task in TaskSettingsProvider.Create(_framework, _log).LoadAllByKey(_serviceKey).Where(t => t.Active))
            {
                DDGSC_TaskSettings settings = new DDGSC_TaskSettings(task);
                DateTime? last = _lastStart.TryGetValue(task.Id, out DateTime value) ? value : (DateTime?)null;

                if (IsDue(settings.TaskData, now, last))
                {
                    _lastStart[task.Id] = Minute(now);
                    _log.Info($"[{_framework.MandantId}] Task fällig: {settings.Name}");
                    queue.AddToQueue(task.Id);
                }
            }
        }

        /// <summary>
        /// Ist der Task jetzt fällig? Nur an angehakten Wochentagen, höchstens einmal je Minute.
        /// Intervall: im Zeitfenster TimeStart bis TimeEnd, wenn seit dem letzten Start
        /// (oder seit Dienststart: nie) mindestens Intervall Minuten vergangen sind. Uhrzeit: in der
        /// Minute von Time. Die Tagesart (täglich, wöchentlich, monatlich) hat keine weiteren
        /// Angaben; es zählen die Wochentage.
        /// </summary>
        internal static bool IsDue(TaskSettings settings, DateTime now, DateTime? lastStart)
        {
            if (settings == null || !settings.IsChecked(now.DayOfWeek))
                return false;

            DateTime minute = Minute(now);
            if (lastStart.HasValue && lastStart.Value >= minute)
                return false;

            switch (settings.ExecuteType)
            {
                case ExecuteType.Intervall:
                    if (minute.TimeOfDay < Minute(settings.TimeStart).TimeOfDay || minute.TimeOfDay > Minute(settings.TimeEnd).TimeOfDay)
                        return false;
                    return !lastStart.HasValue || (minute - lastStart.Value).TotalMinutes >= settings.Intervall;

                case ExecuteType.Time:
                    return minute.TimeOfDay == Minute(settings.Time).TimeOfDay;

                default:
                    return false;
            }
        }

        private static DateTime Minute(DateTime value)
        {
            return new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
        }

        public void Dispose()
        {
            _disposed = true;
            _timerTasks?.Dispose();
        }

        #endregion Methods
    }
}

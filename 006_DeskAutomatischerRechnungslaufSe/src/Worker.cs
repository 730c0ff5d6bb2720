/*
 * Drives two periodic loops. The task loop is polled every 20 seconds and starts a scheduler pass
 * at most once per wall-clock minute. The system check runs every five hours and removes old PDF
 * export folders and old database log entries. Both loops use one-shot timers that their callbacks
 * rearm in a finally block, so the next tick is armed only after the callback returns and a
 * failure does not end the loop. Start runs the first pass of both. Each scheduler pass runs on
 * its own thread with its own logged-in Sage connector, which is logged out afterwards.
 */
using Desk.AutomatischerRechnungslauf.Core.Service;
using System;
using System.IO;
using System.ServiceProcess;
using System.Threading;

namespace Desk.AutomatischerRechnungslauf.Service
{
    class Worker
    {
        #region ctor

        /// <summary>
        /// Only logs the names of the installed printers, which needs App.Context to exist already.
        /// </summary>
        public Worker()
        {
            App.Context.Log.Info("Verfügbare Drucker:");
            var printers = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
            foreach (var printer in printers)
            {
                App.Context.Log.Info(printer.ToString());
            }
        }

        #endregion

        #region SystemCheck

        /// <summary>
        /// Creates a new one-shot timer due in 18000 seconds (five hours, 18,000,000 ms, well
        /// within int range) that calls ExecuteSystemCheck, which calls back here when done. A
        /// failure is logged and leaves the check unscheduled.
        /// </summary>
        public void StartSystemCheckTimer()
        {
            try
            {
                _timerSystemCheck = new Timer(new TimerCallback(ExecuteSystemCheck));
                var scheduledTime = DateTime.MinValue;
                scheduledTime = DateTime.Now.AddSeconds(18000);
                if (DateTime.Now > scheduledTime)
                {
                    //eigentlich sollte der Zeitpunkt jeweils in der Zukunft liegen
                    scheduledTime = scheduledTime.AddSeconds(18000);
                }

                var timeSpan = scheduledTime.Subtract(DateTime.Now);
                var dueTime = Convert.ToInt32(timeSpan.TotalMilliseconds);
                _timerSystemCheck.Change(dueTime, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                App.Context.Log.Error(ex);
            }
        }

        public void ExecuteSystemCheck(object state)
        {
            try
            {
                App.Context.Log.Info("Execute SystemCheck");
                try
                {
                    App.Context.Log.Info("Delete all temp directories older than 12 hours...");
                    // Only the direct subfolders of PDF_Export in the temp path are checked, by
                    // UTC creation time. A folder created 13 hours ago is deleted with its
                    // contents, while one created 11 hours ago is kept. Errors on a single folder,
                    // or a missing PDF_Export folder, are swallowed so the database cleanup still
                    // runs.
                    var directories = Directory.GetDirectories(Path.Combine(Core.Files.FolderProvider.GetTempPath(), "PDF_Export"));
                    foreach (var directory in directories)
                    {
                        var creationTime = Directory.GetCreationTimeUtc(directory);

                        if ((DateTime.UtcNow - creationTime).TotalHours >= 12)
                        {
                            try
                            {
                                App.Context.Log.Info("Deleting: " + directory);
                                Directory.Delete(directory, true);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
                catch
                {
                }

                Core.Sage.Contracts.ISageConnector sageConnector = null;
                Core.Database.ProcessLogProvider logProvider = null;

                try
                {
                    App.Context.Log.Info("Database-Logging Cleanup...");
                    
                    sageConnector = App.Context.GetNewLoggedInSageConnector();
                    logProvider = new Core.Database.ProcessLogProvider(sageConnector);
                    // A setting of 0 is read as 100 days.
                    var days = App.Context.ServiceSettings.Settings.DaysToKeepLogEntries;
                    if (days == 0)
                    {
                        days = 100;
                    }
                    App.Context.Log.Info($"Database-Logging deleted entries older than {days} days.");
                    logProvider.DeleteLogEntriesOlderThan(days);
                }
                catch (Exception ex)
                {
                    App.Context.Log.Error(ex);
                }
                finally
                {
                    if (logProvider != null)
                    {
                        logProvider = null;
                    }
                    // The connector is logged out here whether or not the cleanup succeeded.
                    if (sageConnector != null)
                    {
                        sageConnector.Logout();
                        sageConnector = null;
                    }
                    GC.Collect();
                }

                App.Context.Log.Info("Done SystemCheck");
            }
            finally
            {
                // Rearms the five-hour timer even when the check threw.
                StartSystemCheckTimer();
            }
        }

        #endregion

        #region Start / Stop

        /// <summary>
        /// Runs the system check on the caller's thread, then the first task callback. That
        /// callback starts a scheduler thread and arms the 20-second timer.
        /// </summary>
        public void Start()
        {
            ExecuteSystemCheck(null);
            SchedularCallback(null);
        }

        /// <summary>
        /// Disposing _timerTasks stops further task ticks; a scheduler thread that has already
        /// started keeps running.
        /// </summary>
        public void Stop()
        {
            App.Context.Log.Debug("Worker.Stop");
            _timerTasks.Dispose();
        }

        #endregion

        #region Timer

        protected Timer _timerTasks;
        protected Timer _timerSystemCheck;
        private DateTime? lastExecution;

        /// <summary>
        /// Replaces _timerTasks with a new one-shot timer due in 20 seconds. If arming fails, no
        /// further tick would come, so the error is logged and, when running as a service, the
        /// service is stopped.
        /// </summary>
        private void ScheduleService()
        {
            try
            {
                _timerTasks = new Timer(new TimerCallback(SchedularCallback));
                var scheduledTime = DateTime.MinValue;

                scheduledTime = DateTime.Now.AddSeconds(20);
                if (DateTime.Now > scheduledTime)
                {
                    //eigentlich sollte der Zeitpunkt jeweils in der Zukunft liegen
                    scheduledTime = scheduledTime.AddSeconds(20);
                }

                var timeSpan = scheduledTime.Subtract(DateTime.Now);
                var schedule = string.Format("{0} Tag(e) {1} Stunde(n) {2} Minute(n) {3} Sekunde(n)", timeSpan.Days, timeSpan.Hours, timeSpan.Minutes, timeSpan.Seconds);
                App.Context.Log.Debug("Nächster Prüfungslauf am: " + DateTime.Now.Add(timeSpan).ToShortDateString() + " um " + DateTime.Now.Add(timeSpan).ToLongTimeString() + " Uhr");
                var dueTime = Convert.ToInt32(timeSpan.TotalMilliseconds);
                _timerTasks.Change(dueTime, Timeout.Infinite);
            }
            catch (Exception ex)
            {
                App.Context.Log.Error(ex);
                StopService();
            }
        }

        /// <summary>
        /// Stops the installed service by name. In an interactive session it does nothing.
        /// </summary>
        private void StopService()
        {
            if (!Environment.UserInteractive)
            {
                using (ServiceController serviceController = new ServiceController("Desk.AutomatischerRechnungslauf.Service"))
                {
                    serviceController.Stop();
                }
            }
        }

        /// <summary>
        /// The finally block rearms the timer even when Run throws, which keeps the loop alive.
        /// </summary>
        private void SchedularCallback(object e)
        {
            try
            {
                Run();
            }
            catch (Exception ex)
            {
                App.Context.Log.Error(ex);
            }
            finally
            {
                ScheduleService();
            }
        }

        private void Run()
        {
            try
            {
                // Truncates the current time to the minute, so 14:05:37 becomes 14:05:00. Ticks
                // come about every 20 seconds, so usually two or three fall within one minute, and
                // all but the first return here.
                DateTime executionTimestamp = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
                if ((this.lastExecution.HasValue) && (this.lastExecution.Value == executionTimestamp))
                {
                    return;
                }

                // The scheduler pass runs on a separate thread so the timer callback returns at
                // once. Run does not wait for it, and exceptions inside the thread are logged
                // there, not by the callers above.
                var thread = new Thread(() =>
                {
                    Core.Sage.Contracts.ISageConnector sageConnector = null;
                    try
                    {
                        sageConnector = App.Context.GetNewLoggedInSageConnector();
                        using (var scheduler = new Core.Service.ServiceScheduler(App.Context.Log, sageConnector))
                        {
                            scheduler.RunOnce();
                        }
                    }
                    catch (Exception ex)
                    {
                        App.Context.Log.Error(ex);
                    }
                    finally
                    {
                        if (sageConnector != null)
                        {
                            sageConnector.Logout();
                        }
                    }
                });
                thread.Start();

                // Set only after the thread has started, so a failed Thread.Start leaves the
                // minute open for the next tick.
                this.lastExecution = executionTimestamp;
            }
            catch (Exception ex)
            {
                App.Context.Log.Error(ex);
            }
        }

        #endregion
    }
}

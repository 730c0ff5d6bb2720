/*
 * Keeps the stored licenses refreshed on a 15-day cycle. Start reads the last-update time from the
 * registry provider. If that time is missing or at least 15 days old, a timer fires after 20
 * seconds; otherwise the timer is set for the time that remains. Each timer tick, and custom
 * command 131, fetches licenses over SOAP, writes them through the registry provider, reloads the
 * product cache, records the current time and schedules the next run from that time. The one timer
 * field is shared by Start, ScheduleUpdate, OnTimerElapsed and Stop2.
 */
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using LicensingHost;
using System;
using System.Timers;

namespace LicenseSync
{
    class LicenseSyncManager
    {
        private ILogger Log => ServiceProgram.Context.Log;
        private IServiceConfiguration Configuration => ServiceProgram.Context.ServiceConfiguration;
        private TimeSpan UpdateInterval => TimeSpan.FromDays(15);

        private System.Timers.Timer updateTimer;

        public void Start()
        {
            // When the online service is disabled, no timer is created, so Stop2 then only logs
            // and collects garbage.
            if (Configuration.DisableOnlineService)
            {
                Log.Warn("Online-Service has been disabled in configuration!");
                return;
            }

            Log.Info("Starting...");

            var lastUpate = GetLastUpdate();

            if (IsOutdatet(lastUpate))
            {
                Log.Warn("CWREi8pamN: " + lastUpate.ToString());
                Log.Warn("Updating licenses...");

                updateTimer = new System.Timers.Timer();
                updateTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);

                // 20000 ms is 20 seconds; when it fires, OnTimerElapsed syncs and replaces this
                // interval with the regular 15-day schedule.
                updateTimer.Interval = 20000;
                updateTimer.Start();
            }
            else
            {
                ScheduleUpdate(lastUpate);
            }
            
            Log.Info("Start OK");
        }

        public void HandleCustomCommand(int command)
        {
            if (command == 131)
            {
                // Runs the same sequence as OnTimerElapsed, but on the caller's thread;
                // ScheduleNextUpdate reuses the existing timer if Start created one.
                GetAndStoreLicenses();
                SetLastUpdate(DateTime.Now);
                ScheduleNextUpdate();

                return;
            }

            Log.Error("Unknown event called: " + command.ToString() + "!");
        }

        public void Stop2()
        {
            Log.Info("Stopping module...");

            try
            {
                updateTimer?.Stop();
                updateTimer?.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            Log.Debug("Call garbage-collector...");
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }

        private bool IsOutdatet(DateTime? lastUpdate)
        {
            // Subtracting from the nullable yields a nullable TimeSpan, which is why null is
            // checked first; an update exactly 15 days old already counts as outdated.
            if (lastUpdate == null || (DateTime.Now - lastUpdate >= UpdateInterval))
            {
                return true;
            }

            return false;
        }

        private void ScheduleNextUpdate()
        {
            ScheduleUpdate(GetLastUpdate());
        }

        private void ScheduleUpdate(DateTime? lastUpdate)
        {
            if (updateTimer == null)
            {
                updateTimer = new System.Timers.Timer();
                updateTimer.Elapsed += new ElapsedEventHandler(OnTimerElapsed);
            }

            if (lastUpdate == null) { lastUpdate = DateTime.Now; }
            // Example: a last update 10 days ago gives a date 5 days ahead and a workDuration of
            // about 432,000,000 ms; with no recorded update the wait is the full 15 days,
            // 1,296,000,000 ms.
            var date = lastUpdate.Value + UpdateInterval;

            var workDuration = (date - DateTime.Now).TotalMilliseconds;

            Log.Info("Scheduled update: " + (DateTime.Now.AddMilliseconds(workDuration)).ToString());

            // Setting Interval on a timer that is already running restarts its countdown from the
            // new value.
            updateTimer.Interval = workDuration;
            updateTimer.Start();
        }

        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first keeps the auto-resetting timer from firing again while the sync runs;
            // ScheduleNextUpdate starts it again with a fresh interval.
            updateTimer.Stop();
            GetAndStoreLicenses();
            // The time is recorded even when GetAndStoreLicenses only logged an error, so the next
            // attempt comes 15 days later.
            SetLastUpdate(DateTime.Now);
            ScheduleNextUpdate();
        }

        private void GetAndStoreLicenses()
        {
            Log.Info("GetAndStoreLicenses...");

            var count = 0;
            try
            {
                // The licenses are written and the cache is reloaded only if reading succeeds; an
                // exception in any of these steps is logged and not rethrown.
                var licenses = new Soap(ServiceProgram.Context).ReadLicenseData();
                new LizenzRegistryProvider(ServiceProgram.Context).WriteLicenses(licenses);

                count = licenses.Count;

                ProductCaching.ProductCache.Reload();

                Log.Info($"GetAndStoreLicenses returned {count} licenses!");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        private DateTime? GetLastUpdate()
        {
            var outp = new LizenzRegistryProvider(ServiceProgram.Context).LastUpdate;

            // A stored DateTime.MinValue is treated as no update, so Start syncs after the short
            // 20-second delay.
            if (outp == null || outp == DateTime.MinValue)
            {
                return null;
            }

            return outp;
        }

        private void SetLastUpdate(DateTime? value)
        {
            var provider = new LizenzRegistryProvider(ServiceProgram.Context);

            if (value == null || value == DateTime.MinValue)
            {
                provider.LastUpdate = null;
            }
            else
            {
                provider.LastUpdate = value;
            }
        }
    }
}

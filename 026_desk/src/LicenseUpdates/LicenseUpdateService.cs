/*
 * Keeps the locally stored license data refreshed from the server on a 15-day cycle, using one
 * System.Timers.Timer. CheckForUpdates reads the last update time from the registry provider. It
 * then schedules either a catch-up run 20 seconds out or a run when the rest of the interval has
 * passed. Each timer tick, and each custom command 131, downloads the licenses, stores them,
 * records the new time and reschedules. Logging, configuration and the application context all
 * come from Program.appContext, so Main must have set it first.
 */
using System;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using acPyKHywUxdkefB8xg5;
using LicensingHost;

namespace LicenseUpdates
{
    internal class LicenseUpdateService
    {
        /// <summary>
        /// Created by CheckForUpdates or SetTimerToNextStart and reused after that; it stays null
        /// until then, which Shutdown allows for.
        /// </summary>
        private System.Timers.Timer serviceTimer;

        #region Fassade

        private desk.LicensingSystem.Core.Contracts.ILogger Log
        {
            get { return Program.appContext.Log; }
        }
        private desk.LicensingSystem.Core.Contracts.IServiceConfiguration Config
        {
            get { return Program.appContext.ServiceConfiguration; }
        }

        /// <summary>
        /// Fixed refresh period: 15 days is 1,296,000,000 ms, still below Int32.MaxValue
        /// milliseconds.
        /// </summary>
        private TimeSpan Interval
        {
            get { return TimeSpan.FromDays(15); }
        }

        #endregion


        #region ServiceControl-Methods

        public void CheckForUpdates()
        {
            // When the online service is disabled no timer is created, so only command 131 can
            // still trigger an update.
            if (Config.DisableOnlineService)
            {
                Log.Warn("Hostservice deaktiviert! Neustart des Services oder manueller Programmstart notwendig.");
                return;
            }

            Log.Info("Prüfe, ob Lizenzdaten aktualisiert werden müssen.");
            DateTime? lastRun = LastUpdate;
            // Example: a last update 16 days ago, or none recorded, takes this branch; 10 days ago
            // goes to the else branch and waits the remaining 5 days.
            if (IsTimeToUpdate(lastRun))
            {
                Log.Warn("Lizenzdaten sind aufgrund der Applikationsrestarts veraltet: " + lastRun.ToString());
                Log.Warn("Aktualisiere Lizenzdaten NACH dem im Intervall vorgegebenem Zeitraum: ");
                serviceTimer = new System.Timers.Timer();
                serviceTimer.Elapsed += OnTimer;
                // Startup returns at once and the update runs 20 s later; OnTimer then replaces
                // this short interval with one computed from the new LastUpdate.
                serviceTimer.Interval = 20000;// in 20 Sekunden updaten
                serviceTimer.Start();
            }
            else
            {
                SetTimerToNextStart(lastRun);
            }

            Log.Info("Timer gestartet.");
        }

        public void Shutdown()
        {
            Log.Info("Hostservice beenden.");
            try
            {
                // Null-conditional because no timer exists if the online service was disabled.
                this.serviceTimer?.Stop();
                this.serviceTimer?.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            Log.Debug("Systemnachricht: Rufe Garbage Collector auf");
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Lets an external service-control command force an immediate refresh; only 131 is
        /// handled, and any other value is just logged.
        /// </summary>
        public void OnCustomCommand(int command)
        {
            if (command == 131)
            {
                UpdateLizenzdaten();
                LastUpdate = DateTime.Now;
                // Reschedules about 15 days from the time just stored, and creates the timer if
                // CheckForUpdates never did.
                SetTimerToNextStart();
            }
            else
                Log.Error("Hostservice Fehler: Re-Aktivierung des Hostservice fehlgeschlagen - nicht implementiert: " + command.ToString() + " Kommando von Remoteservice!");
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Null means no update is recorded, and LastUpdate also maps MinValue to null, so that
        /// counts as due; otherwise the update is due once at least Interval has passed.
        /// </summary>
        private bool IsTimeToUpdate(DateTime? lastRun)
        {
            if (lastRun != null)
            {
                TimeSpan? differenz = (DateTime.Now - (lastRun ?? DateTime.MinValue));
                if (differenz >= Interval)
                {
                    return true;
                }
            }
            else
            {
                return true;
            }

            return false;
        }

        private void SetTimerToNextStart()
        {
            SetTimerToNextStart(LastUpdate);
        }

        /// <summary>
        /// Makes the timer fire at lastRun + Interval. Example: lastRun 3 days ago gives t of about
        /// 12 days in ms, and a null lastRun gives the full 15 days. Callers pass a time less than
        /// Interval old, so t stays positive.
        /// </summary>
        private void SetTimerToNextStart(DateTime? lastRun)
        {
            if (serviceTimer == null)
            {
                serviceTimer = new System.Timers.Timer();
                serviceTimer.Elapsed += OnTimer;
            }

            // Sicherheitsbesetzung, falls Datumswert nicht korrekt initialisiert wurde...
            if (lastRun == null)
                lastRun = DateTime.Now;

            //Berechnung: LastRun + Interval = NextRun.
            //Differenz zu NextRun = Timerinterval.
            double t = (((((DateTime)lastRun) + Interval) - DateTime.Now).TotalMilliseconds);
            Log.Info("Der nächste Timer wird in " + (DateTime.Now.AddMilliseconds(t)).ToString() + " ausgeführt.");
            serviceTimer.Interval = t;
            serviceTimer.Start();
        }

        private void OnTimer(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Stopped first so the repeating timer cannot fire again during the update;
            // SetTimerToNextStart restarts it with the new interval.
            serviceTimer.Stop();
            UpdateLizenzdaten();
            // Stored even when UpdateLizenzdaten only logged a failure, because that method
            // swallows exceptions, so the next attempt is a full Interval later.
            LastUpdate = DateTime.Now;
            SetTimerToNextStart();
        }

        /// <summary>
        /// Fetches licenses through Soap and writes them with LizenzRegistryProvider. It then
        /// clears LicenseSyncHelper's cache so later reads see the new data. Any exception is
        /// logged and not rethrown.
        /// </summary>
        private void UpdateLizenzdaten()
        {
            Log.Info("Aktualisiere Lizenzdaten vom Server.");

            int lizCount = 0;
            try
            {
                var lizdata = new Soap(Program.appContext).ReadLicenseData();
                new LizenzRegistryProvider(Program.appContext).WriteLicenses(lizdata);
                lizCount = lizdata.Count;
                LicenseSyncHelper.ClearCache();
                Log.Info(string.Format(@"{0} Lizenzen aktualisiert.", lizCount));
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Read and written through a new LizenzRegistryProvider on each access; DateTime.MinValue
        /// counts as no value in both directions, so callers only ever see null or a real time.
        /// </summary>
        private DateTime? LastUpdate
        {
            get
            {
                DateTime? lastUpdate = new LizenzRegistryProvider(Program.appContext).LastUpdate;
                if (lastUpdate == null || lastUpdate == DateTime.MinValue)
                    return null;

                return lastUpdate;
            }
            set
            {
                LizenzRegistryProvider lrp = new LizenzRegistryProvider(Program.appContext);
                if (value == null || value == DateTime.MinValue)
                    lrp.LastUpdate = null;
                else
                    lrp.LastUpdate = value;
            }
        }

        #endregion
    }
}

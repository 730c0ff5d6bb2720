/*
 * Owns one RestHost and one LicenseSyncManager and starts and stops them together. It is used both
 * by the Windows service and by the console mode.
 */
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Provider;
using LicensingHost;

namespace ServiceCoordination
{
    class Coordinator
    {
        RestHosting.RestHost restHost;
        LicenseSync.LicenseSyncManager licenseSyncManager;

        private ILogger Log => ServiceProgram.Context.Log;
        private desk.LicensingSystem.Core.Contracts.IServiceConfiguration Configuration => ServiceProgram.Context.ServiceConfiguration;

        public void Start()
        {
            Log.Info("Service::Start");

            // Stop leaves both fields set, so after a pause, the next Start stops each component a
            // second time here before replacing it.
            if (restHost != null)
            {
                Log.Warn("HttpServer is already running. Try to stop and reinit it...");
                restHost.Stop();
                restHost = null;
            }

            if (licenseSyncManager != null)
            {
                Log.Warn("LicenseUpdater is already running. Try to stop and reinit it...");
                licenseSyncManager.Stop2();
                licenseSyncManager = null;
            }

            restHost = new RestHosting.RestHost();
            licenseSyncManager = new LicenseSync.LicenseSyncManager();

            Log.Info("Service::Start");
            // The REST server thread is launched before the license sync reads its last update;
            // both calls return without waiting.
            restHost.Start();
            licenseSyncManager.Start();
        }

        internal void HandleCommand(int command)
        {
            Log.Debug(string.Format("Service::CustomCommand {0}", command));
            // licenseSyncManager is assigned only in Start, so a command that arrives before Start
            // meets a null field.
            licenseSyncManager.HandleCustomCommand(command);
        }

        public void Stop()
        {
            Log.Info("Service::Stop");

            restHost?.Stop();
            licenseSyncManager?.Stop2();
        }
    }
}

/*
 * Windows service wrapper that builds its own logger from config/logger-config.json under the
 * application path. It forwards start, stop, pause, continue and custom commands to a single
 * Coordinator. Pause is handled as a stop and continue as a start.
 */
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using Desk.Essentials;
using ServiceCoordination;
using System.ComponentModel;
using System.IO;
using System.ServiceProcess;

namespace desk.LicensingSystem.Service
{
    public class Service : ServiceBase
    {
        private ILogger logger;
        private Coordinator coordinator;

        private IContainer components;

        public Service()
        {
            InitializeComponent();

            var fileName = Path.Combine(ApplicationData.AppPath, "config", "logger-config.json");
            try
            {
                // A null result falls back to LoggerConfiguration.Default; an exception goes to
                // the catch below instead.
                var config = fileName.DeserializeFileJson<LoggerConfiguration>();
                if (config == null) { config = LoggerConfiguration.Default; }

                logger = new LogProvider(config);
            }
            catch (System.Exception ex)
            {
                // If construction fails, the logger is built from the default configuration.
                logger = new LogProvider(LoggerConfiguration.Default);
                // The exception text is also appended to a fixed file on disk, one entry per
                // failure.
                File.AppendAllText("C:/ProgramData/GalroVia/ARC-SERVICE-ERROR.txt", ex.ToString() + System.Environment.NewLine);
            }

            logger.Info("Configuration:");

            // This one coordinator is reused on every OnStart and OnContinue, and its Start
            // replaces the components it holds.
            coordinator = new Coordinator();
        }

        protected override void OnCustomCommand(int command)
        {
            // The command goes to LicenseSyncManager before the base handler runs; only 131 starts
            // a sync, and any other value is logged as an error.
            coordinator.HandleCommand(command);
            base.OnCustomCommand(command);
        }

        protected override void OnStart(string[] args)
        {
            coordinator.Start();
        }

        protected override void OnPause()
        {
            coordinator.Stop();
        }

        protected override void OnContinue()
        {
            coordinator.Start();
        }

        protected override void OnStop()
        {
            coordinator.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ServiceName = "LicensingService";
        }
    }
}

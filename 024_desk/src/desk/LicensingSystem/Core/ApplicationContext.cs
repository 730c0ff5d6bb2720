using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.IO;

namespace desk.LicensingSystem.Core
{
    /// <summary>
    /// Shared state of a licensing program: its logger, the service configuration read from the
    /// registry and whether the manager password was entered.
    /// </summary>
    public class ApplicationContext
    {
        /// <summary>
        /// Logs through the loggers of AppPath\config\logger-config.json (or the default
        /// configuration) plus the given ones; a given logger named "SIMPLE" or "FILE" replaces the
        /// built-in one.
        /// </summary>
        public ApplicationContext(List<ILogger> overrideLoggers)
        {
            var config = Path.Combine(ApplicationData.AppPath, "config", "logger-config.json").DeserializeFileJson<LoggerConfiguration>();
            if (config == null) config = LoggerConfiguration.Default;

            this.Log = new LogProvider(config, overrideLoggers);
            this.ServiceConfiguration = this.ReadServiceConfiguration();
        }

        public ILogger Log { get; private set; }

        public IServiceConfiguration ServiceConfiguration { get; private set; }

        /// <summary>
        /// Set by the password dialogs once the manager password was entered or created.
        /// </summary>
        public bool PasswordValid { get; set; }

        /// <summary>
        /// Values stored in the registry (Settings) win; a value not stored keeps its default.
        /// </summary>
        private IServiceConfiguration ReadServiceConfiguration()
        {
            var config = Models.ServiceConfiguration.Default;
            var settings = new SettingsProvider(this);

            config.Customer = settings.Customer;
            config.CustomerId = settings.CustomerId;

            if (!string.IsNullOrWhiteSpace(settings.LicensingURL))
                config.LicensingURL = settings.LicensingURL;

            if (!string.IsNullOrWhiteSpace(settings.LocalHost))
                config.LocalHost = settings.LocalHost;

            if (settings.LocalPort > 0)
                config.LocalPort = settings.LocalPort.Value;

            config.DisableOnlineService = settings.DisableOnlineService ?? false;
            config.SystemName = Environment.MachineName;

            return config;
        }
    }
}

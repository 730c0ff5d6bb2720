/*
 * Starts and stops the REST service for one service key. Start logs in to the active client
 * connections and checks their tables. It then initializes the license and publishes settings,
 * log, clients and plugins to the static fields of RestRouteProvider. Only after that does it
 * start the Grapevine server. Stop reverses this.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Login;
using Desk.SageConnect.Login.contracts;
using Desk.SageConnect.Service.Provider;
using Desk.SageConnect.Service.Services;
using Grapevine.Server;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.RESTService
{
    /// <summary>
    /// Meldet die aktiven Mandanten-Verbindungen an, prüft Tabellen und Lizenz und startet den
    /// REST-Server auf Host und Port der Configuration.json.
    /// </summary>
    internal class RestServiceHost
    {
        #region Member

        private readonly ServiceSettings _config;
        private readonly ILogProvider _log;
        private MultipelClientFramework _framework;
        private RestServer _server;

        #endregion Member

        #region Constructor

        public RestServiceHost(ServiceSettings config, ILogProvider log)
        {
            _config = config;
            _log = log;
        }

        #endregion Constructor

        #region Methods

        public void Start()
        {
            _log.Info($"Starte REST-Dienst '{_config.ServiceKey}'...");

            _framework = new MultipelClientFramework(_log);
            // A failed login or table check is only logged. The license is still set up and the
            // server still starts, with whatever clients did log in.
            try
            {
                if (_framework.LoginConnections(BaseService.CreateSettings(_config)))
                {
                    foreach (IFramework item in _framework.Frameworks)
                        TableProvider.Create(item, _log).Execute();
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            // Die Lizenz prüft jede Anfrage (REST-GET / REST-POST).
            LicenseProvider.InitSilent(_log);
            _log.Info("Lizenz: " + LicenseProvider.LicenseText);

            // These fields must be set before _server.Start, because every request reads them.
            RestRouteProvider.Config = _config;
            RestRouteProvider.Log = _log;
            RestRouteProvider.Frameworks = _framework.Frameworks;
            RestRouteProvider.Plugins = RestServicePluginProvider.Create(_log).Plugins;

            _server = new RestServer(new ServerSettings()
            {
                EnableThrowingExceptions = true,
                Host = _config.Host,
                Logger = new GrapevineLogger(_log),
                Port = _config.Port.ToString()
            });
            _server.Router.Logger = new GrapevineLogger(_log);
            _server.Start();
        }

        /// <summary>
        /// The null checks cover a Stop without a completed Start. The server is stopped before the
        /// clients are disposed, so requests don't use closed connections.
        /// </summary>
        public void Stop()
        {
            _log.Info($"Stoppe REST-Dienst '{_config.ServiceKey}'...");
            _server?.Stop();
            _server?.Dispose();
            _framework?.Dispose();
            LicenseProvider.Dispose();
        }

        #endregion Methods
    }
}

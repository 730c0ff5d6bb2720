/*
 * Hosts a Grapevine REST server on the configured local host and port. StartHost runs RunServer on
 * a new thread, which builds and starts the server and stores it in _server for StopServer to stop
 * and dispose; errors on both paths are only logged.
 */
using Grapevine.Interfaces.Server;
using Grapevine.Interfaces.Shared;
using Grapevine.Server;
using Grapevine.Server.Attributes;
using Grapevine.Shared;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using System;
using System.Threading;

namespace LicensingRestHost
{
    class RestServiceHost
    {
        // Local variables
        RestServer _server;

        // Key variables
        ILogger _log => ServiceContext.Log;

        // Services variables
        IServiceConfiguration _config => ServiceContext.ServiceConfiguration;

        public void StartHost()
        {
            _log.Info("Starting Webserver");
            Thread oThread = new Thread(RunServer);
            // Returns at once; any startup failure is logged on the worker thread and never
            // reported to the caller.
            oThread.Start();
        }

        public void RunServer()
        {
            try
            {
                _server = new RestServer(new ServerSettings
                {
                    EnableThrowingExceptions = true,
                    Host = _config.LocalHost,
                    Logger = new GrapevineLogger(),
                    Port = _config.LocalPort.ToString()
                });

                // Router has a separate logger setting
                _server.Router.Logger = new GrapevineLogger();

                _server.Start();

                _log.Info("Webserver started");
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        public void StopServer()
        {
            _log.Info("Stopping Webserver");

            try
            {
                // If RunServer never assigned _server, this throws, and the catch below logs it.
                _server.Stop();
                _server.Dispose();
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            _log.Debug("Webserver stopped");

            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();
        }
    }
}

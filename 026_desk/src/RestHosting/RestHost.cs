/*
 * Runs the embedded Grapevine REST server on the host and port from the service configuration.
 * Start returns at once after starting a thread that builds and starts the server. Stop stops and
 * disposes the server and then forces a garbage collection.
 */
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Provider;
using Grapevine;
using Grapevine.Interfaces.Shared;
using Grapevine.Server;
using GrapevineLogging;
using LicensingHost;
using System;
using System.Threading;


namespace RestHosting
{
    class RestHost
    {
        private ILogger Log => ServiceProgram.Context.Log;
        private IServiceConfiguration Configuration => ServiceProgram.Context.ServiceConfiguration;

        private RestServer server;

        public void Start()
        {
            Log.Info("KITZi9ZK5yoZaxdl7o...");
            // Start does not wait for the server, so a failure in RunServer is only logged and
            // never reaches Coordinator.
            var thread = new System.Threading.Thread(RunServer);
            thread.Start();
        }

        public void RunServer()
        {
            try
            {
                this.server = new RestServer(new ServerSettings
                {
                    EnableThrowingExceptions = true,
                    Host = Configuration.LocalHost,
                    Logger = new GrapevineLoggerAdapter(),
                    Port = Configuration.LocalPort.ToString()
                });

                // The router gets its own adapter, so routing messages are logged as well as
                // server messages.
                this.server.Router.Logger = new GrapevineLoggerAdapter();

                this.server.Start();

                Log.Info("start-ok");
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        public void Stop()
        {
            Log.Info("Stopping web-service...");

            try
            {
                // If Stop runs before RunServer has assigned the server, the null access throws
                // and the exception is logged by the catch below.
                this.server.Stop();
                this.server.Dispose();
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }

            Log.Debug("Call garbage-collector...");
            System.GC.Collect();
            System.GC.WaitForPendingFinalizers();

        }
    }
}

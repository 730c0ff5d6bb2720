/*
 * Loads the settings stored beside the executable and runs the REST host in one of two ways. When
 * not launched through mono-service.exe, it runs in a console and logs to both log4net and the
 * console. In that mode it starts the host, waits for Enter and stops it. Otherwise it hands a
 * service wrapper to the service control manager and logs to log4net only.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Service.Provider;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceProcess;

namespace Desk.SageConnect.RESTService
{
    /// <summary>
    /// Start des REST-Dienstes: als Windows-Dienst (mono-service) oder im Terminal bis Enter.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Configuration.json liegt neben der exe (RESTServices\<Key>\).
            ServiceSettings config = ServiceSettings.Load(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

            // The check looks at the process's own first command-line element, not at args, which
            // never contains it.
            if (!Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe", StringComparison.OrdinalIgnoreCase))
            {
                Console.Title = "Desk.SageConnect.RESTService." + config.ServiceKey;
                ILogProvider log = LogProvider.CreateLogProvider(new List<ILogProvider>() { Log4NetLogProvider.Create(config.ServiceKey), new ConsoleLogger() { ShowDebug = config.Debug } });

                RestServiceHost host = new RestServiceHost(config, log);
                host.Start();
                Console.ReadLine();
                host.Stop();
            }
            else
            {
                ILogProvider log = LogProvider.CreateLogProvider(Log4NetLogProvider.Create(config.ServiceKey));
                // ServiceBase.Run blocks until the service is stopped; starting and stopping go
                // through RestWindowsService.
                ServiceBase.Run(new ServiceBase[] { new RestWindowsService(new RestServiceHost(config, log), config.ServiceKey) });
            }
        }
    }
}

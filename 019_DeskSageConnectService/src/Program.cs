/*
 * Loads the settings beside the executable and runs the task service either in a console until
 * Enter or under the service control manager. In both modes a numeric argument, if present, is
 * passed on as StartTask.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Service.Provider;
using Desk.SageConnect.Service.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;

namespace Desk.SageConnect.Service
{
    /// <summary>
    /// Start des Dienstes: als Windows-Dienst (mono-service) oder im Terminal bis Enter. Eine
    /// Zahl als Argument ist die Id eines Tasks, der sofort gestartet wird.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            // Configuration.json liegt neben der exe (Services\<Key>\).
            ServiceSettings config = ServiceSettings.Load(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));
            // Keeps the first argument that parses as an integer, still as a string. For example,
            // "abc 42 7" gives "42". It is null when args is empty or null.
            string task = args?.FirstOrDefault(a => int.TryParse(a, out _));

            if (!Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe", StringComparison.OrdinalIgnoreCase))
            {
                Console.Title = "Desk.SageConnect.Service." + config.ServiceKey;
                ILogProvider log = LogProvider.CreateLogProvider(new List<ILogProvider>() { Log4NetLogProvider.Create(config.ServiceKey), new ConsoleLogger() { ShowDebug = config.Debug } });

                WinService service = new WinService(config, log) { StartTask = task };
                // In console mode OnStart is called directly. OnStopSync then stops the service
                // after Enter, before the process exits.
                service.OnStart(args);
                Console.ReadLine();
                service.OnStopSync();
            }
            else
            {
                ILogProvider log = LogProvider.CreateLogProvider(Log4NetLogProvider.Create(config.ServiceKey));
                ServiceBase.Run(new ServiceBase[] { new WindowsService(new WinService(config, log) { StartTask = task }, config.ServiceKey) });
            }
        }
    }
}

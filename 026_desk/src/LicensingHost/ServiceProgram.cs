/*
 * Entry point that picks a run mode. For an interactive start, or a Mono start outside
 * mono-service, it builds a context with a console logger. From the joined arguments it then
 * installs or uninstalls the Windows service, runs the Coordinator in the console, or runs a
 * named-pipe log receiver. In any other start it builds a context without loggers and hands a
 * Service to ServiceBase.Run. The static Context assigned here is where LicenseSyncManager,
 * RestHost and Coordinator read their logger and configuration.
 */
using ConsoleLogging;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using ServiceCoordination;
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace LicensingHost
{
    class ServiceProgram
    {
        /// <summary>
        /// Assigned only in Main; the other classes read Log and ServiceConfiguration from it on
        /// every access, not once at construction.
        /// </summary>
        internal static ApplicationContext Context;

        private static System.Threading.Timer titleTimer;
        private static string consoleTitle;


        static ServiceProgram()
        {

            consoleTitle = (ApplicationData.AppName + "-ARC");

            // The lambda reads Context when an assembly is resolved, not when it is registered, so
            // resolves after Main has run see the context Main created.
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => AssemblyProvider.AssemblyResolve(Context, e);
        }

        /// <summary>
        /// Environment.UserInteractive, and under Mono every start that is not mono-service's.
        /// </summary>
        private static bool UserInteractive
        {
            get { return Environment.UserInteractive || (Type.GetType("Mono.Runtime") != null && !Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe", StringComparison.OrdinalIgnoreCase)); }
        }

        static void Main(string[] args)
        {
            if (UserInteractive)
            {
                Context = new ApplicationContext(new List<ILogger> { new ConsoleLogger() { Name = "SERVICE-CONSOLE" } });

                // The arguments are joined with spaces and trimmed, so "/i" and "/u" match only
                // when they are the whole command line; "pipe" and "PIPE" match as prefixes, in
                // only those two casings.
                string arg = String.Join(" ", args).Trim();

                if (arg == "/i")
                {
                    Install();
                }
                else if (arg == "/u")
                {
                    Uninstall();
                }
                else if (arg.StartsWith("pipe") || arg.StartsWith("PIPE"))
                {
                    RunConsole();
                }
                else if (arg.StartsWith("LOGGERPIPE"))
                {
                    RunLoggerPipe();
                }
                else
                {
                    // Any other argument, including none at all, ends up here.
                    RunLogReceiver();
                }
            }
            else
            {
                Context = new ApplicationContext(null);
                ServiceBase.Run(new ServiceBase[] { new desk.LicensingSystem.Service.Service() });
            }
        }

        static void Install()
        {
            try
            {
                Console.WriteLine("Installing: " + Assembly.GetExecutingAssembly().Location);
                // Registers the service from this assembly's own path and passes a name parameter
                // built from the application name; the installer tool finds ProjectInstaller
                // through its RunInstaller attribute.
                ManagedInstallerClass.InstallHelper(new String[] { $"/name={ApplicationData.AppName}_SERVICE", Assembly.GetExecutingAssembly().Location });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            // Waits three seconds after the attempt, whether it succeeded or failed, before Main
            // returns.
            Thread.Sleep(3000);
        }

        static void Uninstall()
        {
            try
            {
                Console.WriteLine("Uninstalling: " + Assembly.GetExecutingAssembly().Location);
                ManagedInstallerClass.InstallHelper(new String[] { "/u", $"/name={ApplicationData.AppName}_SERVICE", Assembly.GetExecutingAssembly().Location });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            Thread.Sleep(3000);
        }

        static void RunConsole()
        {
            // The title refresh starts at once and repeats every 500 ms; the static field keeps a
            // reference to the timer for as long as the console runs.
            titleTimer = new System.Threading.Timer(UpdateConsoleTitle);
            titleTimer.Change(0, 500);

            Coordinator om = new Coordinator();

            om.Start();

            // Blocks until Enter is pressed, then stops both components through the coordinator.
            Console.ReadLine();

            om.Stop();
        }

        static void RunLoggerPipe()
        {
        }

        static void ExitAfterDelay(int delay)
        {
            System.Threading.Timer exitTimer = new System.Threading.Timer(state => ExitApplication(), null, delay, -1);
        }

        static void ExitApplication()
        {
            Console.WriteLine("GOODBYE!");
            Environment.Exit(0);
        }

        static void UpdateConsoleTitle(object state)
        {
            Console.Title = (consoleTitle + " - " + DateTime.Now.ToString());
        }

        static void RunLogReceiver()
        {
            if (Desk.Essentials.SerializeExtensions.DeserializeFileJson<LoggerConfiguration>(System.IO.Path.Combine(ApplicationData.AppPath, "config", "logger-config.json")) == null)
            {
                _ = LoggerConfiguration.Default;
            }

            Console.WriteLine("READY...");

            // The receiver runs from Start until Enter is pressed and is then disposed.
            var pipe = new Desk.Essentials.Logging.SimpleLog.SimpleNamedPipeConsoleReceiver("test-logger", "console", true);
            pipe.Start();

            Console.ReadLine();

            pipe.Dispose();
        }
    }
}

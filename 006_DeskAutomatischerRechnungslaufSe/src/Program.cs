/*
 * Entry point that runs the invoicing worker in one of three modes: as a Windows service, or, when
 * started interactively, as a console program or a viewer for logged messages. The static
 * constructor hooks assembly resolution and unhandled-exception logging before Main runs. Main
 * then checks the license, creates the shared ServiceContext and picks the mode from the command
 * line and from whether the message queue is reachable. Later code reaches the context through
 * App.Context, so ServiceContext.Create has to run before any Worker is built.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Licensing;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;

namespace Desk.AutomatischerRechnungslauf.Service
{
    class App
    {
        /// <summary>
        /// Each read calls ServiceContext.Get(); nothing is cached in App.
        /// </summary>
        public static ServiceContext Context
        {
            get { return ServiceContext.Get(); }
        }


        /// <summary>
        /// Runs before Main, so assemblies loaded later can already be found by the folder search
        /// below. Exceptions that escape any thread of the AppDomain also reach ExceptionHandler.
        /// </summary>
        static App()
        {
            _messageQueueName = "Desk.AutomatischerRechnungslauf";

            var currentDomain = AppDomain.CurrentDomain;
            currentDomain.AssemblyResolve += LoadAssembliesFromFolder;
            currentDomain.UnhandledException += ExceptionHandler.OnUnhandledException;
        }

        static Assembly LoadAssembliesFromFolder(object sender, ResolveEventArgs args)
        {
            try
            {
                var assemblyFile = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "bin", new AssemblyName(args.Name).Name + ".dll");
                if (!File.Exists(assemblyFile))
                {
                    assemblyFile = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "Plugins", new AssemblyName(args.Name).Name + ".dll");
                }
                if (!File.Exists(assemblyFile))
                {
                    assemblyFile = Path.Combine(Path.Combine(Core.Files.FolderProvider.GetSageInstallationPath(), "Shared"), new AssemblyName(args.Name).Name + ".dll");
                }
                if (!File.Exists(assemblyFile))
                {
                    return null;
                }
                var assembly = Assembly.LoadFrom(assemblyFile);
                return assembly;
            }
            catch (Exception ex)
            {
                if (Environment.UserInteractive)
                {
                    Console.WriteLine("LoadAssembliesFromFolder-Error: {0}", ex);
                }
                return null;
            }
        }

        /// <summary>
        /// Environment.UserInteractive, and under Mono every start that is not mono-service's.
        /// </summary>
        private static bool UserInteractive
        {
            get { return Environment.UserInteractive || (Type.GetType("Mono.Runtime") != null && !Environment.GetCommandLineArgs()[0].EndsWith("mono-service.exe", StringComparison.OrdinalIgnoreCase)); }
        }

        private static void LogDebugTextConsole(string message)
        {
        }

        /// <summary>
        /// Without a license nothing is created and the process exits, printing the reason only
        /// when interactive.
        /// </summary>
        static void Main(string[] args)
        {
            LogDebugTextConsole("Start");
            LogDebugTextConsole("Prüfe Lizenz");
            string message;
            if (!LicenseProvider.IsLicensed(out message))
            {
                if (UserInteractive)
                {
                    Console.WriteLine(message);
                }
                return;
            }

            LogDebugTextConsole("Erstelle Context");
            // Must come before the Context reads below and before any Worker constructor, since
            // those log through App.Context.
            ServiceContext.Create();

            if (!Context.IsMessageQueueAvailable)
            {
                Context.Log.Warning("MessageQueue not available");
            }

            if (UserInteractive)
            {
                Console.Title = "Desk.AutomatischerRechnungslauf.Console";
                // The arguments are joined, trimmed and lowercased, so console mode is chosen when
                // the first argument starts with "--run", "--rum" or "--ran". For example, args
                // "--RUN 42" become "--run 42".
                var param = string.Join(" ", args)?.Trim().ToLower() ?? string.Empty;
                bool runAsConsole = param.StartsWith("--run") || param.StartsWith("--rum") || param.StartsWith("--ran");
                int? taskToStart = null;
                // The first argument that parses as an integer is taken as a single task id; with
                // args "--run 42", taskToStart becomes 42.
                if (args != null && args.Any())
                {
                    foreach (var arg in args)
                    {
                        int value;
                        if (!string.IsNullOrWhiteSpace(arg) && int.TryParse(arg, out value))
                        {
                            taskToStart = value;
                            break;
                        }
                    }
                }
                // Without a message queue, console mode is used even when no run switch was given.
                if (!Context.IsMessageQueueAvailable)
                {
                    runAsConsole = true;
                }

                if (runAsConsole)
                {
                    if (taskToStart.HasValue)
                    {
                        RunServiceAsConsole(taskToStart.Value);
                    }
                    else
                    {
                        RunServiceAsConsole();
                    }
                }
                else
                {
                    RunMessageQueueViewer();
                }
            }
            else
            {
                // Non-interactive starts go to the service control manager, which then calls
                // WindowsService.OnStart and OnStop.
                ServiceBase.Run(new ServiceBase[] { new WindowsService() });
            }
        }

        #region method

        /// <summary>
        /// Runs the full worker loop until Enter is pressed. A 500 ms timer rewrites the console
        /// title with the current time.
        /// </summary>
        static void RunServiceAsConsole()
        {
            _title = "Desk.AutomatischerRechnungslauf.Console";
            var timer = new Timer(state =>
            {
                Console.Title = $"{_title} - {DateTime.Now:HH:mm:ss}";
            }, null, 0, 500);

            var worker = new Worker();
            worker.Start();
            Console.ReadLine();
            worker.Stop();
            timer?.Dispose();
        }

        /// <summary>
        /// Runs one task by id once. It does a single system check, builds its own logged-in Sage
        /// connector and scheduler, starts the task and waits for a key. Errors are logged, not
        /// rethrown. ExecuteSystemCheck also arms the five-hour system-check timer, as it does
        /// after every check.
        /// </summary>
        static void RunServiceAsConsole(int id)
        {
            _title = $"Desk.AutomatischerRechnungslauf.Console (Einfacher Start für: {id})";
            Context.Log.Warning($"Einfacher Start für: '{id}'");
            var worker = new Worker();
            worker.ExecuteSystemCheck(null);

            try
            {
                Context.Log.Debug("Erstelle temporären Sage Context");
                var sageConnector = Context.GetNewLoggedInSageConnector();

                Context.Log.Debug("Erstelle temporären Scheduler");
                using (var scheduler = new Core.Service.ServiceScheduler(Context.Log, sageConnector))
                {
                    scheduler.StartTask(id);
                }

                Context.Log.Info("Abgeschlossen. Beliebige Taste zum beenden.");
                Console.ReadKey();
            }
            catch (Exception ex)
            {
                Context.Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows what MessagingLogReader reads until a key is pressed, with the same ticking title
        /// as console mode.
        /// </summary>
        private static void RunMessageQueueViewer()
        {
            _title = "Desk.AutomatischerRechnungslauf.Viewer";
            var timer = new Timer(state =>
            {
                Console.Title = $"{_title} - {DateTime.Now:HH:mm:ss}";
            }, null, 0, 500);

            Console.WriteLine("Warte auf Nachrichten...");
            using (var logReader = new MessagingLogReader())
            {
                logReader.Read();
                Console.ReadKey();
                timer?.Dispose();
            }
        }

        #endregion

        private static string _messageQueueName;
        private static string _title;
        private static Timer _titletimer;
    }
}

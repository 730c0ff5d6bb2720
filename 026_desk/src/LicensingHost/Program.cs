/*
 * Entry point of the licensing host. Started by the service control manager, it runs the Windows
 * service; started interactively, it picks a mode from the command line. The interactive modes
 * install or uninstall the service, run it as a console host until Enter is pressed, or show a
 * console viewer for log messages sent through a private message queue. The static constructor
 * ties assembly resolution to the shared appContext. Main sets appContext before any mode runs,
 * and other classes read it as Program.appContext.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using System.Reflection;
using System.Linq;
using System.Configuration.Install;
using System.Collections.Generic;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using Desk.Essentials;
using System.Messaging;
using System.Security.Principal;
using Logging;
using UkdSBfeo9yxiemlCcQu;

namespace LicensingHost
{
    class Program
    {
        /// <summary>
        /// Shared by the whole process; its logger list is null in service mode and holds a single
        /// ConsoleLogger in interactive mode.
        /// </summary>
        internal static ApplicationContext appContext;
        /// <summary>
        /// Kept in a static field so the title timer stays referenced and keeps firing while the
        /// console host runs.
        /// </summary>
        static Timer consoleTitleTimer;
        static string consoleTitle;

        static Program()
        {
            // The lambda reads appContext when a resolve happens rather than now, so any resolve
            // before Main assigns it passes null.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) => AssemblyProvider.AssemblyResolve(appContext, e);
            consoleTitle = ApplicationData.AppName + "-Service";
        }

        static void Main(string[] args)
        {
            if (Environment.UserInteractive)
            {
                appContext = new ApplicationContext(new List<ILogger> { new ConsoleLogger { Name = "ConsoleLog" } });
                // Arguments are joined and trimmed, so "--install" and "--uninstall" must be the
                // whole command line, while -c, --console and -m are prefix matches. "--console"
                // needs its own check because it does not start with "-c". Anything else,
                // including no arguments, opens the message viewer.
                string clArg = String.Join(" ", args).Trim();
                if (clArg == "--install")
                {
                    InstallService();
                    return;
                }
                else if (clArg == "--uninstall")
                {
                    UninstallService();
                    return;
                }
                else if (clArg.StartsWith("-c") || clArg.StartsWith("--console"))
                {
                    RunServiceTest();
                    return;
                }
                else if (clArg.StartsWith("-m"))
                {
                    RunMessagelog();
                    return;
                }
                else
                {
                    ApplicationStart();
                    return;
                }
            }
            else
            {
                // Service mode gets no console loggers.
                appContext = new ApplicationContext((List<ILogger>)null);
                ServiceBase[] ServicesToRun = new ServiceBase[] { new desk.LicensingSystem.Service.Service() };
                ServiceBase.Run(ServicesToRun);
            }
        }

        static void InstallService()
        {
            try
            {
                Console.WriteLine("Install: " + System.Reflection.Assembly.GetExecutingAssembly().Location);
                // InstallHelper runs the installers in the executing assembly; any failure is
                // printed rather than thrown.
                ManagedInstallerClass.InstallHelper(new String[] { "/u" + ApplicationData.AppName + "", System.Reflection.Assembly.GetExecutingAssembly().Location });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            // Pauses so the installer output stays readable before the window closes.
            Thread.Sleep(3000);
        }

        static void UninstallService()
        {
            try
            {
                Console.WriteLine("UNInstall: " + System.Reflection.Assembly.GetExecutingAssembly().Location);
                // The leading "/u" switch turns the same InstallHelper call into an uninstall.
                ManagedInstallerClass.InstallHelper(new String[] { "/u", "/u" + ApplicationData.AppName + "", System.Reflection.Assembly.GetExecutingAssembly().Location });
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            Thread.Sleep(3000);
        }

        static void RunServiceTest()
        {
            consoleTitleTimer = new System.Threading.Timer(SetConsoleTitle);
            // Fires at once and then every 500 ms on a thread-pool thread, putting the current
            // time in the title.
            consoleTitleTimer.Change(0, 500);
            ConsoleHost testService = new ConsoleHost();
            testService.ServiceConsoleStart();
            // Blocks until Enter is pressed, then stops the console host.
            Console.ReadLine();
            testService.ServiceConsoleStop();
        }

        static void RunMessagelog()
        {
        }

        static void SetConsoleTitle(object CallingObject)
        {
            Console.Title = consoleTitle + " - " + DateTime.Now.ToString();
        }

        private static void ApplicationStart()
        {
            try
            {
                string logReader = ApplicationData.AppName;
                consoleTitle = ApplicationData.AppName + "-Service";
                Console.Title = consoleTitle;
                Console.ForegroundColor = ConsoleColor.White;
                Console.Write(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": ");
                // A private queue on the local machine, named after the application.
                string queuePath = @".\private$\";
                MessageQueue messageQueue = new MessageQueue((queuePath + logReader), QueueAccessMode.Receive);
                if (!MessageQueue.Exists((queuePath + logReader)))
                {
                    MessageQueue.Create((queuePath + logReader));
                    messageQueue = new MessageQueue((queuePath + logReader));
                    // Everyone is found by its well-known SID and translated to the local account
                    // name, so the grant works in any system language and other processes can
                    // write log messages to the queue.
                    string sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null).Translate(typeof(NTAccount)).Value;
                    messageQueue.SetPermissions(sid, MessageQueueAccessRights.WriteMessage);
                }

                while (true)
                {
                    Console.Title = consoleTitle + " - " + DateTime.Now.ToString();
                    try
                    {
                        // Takes a snapshot of all waiting messages and then purges the queue, so
                        // each batch is shown once per 500 ms pass.
                        Message[] messages = messageQueue.GetAllMessages();
                        if (messages != null && messages.Any())
                        {
                            messageQueue.Purge();

                            foreach (var item in messages)
                            {
                                // Each body is an XML-serialized string, and that string is itself
                                // the XML of a MessagingLogObject.
                                item.Formatter = new System.Messaging.XmlMessageFormatter(new string[] { "System.String" });
                                var mseg = item.Body.ToString();

                                if (String.IsNullOrWhiteSpace(mseg))
                                    Console.WriteLine("");
                                else
                                {
                                    MessagingLogObject messageItem;
                                    try
                                    {
                                        messageItem = mseg.DeserializeXML<MessagingLogObject>();

                                        // Command messages print no text: Clear wipes the console
                                        // and any other command is ignored. Only None carries a
                                        // message to show.
                                        if (messageItem.Command != PrimitivCommands.None)
                                        {
                                            if (messageItem.Command == PrimitivCommands.Clear)
                                                Console.Clear();
                                        }
                                        else
                                        {
                                            if (String.IsNullOrWhiteSpace(messageItem.Message))
                                                Console.WriteLine("");
                                            else
                                            {
                                                Console.ForegroundColor = ConsoleColor.White;
                                                Console.Write(messageItem.Time.ToString("dd.MM.yyyy HH:mm:ss") + ": ");
                                                Console.ForegroundColor = messageItem.Color;
                                                Console.WriteLine(messageItem.Message);
                                            }
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        // Any body that does not deserialize is shown raw in
                                        // yellow after a red timestamp.
                                        Console.ForegroundColor = ConsoleColor.Red;
                                        Console.Write(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss") + ": ");
                                        Console.ForegroundColor = ConsoleColor.Yellow;
                                        Console.WriteLine(item.Body.ToString());
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Queue errors are printed and polling goes on; the loop has no exit, so
                        // the viewer runs until the process ends.
                        Console.WriteLine(ex.Message);
                    }

                    Thread.Sleep(500);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}

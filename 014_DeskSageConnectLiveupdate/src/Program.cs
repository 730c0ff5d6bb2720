/*
 * Runs the live update for the installed service instances. It checks the expected folder layout
 * and finds each service instance folder, then stops the running Windows services and runs the
 * update client, waiting for it to finish. Next it copies the updated Default instance into every
 * other instance folder, and finally restarts what it stopped or, on a first start, installs and
 * starts all services. _servicesstopt is filled before the update and read both for the restart
 * and in the error handler, so services stopped before a failure are started again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Configuration.Install;
using System.Diagnostics;
using System.Threading;

namespace Desk.SageConnect.Liveupdate
{
    class Program
    {
        /// <summary>
        /// Created during static initialization, so the Log folder exists before Main writes its
        /// first line.
        /// </summary>
        internal static ConsoleLogger _log = new ConsoleLogger();
        internal static string _localdirectory
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location); }
        }
        /// <summary>
        /// Names of the services this run stopped; it stays null until the stop phase begins, which
        /// the error handler checks.
        /// </summary>
        internal static List<string> _servicesstopt;
        static void Main(string[] args)
        {
            _log.Info("Starte Liveupdatefunktion....");

            try
            {
                if (CheckFilesAndDirectories())
                {
                    var services = GetServiceDirectories();
                    if (services != null || services.Count >= 0)
                    {
                        _log.Info("Gefundene Service-Keys");
                        foreach (var s in services)
                        {
                            _log.Info(s);
                        }
                    }
                    // Folder names become service names, e.g. the folder Default becomes
                    // Desk.SageConnect.Service.Default.
                    var newservices = services.Select(c => "Desk.SageConnect.Service." + c).ToList();

                    //Stop Services
                    _servicesstopt = new List<string>();

                    foreach (var s in newservices)
                    {
                        // Only services that exist and are running are stopped, and only those are
                        // started again later.
                        if (IsServiceAndShutStopped(s))
                        {
                            _servicesstopt.Add(s);
                        }
                    }
                    if (_servicesstopt.Any())
                    {
                        foreach (var s in _servicesstopt)
                        {
                            StopService(s);
                        }
                    }

                    //Execute Clientupdate
                    _log.Info("Starte Liveupdate");
                    Process liveupdateclient = Process.Start(Path.Combine(_localdirectory, "Desk.liveupdate.client.exe"));
                    // Polls every 100 ms until the client process has exited or no longer reports
                    // that it is responding.
                    while (!liveupdateclient.HasExited && liveupdateclient.Responding)
                    {
                        Thread.Sleep(100);
                    }
                    _log.Info("Liveupdate abgeschlossen.");
                    // More than one folder means Default plus at least one further instance that
                    // needs the updated files.
                    if (services.Count > 1)
                    {
                        _log.Info("Aktualisiere Dienste");
                        // Default is the copy source, so it is excluded from the targets
                        // case-insensitively; with folders Default and Site1, only Services\Site1
                        // is copied into.
                        var webapidirectories = services.Where(k => k.ToLower() != "default").Select(l => Path.Combine(_localdirectory, "Services", l));
                        var defaultwebapidirectory = Path.Combine(_localdirectory, "Services", "Default");
                        if (webapidirectories.Any() && Directory.Exists(defaultwebapidirectory))
                        {
                            foreach (var d in webapidirectories)
                            {
                                CopyFolder(new DirectoryInfo(defaultwebapidirectory), new DirectoryInfo(d));
                            }
                        }
                    }
                    // The firststart.lock marker makes this run install and start every found
                    // service, whether or not it was running; deleting it afterwards makes later
                    // runs only restart the services they stopped.
                    if (File.Exists(Path.Combine(_localdirectory, "AllUserSettings", "firststart.lock")))
                    {
                        foreach (var s in newservices)
                        {
                            InstallAndStartService(s);
                        }
                        File.Delete(Path.Combine(_localdirectory, "AllUserSettings", "firststart.lock"));
                    }
                    else
                    {
                        //Start Services
                        if (_servicesstopt.Any())
                        {
                            foreach (var s in _servicesstopt)
                            {
                                StartService(s);
                            }
                        }
                    }
                }
                else
                {
                    WaitForErrorClose($"Verzeichnisstruktur ist nicht korrekt. Liveupdate kann nicht gestartet werden.");
                }
            }
            catch (Exception ex)
            {
                // Any unexpected error is logged, the stopped services are started again and the
                // window waits for a key instead of closing.
                _log.Critical(ex);
                // Null means the failure happened before the stop phase, so there is nothing to
                // restart; each start is guarded so one failing service does not keep the others
                // down.
                if (_servicesstopt != null)
                {
                    foreach (var s in _servicesstopt)
                    {
                        try
                        {
                            StartService(s);
                        }
                        catch (Exception startex)
                        {
                            _log.Error(startex);
                        }
                    }
                }
                _log.Info("Bitte drücken Sie eine fast beliebige Taste zum schließen.");
                Console.ReadKey();
            }
        }
        /// <summary>
        /// Used when the layout check fails; waits for a key so the message stays visible before
        /// the console closes.
        /// </summary>
        private static void WaitForErrorClose(string message)
        {
            _log.Error(message);
            Console.WriteLine("");
            Console.WriteLine("");
            _log.Info("Bitte drücken Sie eine fast beliebige Taste zum schließen.");
            Console.ReadKey();
        }
        /// <summary>
        /// Checks every listed directory and file relative to the program folder and logs each
        /// missing one rather than stopping at the first, returning false if any is absent.
        /// </summary>
        private static bool CheckFilesAndDirectories()
        {
            _log.Info("Prüfe Verzeichnisstruktur");
            bool result = true;

            List<string> filestocheck = new List<string>()
            {
                "Desk.liveupdate.client.exe",
                "Desk.liveupdate.client.config",
                "Desk.SageConnect.exe",
                "Services\\Default\\Desk.SageConnect.Service.exe",
            };
            List<string> directoriestocheck = new List<string>();
            directoriestocheck.Add("Services");
            directoriestocheck.Add("Services\\Default");
            directoriestocheck.Add("Metadata");
            directoriestocheck.Add("Metadata\\Generic.DocumentExport");
            directoriestocheck.Add("Metadata\\Generic.DocumentImport");
            directoriestocheck.Add("Metadata\\Generic.Misc");
            directoriestocheck.Add("AllUserSettings");

            foreach (var d in directoriestocheck)
            {
                if (!Directory.Exists(Path.Combine(_localdirectory, d)))
                {
                    result = false;
                    _log.Warning("Verzeichnis nicht gefunden: " + d);
                }
            }
            foreach (var f in filestocheck)
            {
                if (!File.Exists(Path.Combine(_localdirectory, f)))
                {
                    result = false;
                    _log.Warning("Datei nicht gefunden: " + f);
                }
            }
            return result;
        }
        private static List<string> GetServiceDirectories()
        {
            var Servicedirectory = Path.Combine(_localdirectory, "Services");
            _log.Info("Scane Verzeichnis: " + Servicedirectory);
            // Only subfolders that contain the service executable count, and only the last path
            // segment is kept, so ...\Services\Default yields Default.
            return Directory.GetDirectories(Servicedirectory)
                .Where(s => File.Exists(Path.Combine(s, "Desk.SageConnect.Service.exe")))
                .Select(s => s.Split('\\').Last())
                .ToList();
        }

        private static List<string> GetWebServiceDirectories()
        {
            var Servicedirectory = Path.Combine(_localdirectory, "RESTServices");
            _log.Info("Scane Verzeichnis: " + Servicedirectory);
            // Same scan as GetServiceDirectories, but over RESTServices and the REST service
            // executable.
            return Directory.GetDirectories(Servicedirectory)
                .Where(s => File.Exists(Path.Combine(s, "Desk.SageConnect.RESTService.exe")))
                .Select(s => s.Split('\\').Last())
                .ToList();
        }

        private static bool IsServiceAndShutStopped(string servicename)
        {
            _log.Info("Prüfe Dienst: " + servicename);
            // Service names are compared with exact, case-sensitive equality.
            if (ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.Equals(servicename)))
            {
                if (ServiceController.GetServices().First(serviceController => serviceController.ServiceName.Equals(servicename)).Status == ServiceControllerStatus.Running)
                {
                    _log.Info("Dienst gefunden.");
                    return true;
                }
                _log.Info("Dienst ist nicht aktiv.");
                return false;
            }
            _log.Warning("Dienst wurde nicht gefunden.");
            return false;
        }

        private static void StopService(string servicename)
        {
            _log.Info("Stoppe Dienst: " + servicename);
            // First throws if no service has this name; Main only passes names that
            // IsServiceAndShutStopped found running.
            var service = ServiceController.GetServices().First(serviceController => serviceController.ServiceName.Equals(servicename));
            // Waits for the Stopped state, so the service no longer holds its files.
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped);
        }

        private static void StartService(string servicename)
        {
            _log.Info("Starte Dienst: " + servicename);
            // A service that is not installed is skipped without an error.
            var service = ServiceController.GetServices().FirstOrDefault(serviceController => serviceController.ServiceName.Equals(servicename));

            service?.Start();
        }

        private static void InstallAndStartService(string servicename)
        {
            // The folder is the last dot-separated part of the name, e.g.
            // Desk.SageConnect.Service.Default maps to Services\Default.
            var directory = Path.Combine(_localdirectory, "Services", servicename.Split('.').Last());
            try
            {
                _log.Info("Installiere Service: " + servicename);
                // An install failure is logged and the start below is still attempted.
                ManagedInstallerClass.InstallHelper(new string[] { $"/name={servicename}", Path.Combine(directory, "Desk.SageConnect.Service.exe") });
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            _log.Info("Starte Dienst: " + servicename);
            var service = ServiceController.GetServices().FirstOrDefault(serviceController => serviceController.ServiceName.Equals(servicename));

            service?.Start();
        }
        private static void InstallAndStartRestService(string servicename)
        {
            // Names ending in default, in any letter case, are never installed as REST services.
            if (servicename.ToLower().EndsWith("default"))
            {
                _log.Info("Default Web Service wird nicht installiert");
                return;
            }
            // Maps the name to its RESTServices subfolder the same way InstallAndStartService maps
            // to Services.
            var directory = Path.Combine(_localdirectory, "RESTServices", servicename.Split('.').Last());
            try
            {
                _log.Info("Installiere Service: " + servicename);
                ManagedInstallerClass.InstallHelper(new string[] { $"/name={servicename}", Path.Combine(directory, "Desk.SageConnect.RESTService.exe") });
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }

            _log.Info("Starte Dienst: " + servicename);
            var service = ServiceController.GetServices().FirstOrDefault(serviceController => serviceController.ServiceName.Equals(servicename));

            service?.Start();
        }

        public static void CopyFolder(DirectoryInfo source, DirectoryInfo target)
        {
            // Recurses into each subfolder first, creating it under the target; CreateSubdirectory
            // also returns an existing folder without error.
            foreach (var dir in source.GetDirectories())
            {
                CopyFolder(dir, target.CreateSubdirectory(dir.Name));
            }

            foreach (var file in source.GetFiles())
            {
                // configuration.json is skipped at every level, so each target keeps its own copy,
                // while all other files overwrite existing ones.
                if (Path.GetFileName(file.FullName).ToLower() != "configuration.json")
                {
                    _log.Info("Kopiere " + file.Name + " => " + target.FullName);
                    file.CopyTo(Path.Combine(target.FullName, file.Name), true);
                }

            }
        }
    }
}

/*
 * Runs the Windows service. It logs in to all configured client frameworks, prepares their tables,
 * checks the licence, and creates one TaskService and one WorkService per framework. OnStart hands
 * the start sequence to a separate thread and returns at once. After each start attempt,
 * AsnycFrameworkCheck stops and restarts everything if a framework lost its connection. It also
 * does a full restart once per day, after waiting for running work to finish. LastTaskId follows
 * the TaskCompleted events raised by the work services.
 */
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Service.Provider;
using Sagede.OfficeLine.Engine;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Desk.SageConnect.Service.Services
{
    internal class WinService : BaseService
    {


        #region Member

        public string LastTaskName { get; set; } = "";
        /// <summary>
        /// Both lists stay null until OnStartAsync reaches them, so the loops over them substitute
        /// an empty list.
        /// </summary>
        List<TaskService> _taskServices;
        List<WorkService> _workServices;

        #endregion Member

        #region Constructor

        public WinService(ServiceSettings config, ILogProvider log)
            : base(config, log)
        {

        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Id of the task most recently reported finished by any work service, written by the
        /// TaskCompleted handler.
        /// </summary>
        public int LastTaskId { get; set; } = 0;

        #endregion Properties

        #region Methods

        /// <summary>
        /// The start sequence runs on the new thread, so a slow login does not hold up this call.
        /// </summary>
        public override void OnStart(string[] args)
        {
            _log.Info($"Starte Service '{_config.ServiceKey}'...");

            Thread thread = new Thread(new ThreadStart(OnStartAsync));
            thread.Start();
        }

        /// <summary>
        /// Teardown order: timer, task services, work services, framework, licence. Work services
        /// are unhooked before disposal so a late TaskCompleted no longer updates LastTaskId, and
        /// the framework is disposed only after the services built on it. Unlike the daily restart,
        /// no IsWorking wait loop runs here.
        /// </summary>
        public override void OnStop()
        {
            _log.Info($"Stoppe Service '{_config.ServiceKey}'...");
            _log.Info($"Dispose: {nameof(FrameworkUpTimer)}....");
            FrameworkUpTimer?.Dispose();

            _log.Info("Schließe TaskServices....");
            foreach (TaskService task in _taskServices ?? new List<TaskService>())
                task.Dispose();

            _log.Info("Schließe WorkService....");
            foreach (WorkService work in _workServices ?? new List<WorkService>())
            {
                work.TaskCompleted -= _workService_TaskCompleted;
                work.Dispose();
            }

            _log.Info("Schließe Framework....");
            _framework?.Dispose();
            _framework = null;

            _log.Debug("Schließe Lizenz...");
            // LicenseProvider is static. It is disposed here and initialised again by the next
            // start sequence.
            LicenseProvider.Dispose();

            _log.Debug("GC.Collect()");
            // Forces a collection and waits for finalizers, so objects released above are
            // finalized before OnStop returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        private void _workService_TaskCompleted(object sender, Models.TaskFinishedEvent e)
        {
            LastTaskId = e.TaskId;
        }

        /// <summary>
        /// task is an optional task id as text. When it parses as an int, the task is queued for
        /// each framework where it exists, and each work service's scheduler callback runs once
        /// immediately. If LoginConnections returns false, no services are created and only the
        /// finally block runs.
        /// </summary>
        public override void OnStartAsync(string task)
        {
            MultipelClientFramework multipelClient = new MultipelClientFramework(_log);

            try
            {
                if (multipelClient.LoginConnections(CreateSettings(_config)))
                {
                    // _framework is set only after a successful login. After OnStop it is null,
                    // and AsnycFrameworkCheck treats null as a reason to restart.
                    _framework = multipelClient;

                    foreach (IFramework item in _framework.Frameworks)
                    {
                        // Tabelle erstellen und verbindung prüfen
                        TableProvider.Create(item, _log).Execute();
                    }


                    // Lizenz
                    LicenseProvider.InitSilent(_log);
                    // An expired or invalid licence ends this start before any task or work
                    // service is created.
                    if (LicenseProvider.ExpiriDate.HasValue && LicenseProvider.ExpiriDate.Value < DateTime.Now)
                    {
                        _log.Error($"Lizenzzeitraum ist abgelaufen");
                        return;
                    }

                    if (!LicenseProvider.IsValid)
                    {
                        _log.Error($"Lizenz ist ungültig...");
                        return;
                    }

                    _log.Info("Lizenz: " + LicenseProvider.TitleText);
                    _log.Info("Lizenziert für: " + LicenseProvider.LicenseText);


                    _taskServices = new List<TaskService>();
                    foreach (IFramework item in _framework.Frameworks)
                    {
                        TaskService service = new TaskService(_config.ServiceKey, item, _log);
                        _taskServices.Add(service);

                        // A task id that is not found is logged per Mandant, and that framework
                        // still gets its services.
                        if (!string.IsNullOrWhiteSpace(task) && int.TryParse(task, out int taskId))
                        {
                            var obj = TaskSettingsProvider.Create(item, _log).LoadByID(taskId);
                            if (obj !=null)
                            {
                                DDGSC_TaskSettings settings = new DDGSC_TaskSettings(obj);
                                if (settings != null)
                                {
                                    _log.Info($"[{item.MandantId}] Autostart: " + settings.Name);
                                    TaskQueueProvider.Create(_config.ServiceKey, item, _log).AddToQueue(taskId);
                                }
                            }
                            else
                            {
                                _log.Error( $"[{item.MandantId}] Autostart: Der Task mit der Id '{taskId}' wurde nicht gefunden.");
                            }
                        }
                    }

                    _workServices = new List<WorkService>();
                    foreach (IFramework item in _framework.Frameworks)
                    {
                        WorkService service = new WorkService(_config.ServiceKey, item, _log);
                        service.TaskCompleted += _workService_TaskCompleted;
                        _workServices.Add(service);

                        if (!string.IsNullOrWhiteSpace(task) && int.TryParse(task, out int taskId))
                            // Focrciert ausführung des Tasks
                            service.SchedularCallback(null);
                    }

                    // Only the date is kept. The daily restart in AsnycFrameworkCheck fires once
                    // the current date moves past it.
                    _lastReconnect = DateTime.Now.Date;
                    _log.Info($"Start Sequenz abgeschlossen.");
                }

            }
            catch (Exception ex)
            {
                this._log.Error(ex);

                // Two known start errors end the process with exit code 1 instead of waiting for
                // the next check. Both are matched by the start of the exception text, the second
                // case-insensitively through ToLower.
                if (ex.ToString().StartsWith("Sagede.Core.MultiUser.MultiUserException: Es ist ein Fehler im Client des Mehrbenutzerdienstes aufgetreten."))
                {
                    _log.Warning("Mehrbenutzerdienst Fehler erkannt. Beende Dienst...");
                    Environment.Exit(1);
                }
                if (ex.ToString().ToLower().StartsWith("sagede.officeline.shared.serverconfigurationexception: es konnte keine"))
                {
                    _log.Warning("Applicationdienst Fehler erkannt. Beende Dienst...");
                    Environment.Exit(1);
                }

            }
            finally
            {
                SetNextAsnycFrameworkCheck();
            }
        }

        public override void OnStopSync()
        {
            OnStop();
        }
        /// <summary>
        /// Three outcomes: a missing framework, or any framework with no Mandant, a disconnected
        /// main device, or a UI connection that is not open, triggers an immediate stop and start.
        /// A new day triggers a graceful restart. Otherwise, only the next check is scheduled.
        /// </summary>
        public override void AsnycFrameworkCheck(object state)
        {
            if (_framework == null)
            {
                _log.Warning("Framework nicht mehr aktiv. Neustart wird versucht.");
                OnStop();
                OnStart(null);
                return;
            }

            foreach (IFramework item in _framework.Frameworks)
            {
                if (item.Mandant == null || !item.Mandant.MainDevice.IsConnected || item.UIConnection == null || item.UIConnection.State != System.Data.ConnectionState.Open)
                {
                    _log.Warning("Framework nicht mehr aktiv. Neustart wird versucht.");
                    OnStop();
                    OnStart(null);
                    return;
                }
            }

            // Example: if the service started during one day, the first check after midnight finds
            // _lastReconnect.Date earlier than today and restarts.
            if (_lastReconnect.Date < DateTime.Now.Date)
            {
                _log.Info("Führe täglichen neustart aus");

                _log.Debug("Schließe TaskServicea....");
                // Task services are closed first so no new tasks are queued while running ones
                // drain.
                // The lists are null when the last start stopped early (licence, error).
                foreach (TaskService task in _taskServices ?? new List<TaskService>())
                    task.Dispose();


                _log.Debug("Warte auf abschluss der aktuellen Tasks");
                // Polls every 500 ms until no work service reports IsWorking. There is no time
                // limit, so the restart waits as long as the longest running task.
                if ((_workServices ?? new List<WorkService>()).Any(a => a.IsWorking))
                    while (_workServices.Any(a => a.IsWorking))
                        Thread.Sleep(500);

                _log.Debug("Schließe WorkServices....");
                foreach (WorkService work in _workServices ?? new List<WorkService>())
                {
                    work.TaskCompleted -= _workService_TaskCompleted;
                    work.Dispose();
                }

                _log.Debug("Schließe Framework....");
                // _framework cannot be null here, because the first branch of this method returns
                // in that case.
                _framework.Dispose();
                _framework = null;

                _log.Debug("Schließe Lizenz....");
                LicenseProvider.Dispose();

                _log.Debug("GC.Collect()");
                GC.Collect();
                GC.WaitForPendingFinalizers();


                _log.Info("Systemneustart...");
                // Starts the new session on a fresh thread, the same way as at service start.
                OnStart(null);
            }
            else
                SetNextAsnycFrameworkCheck();
            
        }

        #endregion Methods

    }
}

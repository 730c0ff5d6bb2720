using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Login;
using Desk.SageConnect.Login.contracts;
using Desk.SageConnect.Service.Provider;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Desk.SageConnect.Service.Services
{
    /// <summary>
    /// Gemeinsamer Teil der Dienste: Einstellungen, Log, die angemeldeten Mandanten und der
    /// Timer, der die Anmeldung regelmäßig prüft.
    /// </summary>
    internal abstract class BaseService
    {
        #region Member

        protected ServiceSettings _config;
        protected ILogProvider _log;
        protected MultipelClientFramework _framework;
        /// <summary>
        /// Tag des letzten vollständigen Starts; MinValue, solange keiner gelang.
        /// </summary>
        protected DateTime _lastReconnect = DateTime.MinValue;
        protected Timer FrameworkUpTimer;

        /// <summary>
        /// Sekunden zwischen zwei Prüfungen der Anmeldung.
        /// </summary>
        private const int FRAMEWORKCHECK_SECONDS = 60;

        #endregion Member

        #region Constructor

        public BaseService(ServiceSettings config, ILogProvider log)
        {
            _config = config;
            _log = log;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Task-Id aus der Befehlszeile; nur der erste Start führt sie aus.
        /// </summary>
        public string StartTask { get; set; }

        #endregion Properties

        #region Methods

        public abstract void OnStart(string[] args);
        public abstract void OnStop();
        public abstract void OnStartAsync(string task);
        public abstract void OnStopSync();
        public abstract void AsnycFrameworkCheck(object state);

        /// <summary>
        /// Thread-Start von OnStart. Neustarts (Verbindungsabbruch, täglicher Neustart) laufen
        /// ohne die Task-Id der Befehlszeile.
        /// </summary>
        public void OnStartAsync()
        {
            string task = StartTask;
            StartTask = null;
            OnStartAsync(task);
        }

        /// <summary>
        /// Stellt den Timer für die nächste Prüfung (einmalig, AsnycFrameworkCheck stellt ihn neu).
        /// </summary>
        protected void SetNextAsnycFrameworkCheck()
        {
            try
            {
                FrameworkUpTimer?.Dispose();
                FrameworkUpTimer = new Timer(new TimerCallback(AsnycFrameworkCheck));
                var timeSpan = TimeSpan.FromSeconds(FRAMEWORKCHECK_SECONDS);
                _log.Debug("Nächste Prüfung des Frameworks um: " + DateTime.Now.Add(timeSpan).ToLongTimeString() + " Uhr");
                FrameworkUpTimer.Change(Convert.ToInt32(timeSpan.TotalMilliseconds), Timeout.Infinite);
            }
            catch (Exception ex)
            {
                _log.Error(ex);
            }
        }

        /// <summary>
        /// Die Anmeldedaten der aktiven Mandanten-Verbindungen aus der Configuration.json.
        /// </summary>
        internal static IEnumerable<ILoginSettings> CreateSettings(ServiceSettings config)
        {
            return (config.ClientConnections ?? new List<ClientConnectionServiceSettings>())
                .Where(c => c.Active)
                .Select(c => new LoginSettings()
                {
                    Database = c.Database,
                    DomainLogin = c.DomainLogin,
                    Mandant = c.Mandant,
                    MandantId = c.MandantId,
                    Password = c.Password,
                    ThirdParty = c.ThirdParty,
                    User = c.User
                })
                .ToList();
        }

        #endregion Methods
    }
}

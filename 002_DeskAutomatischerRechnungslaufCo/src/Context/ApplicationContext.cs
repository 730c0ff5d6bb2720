using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Plugins;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.AutomatischerRechnungslauf.Core.Context
{
    /// <summary>
    /// Process-wide singleton for the window program; obtain it through Get() or Create(). The
    /// connector and the providers exist only after a successful Login.
    /// </summary>
    public class ApplicationContext : BaseContext
    {
        #region Attributes

        private static ApplicationContext _instance = null;

        #endregion //!Attributes

        #region Properties

        public ILog Log { get; set; }

        internal Dictionary<string, Type> SageConnectorAssemblies { get; set; }

        /// <summary>
        /// The logged-in connector; null until Login succeeded.
        /// </summary>
        public ISageConnector CurrentSageConnector { get; private set; }

        public InvoiceCreationTaskProvider InvoiceCreationTaskProvider { get; internal set; }

        public InvoiceProcessProvider InvoiceProcessProvider { get; internal set; }

        public PrintProcessProvider PrintProcessProvider { get; internal set; }

        #endregion //!Properties

        #region Constructor

        private ApplicationContext() : base(ExecutionType.Application)
        {
            BaseContext.LogDebugTextConsole("ApplicationContext().ctor");

            Log = LogProvider.Create(ExecutionType.Application, false, null);

            // Sets SageFixVersion, which CreateSageConnector uses to choose a connector.
            LoadSageFixVersion();

            SageConnectorAssemblies = PluginProvider.LoadConnectorAssemblies();
        }

        #endregion //!Constructor

        #region Sage-Connector

        /// <summary>
        /// A new connector, not logged in, for the installed fix version: the exact version, else the closest
        /// available one, else the last loaded.
        /// </summary>
        public ISageConnector CreateSageConnector()
        {
            if (this.SageConnectorAssemblies == null || !this.SageConnectorAssemblies.Any()) throw new Exception("No SageConnectorAssemblies available!");

            var type = this.SageConnectorAssemblies.Last().Value;
            try
            {
                if (!string.IsNullOrEmpty(this.SageFixVersion))
                {
                    var versions = this.SageConnectorAssemblies.Keys.ToList();
                    var sageVersionNumber = this.GetSageVersionNumberFromFixVersion(this.SageFixVersion);
                    var version = this.GetNextClosestVersion(this.GetHighestAvailableVersionMatch(sageVersionNumber, versions), sageVersionNumber, versions);

                    if (version != null && this.SageConnectorAssemblies.ContainsKey(version))
                        type = this.SageConnectorAssemblies[version];
                }
            }
            catch (Exception ex)
            {
                Log.Warning($"Sage-Connector für Version {this.SageFixVersion} nicht ermittelt: {ex.Message}");
            }

            return (ISageConnector)Activator.CreateInstance(type);
        }

        /// <summary>
        /// Logs the connector in; on success it becomes the current connector and the providers work with it.
        /// A failed login leaves the context as it was.
        /// </summary>
        public bool Login(ISageConnector sageConnector, string database, short mandantId, string user, string password, out string error)
        {
            if (sageConnector == null) throw new ArgumentNullException(nameof(sageConnector));

            if (!sageConnector.Login(database, mandantId, user, password, out error, true))
            {
                Log.Warning($"Anmeldung fehlgeschlagen [{database}, {mandantId}, {user}]: {error}");
                return false;
            }

            this.CurrentSageConnector = sageConnector;
            this.InvoiceCreationTaskProvider = new InvoiceCreationTaskProvider(sageConnector);
            this.InvoiceProcessProvider = new InvoiceProcessProvider(sageConnector);
            this.PrintProcessProvider = new PrintProcessProvider(sageConnector);

            return true;
        }

        #endregion //!Sage-Connector

        #region Instance

        /// <summary>
        /// Alias for Get(); it never builds a second instance.
        /// </summary>
        public static ApplicationContext Create()
        {
            return ApplicationContext.Get();
        }

        public static ApplicationContext Get()
        {
            if (ApplicationContext._instance == null)
            {
                BaseContext.LogDebugTextConsole("ApplicationContext.Get() => _instance == null");

                ApplicationContext._instance = new ApplicationContext();
            }

            return ApplicationContext._instance;
        }

        #endregion //!Instance
    }
}

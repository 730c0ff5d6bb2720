/*
 * Builds one shared service-mode context that sets up logging, loads and checks settings, loads
 * the mail and print plugins and the Sage connector types, creates a report client, and hands out
 * logged-in Sage connectors. The constructor's order matters: the message-queue check decides
 * whether a messaging log provider exists before the log is created, and settings are loaded and
 * validated before anything reads them. Get builds the instance on first use, and Create only
 * forwards to it. GetNewLoggedInSageConnector picks a connector type by the fix version and falls
 * back to the last dictionary entry whenever lookup or login fails.
 */
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Plugins;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Desk.AutomatischerRechnungslauf.Core.Settings;
using Desk.Essentials;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DeskAutomatischerRechnungslaufCoreServiceHelper = Desk.AutomatischerRechnungslauf.Core.Service.Helper;

namespace Desk.AutomatischerRechnungslauf.Core.Context
{
    public class ServiceContext : BaseContext
    {
        /// <summary>
        /// Set once in the constructor; InitMessagingLog and DisposeMessagingLog both return early
        /// when it is false.
        /// </summary>
        public readonly bool IsMessageQueueAvailable;

        /// <summary>
        /// Stays null until the first Get call succeeds.
        /// </summary>
        private static ServiceContext _instance = null;

        public ILog Log { get; set; }
        public ISettings<ServiceSettings> ServiceSettings { get; internal set; }

        /// <summary>
        /// Connector types keyed by version string; the last entry in enumeration order is the
        /// fallback for every failed lookup.
        /// </summary>
        internal Dictionary<string, Type> SageConnectorAssemblies { get; set; }

        public Desk.SageReportClient.SageReportClient SageReportClient { get; set; }

        public IMail MailSender { get; set; }
        public IPrint Printer { get; set; }
        public MessagingLogProvider MessagingLogProvider { get; set; }

        /// <summary>
        /// Private, so instances come only through Get or Create.
        /// </summary>
        private ServiceContext() : base(ExecutionType.Service)
        {
            BaseContext.LogDebugTextConsole("ServiceContext().ctor");

            IsMessageQueueAvailable = DeskAutomatischerRechnungslaufCoreServiceHelper.IsMessageQueueAvailable();

            if (IsMessageQueueAvailable)
            {
                BaseContext.LogDebugTextConsole("Init with Message Queue");

                // Runs first so that LogProvider.Create receives a provider that already exists.
                this.InitMessagingLog();
                Log = LogProvider.Create(ExecutionType.Service, true, this.MessagingLogProvider);
            }
            else
            {
                BaseContext.LogDebugTextConsole("Init without Message Queue");

                Log = LogProvider.Create(ExecutionType.Service, false, null);
            }

            ServiceSettings = JsonSettingsProvider<ServiceSettings>.Create("ServiceSettings.json");
            // Throwing here stops construction, so Get leaves _instance null and the next call
            // tries again.
            if (!this.ServiceSettings.Settings.IsFilled()) throw new Exception("Invalid service settings!");

            // Decrypted in place, so from here on these fields hold plain values, while Login
            // decrypts the password again on every call.
            ServiceSettings.Settings.MailSettings.GraphClientSecret = ServiceSettings.Settings.MailSettings.GraphClientSecret.DecryptString();
            ServiceSettings.Settings.MailSettings.SMTPPassword = ServiceSettings.Settings.MailSettings.SMTPPassword.DecryptString();

            var mailConnectorPath = Path.Combine(FolderProvider.GetPlugInPath(), "Desk.AutomatischerRechnungslauf.Core.Mail.dll");
            var printConnectorPath = Path.Combine(FolderProvider.GetPlugInPath(), "Desk.AutomatischerRechnungslauf.Core.Print.dll");

            MailSender = GenericPluginLoader<IMail>.LoadPlugin(mailConnectorPath);
            Printer = GenericPluginLoader<IPrint>.LoadPlugin(printConnectorPath);

            LoadSageFixVersion();

            SageConnectorAssemblies = PluginProvider.LoadConnectorAssemblies();

            this.SageReportClient = new Desk.SageReportClient.SageReportClient(
                ServiceSettings.Settings.LoginSettings.Username,
                ServiceSettings.Settings.LoginSettings.Password.DecryptString(),
                ServiceSettings.Settings.LoginSettings.Database,
                ServiceSettings.Settings.LoginSettings.MandantId,
                1,
                20,
                ServiceSettings.Settings.PrintSettings.ApplicationServerEndpoint);
        }

        private void InitMessagingLog()
        {
            // Without the queue, MessagingLogProvider stays null.
            if (!this.IsMessageQueueAvailable) return;
            this.MessagingLogProvider = new MessagingLogProvider();
        }
        public void DisposeMessagingLog()
        {
            if (!this.IsMessageQueueAvailable) return;

            // Covers a provider that was never created.
            if (this.MessagingLogProvider == null) return;
            this.MessagingLogProvider.Dispose();
        }
        /// <summary>
        /// Lookup order: an empty fix version uses the last entry; otherwise it tries an exact key
        /// match, then the closest-version helpers. The outer catch also covers Login, so if
        /// logging in to the exact match throws, it retries with the last entry. Only a failure on
        /// that fallback reaches the caller.
        /// </summary>
        public ISageConnector GetNewLoggedInSageConnector()
        {
            // Checked first because every fallback path calls Last().
            if (this.SageConnectorAssemblies == null || !this.SageConnectorAssemblies.Any()) throw new Exception("No SageConnectorAssemblies available!");

            if (string.IsNullOrEmpty(this.SageFixVersion))
            {
                return this.Login(this.CreateInstance(this.SageConnectorAssemblies.Last().Value));
            }

            try
            {
                var sageVersionNumber = this.GetSageVersionNumberFromFixVersion(this.SageFixVersion);

                if (this.SageConnectorAssemblies.ContainsKey(sageVersionNumber))
                {
                    return this.Login(this.CreateInstance(this.SageConnectorAssemblies[sageVersionNumber]));
                }
                else
                {
                    try
                    {
                        var availableClosestMatch = this.GetHighestAvailableVersionMatch(sageVersionNumber, this.SageConnectorAssemblies.Keys.ToList());
                        var nextClosestVersion = this.GetNextClosestVersion(availableClosestMatch, sageVersionNumber, this.SageConnectorAssemblies.Keys.ToList());

                        // A null result or a missing key throws into the inner catch, which falls
                        // back to the last entry.
                        if (nextClosestVersion == null || !this.SageConnectorAssemblies.ContainsKey(nextClosestVersion))
                            throw new Exception("Failed to load closest connector version.");

                        return this.Login(this.CreateInstance(this.SageConnectorAssemblies[nextClosestVersion]));
                    }
                    catch
                    {
                        return this.Login(this.CreateInstance(this.SageConnectorAssemblies.Last().Value));
                    }
                }
            }
            catch
            {
                return this.Login(this.CreateInstance(this.SageConnectorAssemblies.Last().Value));
            }
        }
        private ISageConnector CreateInstance(Type type)
        {
            if (type == null) throw new ArgumentNullException(nameof(type));
            // Needs a public parameterless constructor, and the cast throws if the type does not
            // implement ISageConnector.
            return (ISageConnector)Activator.CreateInstance(type);
        }

        private ISageConnector Login(ISageConnector sageConnector)
        {
            var settings = this.ServiceSettings.Settings.LoginSettings;
            if (!sageConnector.Login(settings.Database, settings.MandantId, settings.Username, settings.Password.DecryptString(), out var message, true))
            {
                // The connector's message is included so the caller can see why the login failed.
                throw new Exception("Sage-Login failed: " + message);
            }

            return sageConnector;
        }

        /// <summary>
        /// Returns the shared instance and never builds a second one.
        /// </summary>
        public static ServiceContext Create()
        {
            return ServiceContext.Get();
        }
        public static ServiceContext Get()
        {
            // The first call runs the whole constructor, including plugin loading and settings
            // checks, and any exception reaches the caller.
            if (ServiceContext._instance == null)
            {
                BaseContext.LogDebugTextConsole("ServiceContext.Get() => _instance == null");

                ServiceContext._instance = new ServiceContext();
            }

            return ServiceContext._instance;
        }
    }
}

/*
 * Fills the MainViewModel for the main view and turns menu selections into controls. Load shows
 * the overlay, then builds the system text, checks the license and builds the plugin menu, in that
 * order. LoadLizenz can ask for license server settings through SetSettings, and it calls
 * LicenseProvider.Init before LoadPlugins asks LicenseProvider which menu entries are allowed.
 * CreateControl builds, initializes and docks the control for a chosen MenuWrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.UI.Models;
using Desk.SageConnect.UI.Views;
using DevExpress.XtraEditors;

namespace Desk.SageConnect.UI.Presenter
{
    class MainViewPresenter : BasePresenter
    {
        #region MEMBERS

        private MainView _view;
        private MainViewModel _model;

        #endregion

        #region CTOR

        public MainViewPresenter(MainView view, IFramework framework, ILogProvider log, MainViewModel model) : base(framework, log)
        {
            _view = view;
            _model = model;
        }

        #endregion

        #region METHODS


        #region CREATE MODEL

        public void Load()
        {
            ShowWaiter(_view);
            try
            {
                _log.Debug("MainViewPresenter: Load()");

                _log.Debug("Creating system text");
                LoadSystemText();

                _log.Debug("Creating license data");
                // License errors are caught here, so a missing setting, an unreachable server or
                // an invalid license is logged and shown while LoadPlugins still runs. Errors from
                // the other two steps go to the outer catch and skip the steps after them.
                try
                {
                    LoadLizenz();
                }
                catch (Exception ex)
                {
                    _log.Error(ex);
                    MessageboxProvider.ShowError(ex);
                }

                _log.Debug("Creating plugin data");
                LoadPlugins();
            }
            catch (Exception e)
            {
                _log.Error(e);
                MessageboxProvider.ShowError(e);
            }
            finally
            {
                // Runs even after an error: the view is refreshed with whatever was set, and the
                // overlay is closed.
                _model.RaiseDataChanged();
                _model.RaisePluginsLoaded();
                HideWaiter();
            }
        }

        #region PRIVATE METHODS

        private void LoadSystemText()
        {
            // The result has the form Server\Dataset - User - Mandant, and only the part of
            // DatasetName before the first ';' is used. For example, "A;B" gives "A".
            _model.SystemText = _framework.Mandant.MultiUserServiceMain.Parameters.ServerName + "\\" +
                                _framework.Mandant.DatasetName.Split(';').First() +
                                " - " + _framework.Mandant.Benutzer.Name +
                                " - " + _framework.Mandant.PropertyManager.PropertiesAllUsers.MandantBezeichnung;
        }

        private void LoadLizenz()
        {
            _log.Debug("Starte Lizenzvalidierung");
            _log.Debug("Prüfe Lizenz Server Einstellungen");
            if (desk.LicensingSystem.LicenseManager.HasSettings() == false)
            {
                _log.Warning("Lizenz Server Einstellungen nicht gesetzt. Starte Lizenzeinstellungsbackup.");
                SetSettings();
            }
            // Checked again because SetSettings may have been cancelled or may have reset the
            // settings after a failed ping.
            if (desk.LicensingSystem.LicenseManager.HasSettings() == false)
            {
                throw new Exception("Lizenz Server Einstellungen nicht gesetzt. Lizenz kann nicht validiert werden.");
            }
            _log.Debug("Prüfe Lizenz Server Verbindung");
            if (desk.LicensingSystem.LicenseManager.Ping() == false)
            {
                throw new Exception("Der Lizenz-Server konnte nicht erreicht werden.");
            }
            _log.Debug("Prüfe Lizenz");
            var product = desk.LicensingSystem.LicenseManager.GetProduct(ApplicationData.LizenzKey);
            if (product != null && product.License != null)
            {
                // Only offline licenses with an expiry date are checked. Both values are dates, so
                // diff is a whole number of days. For example, 10 days left gives a warning,
                // yesterday gives -1 (an error, and Valid is set to false), and 20 or more days
                // gives nothing.
                if (product.License.ExpiriDateValue != null && product.License.Offline)
                {
                    var diff = product.License.ExpiriDateValue.Value.Date
                        .Subtract(DateTime.Now.Date)
                        .TotalDays;
                    if(diff >= 0 && diff < 20)
                    {
                        _log.Warning($"Lizenz läuft in {diff} Tagen ab.");
                        MessageboxProvider.ShowWarning($"Lizenz läuft in {diff} Tagen ab.");
                    }
                    else if (diff < 0)
                    {
                        _log.Error("Ihre Lizenz ist abgelaufen.");
                        MessageboxProvider.ShowError("Ihre Lizenz ist abgelaufen.");
                        product.License.Valid = false;
                    }
                }
            }
            // Only a valid license initializes LicenseProvider. Otherwise the exception reaches
            // the catch in Load, and the three model texts below are not set.
            if (product.License.Valid)
            {
                LicenseProvider.Init(product);
            }
            else
            {
                throw new Exception("Es konnte keine gültige Lizenz geladen werden.");
            }

            _model.LizenzText = LicenseProvider.LicenseText;
            _model.Title = ApplicationData.AppName + LicenseProvider.TitleText;
            _model.SageNummer = "Sage Kundennummer: " + _framework.SageCustomerId;
        }

        private void SetSettings()
        {
            // Blank or cancelled input leaves the settings unchanged. The input is split on ':'
            // and the first and last parts are used, so "srv:4025" gives host "srv" and port 4025.
            // Input without a colon, such as "srv", uses the same text for both, the port fails to
            // parse, and nothing is set.
            var input = XtraInputBox.Show("Bitte geben Sie den Namen des 'Desk-Lizenzservers' zusammen mit dem Port ('SERVER:PORT') ein.", "Desk-Lizenzserver", "localhost:4025");

            if (!string.IsNullOrWhiteSpace(input))
            {
                var host = input.Split(':').First();
                var port = input.Split(':').Last();

                if (!string.IsNullOrWhiteSpace(host) &&
                    !string.IsNullOrWhiteSpace(port) &&
                    int.TryParse(port, out int portResult))
                {
                    desk.LicensingSystem.LicenseManager.SettingsManager = new desk.LicensingSystem.HostedSettings(host, portResult);

                    // The settings are stored as defaults only if the server answers. Reset is
                    // called in both branches.
                    if (desk.LicensingSystem.LicenseManager.HasSettings() &&
                        desk.LicensingSystem.LicenseManager.Ping())
                    {
                        desk.LicensingSystem.LicenseManager.Reset();

                        desk.LicensingSystem.LicenseManager.StoreDefaultValues(host, portResult);
                    }
                    else
                    {
                         desk.LicensingSystem.LicenseManager.Reset();

                        MessageboxProvider.ShowError($"Der Lizenz-Server unter der URL: {host}:{port} konnte nicht erreicht werden.");
                    }
                }
            }
        }

        private void LoadPlugins()
        {
            // Both providers are created and cleared first. Then a new PluginProvider is created,
            // and its Plugins feed the menu.
            var plugins = PluginProvider.Create(_log);
            var restPlugins = RestPluginProvider.Create(_log);

            plugins.Clear();
            restPlugins.Clear();

            plugins = PluginProvider.Create(_log);
            var result = plugins.Plugins;
            foreach(var p in result)
            {
                // Each plugin writes to this presenter's log.
                p.Log = _log;
            }

            // Add Plugins to Menu
            var menuItems = new List<MenuWrapper>();
            // Creates one MenuWrapper for each pair of plugin and menu item, and skips plugins
            // whose MenuItems is null. A plugin with two items gives two wrappers that share that
            // plugin.
            menuItems = result.Where(p => p.MenuItems != null).SelectMany(p => p.MenuItems, (p, m) => (Plugin: p, MenuItem: m)).Select(x => MenuWrapper.Create(x.MenuItem, x.Plugin)).ToList();
            foreach (var m in menuItems)
            {
                m.IsValid = LicenseProvider.IsAllowed(m.Name);
            }

            // When HideUnlicensedPlugins is set, entries that are not allowed are dropped.
            // Otherwise they stay in the menu with IsValid set to false.
            if (MainViewSettings.Create().HideUnlicensedPlugins)
            {
                if (menuItems.Any(m => m.IsValid == false))
                {
                    menuItems = menuItems.Where(m => m.IsValid == true).ToList();
                }
            }

            _model.Menu = menuItems;
        }

        #endregion

        #endregion


        #region DO ACTIONS

        public System.Windows.Forms.Control CreateControl(MenuWrapper item)
        {
            // When the plugin returns no control, the caller gets null and Init is not called.
            var result = item.Plugin.CreateControl();

            if (result == null)
            {
                return null;
            }

            result.Init(_framework, _log);
            var control = result as System.Windows.Forms.Control;
            (result as System.Windows.Forms.Control).Name = item.MenuItem.Id.ToString();
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            control.Tag = item.NameAlphabetical;

            return control;
        }

        #endregion


        #endregion
    }
}

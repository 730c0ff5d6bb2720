/*
 * The main MDI window of the booking import: on load it closes the splash screen, opens the
 * dashboard child if enabled and builds the accordion menu from the plug-ins that PlugIn.Loader
 * provides. Each licensed plug-in gets a group with an "Import" and an "Einstellungen" item, and
 * each item either reselects that plug-in's open tab or loads the plug-in's stored settings for
 * the current Mandant and opens a new child view. The switchUser flag connects the logout button
 * to FormClosing, so that closing after a logout skips the exit prompt. A ribbon item also reads a
 * JSON configuration file and stores it in BRAVOVELAppConfig.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraBars.Docking2010.Customization;
using DevExpress.XtraBars.Docking2010.Views.WindowsUI;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTabbedMdi;
using Desk.Buchungsimport.IPlugIn;
using Newtonsoft.Json;
using Sagede.Core.Tools;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Engine;

namespace Desk.Buchungsimport.UI
{
    public partial class MainView : RibbonForm
    {
        public MainView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Static, so the value is shared by all MainView instances and kept for the life of the
        /// process; MainView_Load reads it to decide whether a dashboard opens, and the ribbon
        /// button toggles it.
        /// </summary>
        public static bool DashboardEnabled = true;

        #region Events
        private void bbtnEnableDashboard_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The flag is flipped before the dashboard is closed or opened, so an exception
                // caught below leaves the flag in its new state.
                DashboardEnabled = !DashboardEnabled;

                if (!DashboardEnabled)
                {
                    // Single throws unless exactly one DashboardView is among the MDI children;
                    // such an exception ends up in the empty catch.
                    Form dashboard = MdiChildren.Single(x => x.GetType() == typeof(Childs.DashboardView));
                    dashboard.Close();
                }
                else
                {
                    var f = new Childs.DashboardView { MdiParent = this, Text = "Dashboard" };
                    f.Show();
                }
            }
            catch
            {

            }
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            this.Focus();
            this.BringToFront();
            
            // Called with false, the splash screen is closed without an exception being raised if
            // none is open.
            SplashScreenManager.CloseForm(false);

            if (DashboardEnabled)
            {
                var f = new Childs.DashboardView { MdiParent = this, WindowState = FormWindowState.Maximized };
                f.Show();
            }

            // Unlicensed plug-ins are listed only inside this branch, so with no licensed plug-in
            // the menu shows just the "Keine Zahlungsarten gefunden!" item.
            if (PlugIn.Loader.DeskPlugIns.Count > 0)
            {
                foreach (IDeskPlugIn plugin in PlugIn.Loader.DeskPlugIns)
                {
                    // One accordion group per licensed plug-in, nested under the "Buchungsautomat"
                    // element and labelled with the plug-in's name and icon.
                    var deskplugin = accordionControlElementBuchungsautomat.AccordionControl.AddGroup();
                    deskplugin.Text = plugin.Name;
                    deskplugin.Image = plugin.Icon;
                    accordionControlElementBuchungsautomat.Elements.Add(deskplugin);

                    var ergebnisAnzeigen = deskplugin.AccordionControl.AddItem();
                    ergebnisAnzeigen.Text = "Import";
                    // The Normal font is set to Regular first, and the Hovered font is then
                    // derived from it as Bold, so the item is bold while hovered; Pressed reuses
                    // that same bold font object.
                    ergebnisAnzeigen.Appearance.Normal.Font = new Font(ergebnisAnzeigen.Appearance.Normal.Font, FontStyle.Regular);
                    ergebnisAnzeigen.Appearance.Hovered.Font = new Font(ergebnisAnzeigen.Appearance.Normal.Font, FontStyle.Bold);
                    ergebnisAnzeigen.Appearance.Pressed.Font = ergebnisAnzeigen.Appearance.Hovered.Font;
                    // The handler captures the current plug-in, so each item acts on its own
                    // plug-in; tabs are told apart by PlugInName, which is plugin.Name.
                    ergebnisAnzeigen.Click += (s, eA) =>
                    {
                        // If an import tab for this plug-in is already open it is only selected,
                        // so this item opens at most one BuchungsimportView per plug-in name.
                        if (xtraTabbedMdiManager.Pages.Any(x => x.MdiChild.GetType() == typeof(Childs.BuchungsimportView) && (x.MdiChild as Childs.BuchungsimportView).PlugInName == plugin.Name))
                        {
                            try
                            {
                                xtraTabbedMdiManager.SelectedPage = xtraTabbedMdiManager.Pages.First(x => x.MdiChild.GetType() == typeof(Childs.BuchungsimportView) && (x.MdiChild as Childs.BuchungsimportView).PlugInName == plugin.Name);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            // Reads the Settings column of the row for this plug-in and Mandant;
                            // the name is quoted through SqlStrings.ToSqlString and the Mandant id
                            // is inserted as a number.
                            var settingsraw = ConversionHelper.ToString(OL.Manager.Mandant.MainDevice.ConnectionAdoNet.Lookup.
                                GetValue("Settings", "BRAVOVELBuchungsautomatPlugInSettings", string.Format
                                ("PlugIn = {0} AND Mandant = {1}", SqlStrings.ToSqlString(plugin.Name), OL.Manager.Mandant.Id)));

                            // If no value is stored (null or empty), plugin.Settings is not
                            // assigned here, so whatever the plug-in already held stays in place.
                            if (!string.IsNullOrEmpty(settingsraw))
                            {
                                JavaScriptSerializer oJS = new JavaScriptSerializer();

                                // The JSON is deserialized into the runtime type the plug-in
                                // reports as SettingsType, so each plug-in defines its own
                                // settings shape.
                                plugin.Settings = oJS.Deserialize(settingsraw, plugin.SettingsType);
                            }

                            // Reloaded on every open, so values changed in the settings view apply
                            // to the next import view.
                            string transactionIDFieldName = Convert.ToString(OL.Manager.Mandant.MainDevice.ConnectionAdoNet.Lookup.
                                GetValue("TransactionIDFieldName", "BRAVOVELBuchungsautomatPlugInSettings", string.Format
                                ("PlugIn = {0} AND Mandant = {1}", SqlStrings.ToSqlString(plugin.Name), OL.Manager.Mandant.Id))); ;
                            plugin.TransactionIDFieldName = transactionIDFieldName;

                            // The view gets the plug-in's ParseImportFile as a delegate plus its
                            // name; the name is what the duplicate check above compares.
                            Childs.BuchungsimportView buchungsimportView = new Childs.BuchungsimportView(plugin.ParseImportFile, plugin.Name);
                            buchungsimportView.MdiParent = this;
                            buchungsimportView.Show();
                        }
                    };
                    deskplugin.Elements.Add(ergebnisAnzeigen);


                    var weiterinfo = deskplugin.AccordionControl.AddItem();
                    weiterinfo.Text = "Einstellungen";
                    weiterinfo.Appearance.Normal.Font = new Font(weiterinfo.Appearance.Normal.Font, FontStyle.Regular);
                    weiterinfo.Appearance.Hovered.Font = new Font(weiterinfo.Appearance.Normal.Font, FontStyle.Bold);
                    weiterinfo.Appearance.Pressed.Font = weiterinfo.Appearance.Hovered.Font;
                    weiterinfo.Click += (s, eA) =>
                    {
                        // Same reuse rule as for the import item, but matched on
                        // ZahlungsartSettingsView.
                        if (xtraTabbedMdiManager.Pages.Any(x => x.MdiChild.GetType() == typeof(Childs.ZahlungsartSettingsView) && (x.MdiChild as Childs.ZahlungsartSettingsView).PlugInName == plugin.Name))
                        {
                            try
                            {
                                xtraTabbedMdiManager.SelectedPage = xtraTabbedMdiManager.Pages.First(x => x.MdiChild.GetType() == typeof(Childs.ZahlungsartSettingsView) && (x.MdiChild as Childs.ZahlungsartSettingsView).PlugInName == plugin.Name);
                            }
                            catch (Exception)
                            {
                            }
                        }
                        else
                        {
                            // Settings and transaction ID field name are loaded exactly as for the
                            // import item before the settings view gets the plug-in.
                            var settingsraw = ConversionHelper.ToString(OL.Manager.Mandant.MainDevice.ConnectionAdoNet.Lookup.
                                GetValue("Settings", "BRAVOVELBuchungsautomatPlugInSettings", string.Format
                                ("PlugIn = {0} AND Mandant = {1}", SqlStrings.ToSqlString(plugin.Name), OL.Manager.Mandant.Id)));

                            if (!string.IsNullOrEmpty(settingsraw))
                            {
                                JavaScriptSerializer oJS = new JavaScriptSerializer();

                                plugin.Settings = oJS.Deserialize(settingsraw, plugin.SettingsType);
                            }

                            string transactionIDFieldName = ConversionHelper.ToString(OL.Manager.Mandant.MainDevice.ConnectionAdoNet.Lookup.
                                GetValue("TransactionIDFieldName", "BRAVOVELBuchungsautomatPlugInSettings", string.Format
                                ("PlugIn = {0} AND Mandant = {1}", SqlStrings.ToSqlString(plugin.Name), OL.Manager.Mandant.Id)));
                            plugin.TransactionIDFieldName = transactionIDFieldName;

                            // Unlike the import view, the settings view receives the whole plug-in
                            // object, including the Settings just assigned.
                            Childs.ZahlungsartSettingsView zahlungsartSettingsView = new Childs.ZahlungsartSettingsView(plugin);
                            zahlungsartSettingsView.MdiParent = this;
                            zahlungsartSettingsView.Show();
                        }
                    };
                    deskplugin.Elements.Add(weiterinfo);
                }

                // Unlicensed plug-ins appear as disabled groups with no items, so they are visible
                // but cannot be opened.
                foreach (var plugin in PlugIn.Loader.UnlicensedPlugIns)
                {
                    var deskplugin = accordionControlElementBuchungsautomat.AccordionControl.AddGroup();
                    deskplugin.Text = plugin.Name;
                    deskplugin.Image = plugin.Icon;
                    deskplugin.Enabled = false;
                    accordionControlElementBuchungsautomat.Elements.Add(deskplugin);
                }
            }
            else
            {
                var element = accordionControlElementBuchungsautomat.AccordionControl.AddItem();
                element.Text = "Keine Zahlungsarten gefunden!";
                accordionControlElementBuchungsautomat.Elements.Add(element);
            }
        }

        /// <summary>
        /// Set only after a successful logout; MainView_FormClosing skips its exit prompt while
        /// this is true.
        /// </summary>
        private bool switchUser = false;

        private void bbtnSwitchUser_ItemClick(object sender, ItemClickEventArgs e)
        {
            var flyoutAction = new FlyoutAction()
            {
                Caption = "Abmelden?",
                Description = "Wollen Sie sich von der Anwendung abmelden?",
                Image = Properties.Resources.question_32x32
            };
            var flyoutCommand1 = new FlyoutCommand() { Text = "Ja", Result = DialogResult.Yes };
            var flyoutCommand2 = new FlyoutCommand() { Text = "Nein", Result = DialogResult.No };

            flyoutAction.Commands.Add(flyoutCommand1);
            flyoutAction.Commands.Add(flyoutCommand2);

            var properties = new FlyoutProperties();
            properties.ButtonSize = new Size(50, 10);
            properties.Style = FlyoutStyle.MessageBox;

            // On "Ja" the user is logged out; only when OLLogout reports success is the flag set
            // and DialogResult set to Retry, which a caller of the form can read.
            if (FlyoutDialog.Show(this, flyoutAction, properties) == DialogResult.Yes)
            {
                if (OL.Manager.OLLogout())
                {
                    switchUser = true;
                    DialogResult = DialogResult.Retry;
                }
            }
            else
                switchUser = false;
        }

        /// <summary>
        /// SelectedPage is null when no tab is selected, for example after the last one is closed.
        /// </summary>
        private void xtraTabbedMdiManager_SelectedPageChanged(object sender, EventArgs e)
        {
            if (xtraTabbedMdiManager.SelectedPage == null)
                return;

            // Every tab header is reset to Regular and then only the selected one is made Bold, so
            // exactly one header is bold after each change.
            xtraTabbedMdiManager.Pages.ForEach(x => x.Appearance.Header.Font = new Font(xtraTabbedMdiManager.SelectedPage.Appearance.Header.Font, FontStyle.Regular));
            xtraTabbedMdiManager.SelectedPage.Appearance.Header.Font = new Font(xtraTabbedMdiManager.SelectedPage.Appearance.Header.Font, FontStyle.Bold);
        }

        private void bbtnLicInfo_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            // The dialog is shown modally and disposed by the using block when it closes.
            using (LicenseInfoView f = new LicenseInfoView())
            {
                f.ShowDialog();
            }
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // After a logout via "Benutzer wechseln" the close goes ahead without asking and
                // without another logout.
                if (!switchUser)
                {
                    var flyoutAction = new FlyoutAction()
                    {
                        Caption = "Beenden?",
                        Description = "Wollen Sie die Anwendung wirklich beenden?",
                        Image = Properties.Resources.question_32x32
                    };
                    var flyoutCommand1 = new FlyoutCommand() { Text = "Ja", Result = DialogResult.Yes };
                    var flyoutCommand2 = new FlyoutCommand() { Text = "Nein", Result = DialogResult.No };

                    flyoutAction.Commands.Add(flyoutCommand1);
                    flyoutAction.Commands.Add(flyoutCommand2);

                    var properties = new FlyoutProperties();
                    properties.ButtonSize = new System.Drawing.Size(50, 10);
                    properties.Style = FlyoutStyle.MessageBox;

                    if (FlyoutDialog.Show(this, flyoutAction, properties) == DialogResult.Yes)
                    {
                        // Cancel is cleared only when the logout succeeds; if OLLogout returns
                        // false, e.Cancel keeps the value it had.
                        if (OL.Manager.OLLogout())
                            e.Cancel = false;
                    }
                    else
                    {
                        // Answering "Nein" keeps the form open by cancelling the close.
                        switchUser = false;
                        e.Cancel = true;
                    }
                }
            }
            catch
            {

            }
        }

        private void ribbon_Click(object sender, EventArgs e)
        {

        }

        private void barImportCOnfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The chosen file is read whole; the raw text is what gets stored, and
                // deserializing it only supplies the PlugIn and Version values for the row.
                if (openFileDialogConfig.ShowDialog() == DialogResult.OK)
                {
                    var dateiName = openFileDialogConfig.FileName;
                    var JsonConfig = File.ReadAllText(dateiName);

                    ImportFileConfig jc = JsonConvert.DeserializeObject<ImportFileConfig>(JsonConfig);

                    // Each import inserts a new row under the fixed token 'Desk.Clearing' for the
                    // current Mandant; text values go through SqlStrings.ToSqlString, and the
                    // Mandant id is inserted as a number.
                    var Sql = string.Format(@"INSERT INTO BRAVOVELAppConfig (Token, Property, Value, Mandant, Version) 
                    VALUES ('Desk.Clearing', {0}, {1}, {2}, {3})",
                         SqlStrings.ToSqlString(ConversionHelper.ToString(jc.PlugIn)), SqlStrings.ToSqlString(JsonConfig), OL.Manager.Mandant.Id, SqlStrings.ToSqlString(ConversionHelper.ToString(jc.Version)));
                    OL.Manager.Mandant.MainDevice.ConnectionAdoNet.ExecuteNonQuery(Sql);

                    XtraMessageBox.Show("Neue Konfiguration wurde erfolgreich eingelesen", "Hinweis", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception)
            {
                // Any failure while reading, parsing or inserting ends here with one generic error
                // message and no details.
                XtraMessageBox.Show("FEHLER: Neue Konfiguration konnte nicht eingelesen werden !!!", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        #endregion
    }

}

/*
 * Drives the WinForms login dialog and the main view in-process, with the connector type
 * registered directly. It then opens each navigation entry and checks the tab pages that result.
 * Login has to succeed first, because the main view shows the user and dataset name of the current
 * connector. While the main view is open, message boxes are answered with OK and their texts are
 * collected, so the database errors the lists raise can be counted.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.UI;
using Desk.AutomatischerRechnungslauf.UI.Controls;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using ApplicationContext = Desk.AutomatischerRechnungslauf.Core.Context.ApplicationContext;

namespace Rechnungslauf.Tests
{
    [Collection("Ui")]
    public class Ui_MainFlowTests
    {
        /// <summary>
        /// What App.Main does behind the licence check: context, login through the connector plug-in on the ERP
        /// stand-in, main view, each menu entry.
        /// </summary>
        [Fact]
        public void Login_through_the_stand_in_opens_the_main_view_and_each_screen()
        {
            var context = ApplicationContext.Create();
            // The connector is registered by type under the key "90" instead of through a plug-in
            // file.
            context.SageConnectorAssemblies = new Dictionary<string, Type> { { "90", typeof(Desk.AutomatischerRechnungslauf.SageConnector._90.SageConnector) } };

            using (var login = new LoginDialog())
            {
                login.Show();
                Ui.Field<ComboBoxEdit>(login, "cbDatabase").EditValue = "OLReweAbf";
                // The mandant is entered as text; the assertion after the dialog shows it ends up
                // as the short 123.
                Ui.Field<ComboBoxEdit>(login, "cbMandant").EditValue = "123";
                Ui.Field<TextEdit>(login, "txtUser").Text = "sa";
                Ui.Field<SimpleButton>(login, "btnLogin").PerformClick();
                Assert.Equal(DialogResult.OK, login.DialogResult);
            }
            Assert.Equal((short)123, context.CurrentSageConnector.MandantId);

            using (var boxes = new Ui_MessageBoxes(DialogResult.OK))
            using (var main = new MainView())
            {
                main.Show();
                Assert.Equal("sa", Ui.Field<BarStaticItem>(main, "barSageUser").Caption);
                Assert.Equal("OLReweAbf", Ui.Field<BarStaticItem>(main, "barDatasetName").Caption);

                // Each entry's handler is called by name with the element as sender; the
                // configuration entry's handler is named after aceWindowsService, hence the
                // Replace.
                void Click(string element) => Ui.Call(main, element.Replace("aceServiceConfiguration", "aceWindowsService") + "_Click", Ui.Field<AccordionControlElement>(main, element), EventArgs.Empty);
                Click("aceRechnungsprozesse");
                Click("aceDruckprozess");
                Click("aceZeitplan");
                Click("aceServiceConfiguration");

                var pages = Ui.Field<XtraTabControl>(main, "tcMain").TabPages.OfType<XtraTabPage>().ToList();
                // One tab per clicked entry, in click order, each hosting the matching control as
                // its first child.
                Assert.Equal(new[] { "Rechnungsprozesse", "Druckprozesse", "Task-Manager", "Konfiguration" }, pages.Select(p => p.Text));
                Assert.IsType<InvoiceProcessSelectionControl>(pages[0].Controls[0]);
                Assert.IsType<PrintProcessSelectionControl>(pages[1].Controls[0]);
                Assert.IsType<TaskSelectionControl>(pages[2].Controls[0]);
                Assert.IsType<ServiceSettingsControl>(pages[3].Controls[0]);
                // The three lists show the connection error of the database on this machine.
                Assert.Equal(3, boxes.Texts.Count(t => t.Contains("GetQueryData failed")));
            }
        }
    }
}

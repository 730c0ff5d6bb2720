/*
 * Hosts the main window. After the designer builds the layout, the constructor fills the status
 * bar from the application context. Each navigation item opens its user control in a tab of
 * tcMain, and a tab that already holds that control type is reused instead. A shared UITools
 * overlay covers the form while a tab is created or selected. At load, the Logging group is hidden
 * when the executable it launches is not found.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Desk.AutomatischerRechnungslauf.UI.Controls;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI
{
    public partial class MainView : XtraForm
    {
        private readonly UITools _UITools;

        public MainView()
        {
            // Holds this form as the overlay parent. The overlay only appears later, when
            // ShowWaiter runs during a navigation click.
            _UITools = new UITools(this);
            InitializeComponent();
            // Runs after InitializeComponent because it writes captions of bar items that the
            // designer creates. It overwrites placeholders such as [DATASET] and [APPVERSION].
            LoadStatusBaData();
        }

        private void LoadStatusBaData()
        {
            barDatasetName.Caption = App.ApplicationContext.CurrentSageConnector.DatasetName;
            // A null fix version becomes an empty caption instead of null.
            barSageVersion.Caption = App.ApplicationContext.SageFixVersion ?? "";
            var sageVersion = App.ApplicationContext.CurrentSageConnector.SageVersion;
            barSageConnectorVersion.Caption = $"Sage-Connector {sageVersion}";
            barSageUser.Caption = App.ApplicationContext.CurrentSageConnector.Benutzername;
            barAppVersion.Caption = $"Version {Application.ProductVersion}";
        }

        private void MainView_Load(object sender, EventArgs e)
        {
            // Only the presence of the file matters here, so the path is discarded. Without the
            // file, the whole Logging group is hidden and disabled, so aceLogViewer_Click cannot
            // be reached.
            if (!ExistsLogViewer(out _))
            {
                accordionControlElementLogViewer.Visible = false;
                accordionControlElementLogViewer.Enabled = false;
            }
        }

        private void aceRechnungsprozesse_Click(object sender, EventArgs e)
        {
            CreateOrActivateTabPage<InvoiceProcessSelectionControl>(sender);
        }

        private void aceDruckprozess_Click(object sender, EventArgs e)
        {
            CreateOrActivateTabPage<PrintProcessSelectionControl>(sender);
        }

        private void aceZeitplan_Click(object sender, EventArgs e)
        {
            CreateOrActivateTabPage<TaskSelectionControl>(sender);
        }

        private void aceWindowsService_Click(object sender, EventArgs e)
        {
            CreateOrActivateTabPage<ServiceSettingsControl>(sender);
        }

        private void tcMain_CloseButtonClick(object sender, EventArgs e)
        {
            // Takes the page from the close-button event args when they carry one, otherwise falls
            // back to the currently selected page.
            var page = (e as DevExpress.XtraTab.ViewInfo.ClosePageButtonEventArgs)?.Page as XtraTabPage ?? tcMain.SelectedTabPage;

            // Only a TaskSelectionControl is disposed explicitly before its page is removed. Other
            // controls leave the tab collection together with their page.
            if (page.Controls[0] is TaskSelectionControl taskSelectionControl)
                taskSelectionControl.Dispose();

            tcMain.TabPages.Remove(page);
        }

        /// <summary>
        /// Through this method there is at most one tab per control type. An existing tab
        /// containing a TControl is selected; otherwise a new tab, titled with the clicked
        /// accordion element's text, is created and selected. The finally block pairs each
        /// ShowWaiter with a HideWaiter even when construction throws.
        /// </summary>
        private void CreateOrActivateTabPage<TControl>(object sender) where TControl : XtraUserControl, new()
        {
            try
            {
                _UITools.ShowWaiter();

                if (tcMain.TabPages.OfType<XtraTabPage>().Any(c => c.Controls.OfType<TControl>().Any()))
                {
                    tcMain.SelectedTabPage = tcMain.TabPages.OfType<XtraTabPage>().First(c => c.Controls.OfType<TControl>().Any());
                }
                else
                {
                    var taskSelectionControl = new TControl();

                    // The GUID only keeps page names unique, because tabs are looked up by their
                    // control type, not by name.
                    var tabPage = new XtraTabPage
                        {
                            Name = Guid.NewGuid().ToString(),
                            Text = (sender as DevExpress.XtraBars.Navigation.AccordionControlElement).Text
                        };

                    tabPage.ShowCloseButton = DefaultBoolean.True;

                    tabPage.Controls.Add(taskSelectionControl);
                    taskSelectionControl.Dock = DockStyle.Fill;
                    tcMain.TabPages.Add(tabPage);
                    tcMain.SelectedTabPage = tabPage;
                }
            }
            finally
            {
                _UITools.HideWaiter();
            }
        }

        private void tcMain_Click(object sender, EventArgs e)
        {
        }

        private void aceLogViewer_Click(object sender, EventArgs e)
        {
            // Checks for the file again at click time and starts the executable at the path
            // ExistsLogViewer built.
            if (ExistsLogViewer(out var path))
            {
                System.Diagnostics.Process.Start(path);
            }
        }

        private bool ExistsLogViewer(out string path)
        {
            path = Path.Combine(FolderProvider.GetBaseFolder(), "Desk.AutomatischerRechnungslauf.Service.exe");

            if (File.Exists(path))
            {
                return true;
            }

            return false;
        }
    }
}

/*
 * Main window that draws the menu, the status bar and the plug-in tabs from a MainViewModel, which
 * MainViewPresenter fills. The constructor subscribes to the model's DataChanged and PluginsLoaded
 * events, and loading starts only in Shown. A menu click opens or selects one tab per menu item
 * id, with the plug-in control inside it. Save, tab close and window close reach that control
 * through PageControl, and BeforeClose can cancel closing a tab or the whole window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.UI.Models;
using Desk.SageConnect.UI.Presenter;
using DevExpress.Utils;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace Desk.SageConnect.UI.Views
{
    /// <summary>
    /// Hauptfenster: Menü der Plug-ins links, ihre Controls als Tabs rechts, System- und
    /// Lizenzangaben in der Statusleiste.
    /// </summary>
    public partial class MainView : XtraForm
    {
        #region MEMBERS

        private readonly MainViewModel _model;
        private readonly MainViewPresenter _presenter;

        #endregion

        #region CTOR

        public MainView(IFramework framework, ILogProvider log)
        {
            InitializeComponent();
            _model = new MainViewModel();
            _presenter = new MainViewPresenter(this, framework, log, _model);
            // Handlers are attached after the presenter is built, so events raised in its
            // constructor do not reach the view; Load runs later, in Shown.
            _model.DataChanged += ModelDataChanged;
            _model.PluginsLoaded += ModelPluginsLoaded;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Loaded once the window is shown, so the wait overlay and the licence dialogs have a
        /// visible window.
        /// </summary>
        private void MainView_Shown(object sender, EventArgs e)
        {
            _presenter.Load();
        }

        private void ModelDataChanged(object sender, EventArgs e)
        {
            // An empty or whitespace title keeps the current caption, "Desk.SageConnect" from the
            // designer.
            if (!string.IsNullOrWhiteSpace(_model.Title))
            {
                Text = _model.Title;
            }
            barSystem.Caption = _model.SystemText;
            barSageNummer.Caption = _model.SageNummer;
            barLizenz.Caption = _model.LizenzText;
        }

        /// <summary>
        /// One group per region; entries without licence are shown disabled.
        /// </summary>
        private void ModelPluginsLoaded(object sender, EventArgs e)
        {
            // Clearing first means a repeated PluginsLoaded rebuilds the menu instead of appending
            // to it.
            accordionMenu.Elements.Clear();
            // A null Menu gives an empty menu. Groups keep the order in which regions first appear
            // in Menu, and items are sorted by NameInRegion.
            foreach (var region in (_model.Menu ?? new List<MenuWrapper>()).GroupBy(m => m.MenuItem.Region))
            {
                var group = new AccordionControlElement(ElementStyle.Group) { Text = region.Key, Expanded = true };
                foreach (var menu in region.OrderBy(m => m.MenuItem.NameInRegion))
                {
                    // Tag carries the MenuWrapper for the click handler; unlicensed entries are
                    // shown but disabled.
                    var item = new AccordionControlElement(ElementStyle.Item) { Text = menu.MenuItem.NameInRegion, Enabled = menu.IsValid, Tag = menu };
                    item.ImageOptions.Image = menu.MenuItem.Image;
                    item.ImageOptions.SvgImage = menu.MenuItem.SVGImage;
                    item.Click += aceMenuItem_Click;
                    group.Elements.Add(item);
                }
                accordionMenu.Elements.Add(group);
            }
        }

        /// <summary>
        /// Keeps one tab per menu item: an open one is selected, else the plug-in's control is
        /// created and loaded with the menu item.
        /// </summary>
        private void aceMenuItem_Click(object sender, EventArgs e)
        {
            var menu = (sender as AccordionControlElement)?.Tag as MenuWrapper;
            if (menu == null)
            {
                return;
            }

            try
            {
                // A tab is found by a Name equal to the menu item id as text. The page takes its
                // Name from the control, so the match only works if CreateControl names the
                // control with that id.
                var page = tcMain.TabPages.OfType<XtraTabPage>().FirstOrDefault(p => p.Name == menu.MenuItem.Id.ToString());
                if (page == null)
                {
                    var control = _presenter.CreateControl(menu);
                    if (control == null)
                    {
                        // A null control opens nothing and shows no error.
                        return;
                    }

                    // The tab caption is the control's Tag when that is a string, otherwise null.
                    page = new XtraTabPage { Name = control.Name, Text = control.Tag as string };
                    page.ShowCloseButton = DefaultBoolean.True;
                    page.Controls.Add(control);
                    // The page is added before the control loads its data; if LoadData throws, the
                    // tab stays open unselected and the error is shown.
                    tcMain.TabPages.Add(page);
                    (control as ISageConnectPluginControl).LoadData(menu.MenuItem);
                }
                tcMain.SelectedTabPage = page;
            }
            catch (Exception ex)
            {
                MessageboxProvider.ShowError(ex);
            }
        }

        private void barSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Save reaches only the selected tab's control; with no tab or no plug-in control
                // nothing happens.
                PageControl(tcMain.SelectedTabPage)?.SaveData();
            }
            catch (Exception ex)
            {
                MessageboxProvider.ShowError(ex);
            }
        }

        private void tcMain_CloseButtonClick(object sender, EventArgs e)
        {
            // Takes the page from the close-button args, falling back to the selected tab when the
            // args are of another type.
            var page = (e as DevExpress.XtraTab.ViewInfo.ClosePageButtonEventArgs)?.Page as XtraTabPage ?? tcMain.SelectedTabPage;
            var args = new CancelEventArgs();
            // The control can set Cancel to keep its tab open; a page without a plug-in control
            // closes at once.
            PageControl(page)?.BeforeClose(args);
            if (args.Cancel)
            {
                return;
            }

            tcMain.TabPages.Remove(page);
            // Disposing the page also disposes the plug-in control it contains.
            page.Dispose();
        }

        private void MainView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tabs are asked in order; the first one that cancels keeps the window open, and the
            // tabs after it are not asked.
            foreach (var page in tcMain.TabPages.OfType<XtraTabPage>())
            {
                var args = new CancelEventArgs();
                PageControl(page)?.BeforeClose(args);
                if (args.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        private static ISageConnectPluginControl PageControl(XtraTabPage page)
        {
            // Returns the first control on the page that implements ISageConnectPluginControl, or
            // null for a null page.
            return page?.Controls.OfType<ISageConnectPluginControl>().FirstOrDefault();
        }

        #endregion
    }
}

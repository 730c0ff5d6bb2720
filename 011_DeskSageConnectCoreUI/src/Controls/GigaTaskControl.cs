/*
 * Hosts a tab strip in which each task owned by one plugin menu item gets its own editor page,
 * with a last tab that creates a new task when clicked. LoadData reads the stored tasks through
 * TaskSettingsProvider, wraps each one, and builds a page per wrapper through the factory given to
 * the constructor. SaveData gives every page editor a chance to write its fields back, persists
 * every wrapper, then notifies the editors again. The wrapper list and the page list grow together
 * in AddPage and shrink together in the close handler. Init must run before LoadData, because both
 * the provider and the factory need the framework and the log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;

namespace Desk.SageConnect.Core.UI.Controls
{
    internal class GigaTaskControl<TSettingsWrapper, TControl, TChildControl> : XtraUserControl, ISageConnectPluginControl
    where TSettingsWrapper : DDGSC_TaskBasic, new()
    where TControl : Control, ISageConnectSavableControl<TSettingsWrapper>
    where TChildControl : Control, ISageConnectSavableChildControl<TSettingsWrapper>
    {
        /// <summary>
        /// Factory that builds the editor control for one wrapper; AddPage calls it for every new
        /// page.
        /// </summary>
        private Func<TSettingsWrapper, IFramework, ILogProvider, TControl> _createControl;

        /// <summary>
        /// Every task wrapper being edited, including new ones not yet saved; SaveData persists all
        /// of them.
        /// </summary>
        private List<TSettingsWrapper> _data;
        /// <summary>
        /// Task pages in the order they were added, never including tpAdd; save and close hooks
        /// walk this list.
        /// </summary>
        private List<XtraTabPage> _pages = new List<XtraTabPage>();

        private ISageConnectMenuItem _menuItem;
        private IFramework _framework;
        private ILogProvider _log;
        /// <summary>
        /// Set while AddPage rebuilds the tab collection, so a selection change it triggers cannot
        /// start a second AddPage.
        /// </summary>
        private bool _adding;

        private IContainer components;
        private XtraTabControl tcMain;
        private XtraTabPage tpAdd;

        public GigaTaskControl(Func<TSettingsWrapper, IFramework, ILogProvider, TControl> createControl)
        {
            InitializeComponent();
            tpAdd.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            tpAdd.ImageOptions.SvgImage = Desk.SageConnect.Core.UI.Properties.Resources.actions_addcircled;
            tpAdd.ImageOptions.SvgImageSize = new Size(16, 16);
            this._createControl = createControl;
        }

        /// <summary>
        /// Must be called before LoadData and SaveData, which pass these services to the providers
        /// and the factory.
        /// </summary>
        public void Init(IFramework framework, ILogProvider log)
        {
            _framework = framework;
            _log = log;
        }

        public void LoadData(ISageConnectMenuItem menuItem)
        {
            _menuItem = menuItem;

            // Only tasks whose plugin id matches the menu item's Id are loaded.
            var list = TaskSettingsProvider.Create(_framework, _log).LoadAllByPlugin(_menuItem.Id);
            _data = new List<TSettingsWrapper>();
            foreach (var item in list)
            {
                var w = new TSettingsWrapper();
                // The wrapper takes the loaded task and also its Settings object, so edits to the
                // wrapper reach the stored settings.
                w.SetTask(item);
                w.Settings = item.Settings;
                _data.Add(w);
            }

            // With no stored tasks, one unsaved default task is supplied so at least one editor
            // page always exists.
            if (_data.Count == 0)
            {
                var w = new TSettingsWrapper
                {
                    PluginId = _menuItem.Id,
                    Name = menuItem.NameAlphabetical + " Task",
                    Key = "Default"
                };
                _data.Add(w);
            }

            foreach (var wl in _data)
            {
                AddPage(wl);
            }

            // Selects the first task page, since AddPage leaves the most recently added page
            // selected.
            tcMain.SelectedTabPageIndex = 0;
        }

        /// <summary>
        /// Runs in three passes: all editors write back to their wrappers first, then every wrapper
        /// is saved, then all editors get AfterSaveDate.
        /// </summary>
        public void SaveData()
        {
            foreach (var item in _pages)
            {
                var ctr = item.Controls.OfType<TControl>().FirstOrDefault();
                if (ctr != null)
                {
                    ctr.BeforeSaveData();
                }
            }

            var provider = TaskSettingsProvider.Create(_framework, _log);
            foreach (var item in _data)
            {
                // The provider returns the stored id, so a new task gets its id here and a later
                // delete can find it.
                item.Id = provider.Save(item);
            }

            foreach (var item in _pages)
            {
                var ctr = item.Controls.OfType<TControl>().FirstOrDefault();
                if (ctr != null)
                {
                    ctr.AfterSaveDate();
                }
            }
        }

        /// <summary>
        /// Turns a click on the add tab into a new task page.
        /// </summary>
        private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            if (e.Page == null)
            {
                return;
            }

            // A change with no previous page comes from the initial load, not from a user click,
            // so no task is created.
            if (e.PrevPage == null)
            {
                return;
            }

            if (e.Page != tpAdd)
            {
                return;
            }

            if (e.Page == tpAdd)
            {
                // Cancelling keeps the add tab from being shown; AddPage then selects the new task
                // page.
                e.Cancel = true;
            }

            var task = new DDGSC_TaskSQL
            {
                PluginId = _menuItem.Id,
                Name = _menuItem.NameAlphabetical + " Task",
                Key = "Default"
            };
            var wrap = new TSettingsWrapper();
            wrap.SetTask(task);
            wrap.Settings = task.Settings;

            _data.Add(wrap);

            AddPage(wrap);
        }

        /// <summary>
        /// Puts a page for the wrapper just before tpAdd and selects it. tpAdd is removed and added
        /// again so it always stays the last tab.
        /// </summary>
        private void AddPage(TSettingsWrapper data)
        {
            if (data == null)
            {
                return;
            }

            if (_adding)
            {
                return;
            }
            _adding = true;

            // A wrapper with no TaskData gets an empty TaskSettings before its editor is built.
            if (data.TaskData == null)
            {
                data.TaskData = new TaskSettings();
            }

            tcMain.TabPages.Remove(tpAdd);

            var page = new XtraTabPage();
            var uc = _createControl.Invoke(data, _framework, _log);
            uc.Dock = DockStyle.Fill;
            page.Controls.Add(uc);
            page.ShowCloseButton = DevExpress.Utils.DefaultBoolean.True;
            // A fresh Guid gives every page a distinct name.
            page.Name = Guid.NewGuid().ToString();
            page.Text = data.Name;

            tcMain.TabPages.Add(page);
            _pages.Add(page);
            tcMain.TabPages.Add(tpAdd);
            // Count minus two is the page just added. Example: two task pages plus tpAdd gives 3
            // tabs, so index 1 is selected.
            tcMain.SelectedTabPageIndex = tcMain.TabPages.Count - 2;

            _adding = false;
        }

        /// <summary>
        /// Deletes the selected task after confirmation: stored tasks are removed from both
        /// providers, and unsaved ones only from the lists.
        /// </summary>
        private void tcMain_CloseButtonClick(object sender, EventArgs e)
        {
            // Two tabs means one task page plus tpAdd, so the last task cannot be closed.
            if (tcMain.TabPages.Count <= 2)
            {
                MessageboxProvider.ShowWarning("Achtung, der letzte Task kann nicht gelöscht werden.");
                return;
            }

            var page = tcMain.SelectedTabPage;
            if (page != null)
            {
                if (MessageboxProvider.AskYesNoWarning("Achtung, möchten Sie den Task '" + page.Text + "' wirklich löschen?"))
                {
                    _log.Debug("Lösche Task: " + page.Text);
                    var uc = page.Controls.OfType<TControl>().FirstOrDefault();
                    if (uc != null)
                    {
                        var data = uc.Settings;
                        // An id of zero or less means the task was never saved, so there is
                        // nothing to delete in storage.
                        if (data.Id <= 0)
                        {
                            _log.Debug("Entferne nicht gespeicherten Task");
                        }
                        else
                        {
                            _log.Debug("Lösche Basisdaten...");
                            TaskSettingsProvider.Create(_framework, _log).Delete(data);
                            _log.Debug("Lösche Generalsettings...");
                            GeneralSettingsProvider.Create(_framework, _log).Delete(data.Id);
                        }

                        _log.Debug("Entferne Datenobjekt");
                        var selIndex = tcMain.SelectedTabPageIndex;
                        _data.Remove(data);
                        _log.Debug("Entferne Tab");
                        _pages.Remove(page);

                        uc.Dispose();
                        tcMain.TabPages.Remove(page);
                        page.Dispose();
                        // Keeps the selection off tpAdd. Example: tabs A, B and tpAdd with B
                        // closed at index 1 leaves 2 tabs; 1 equals 2 minus 1, so index 0 (A) is
                        // selected.
                        if (selIndex == tcMain.TabPages.Count - 1)
                        {
                            selIndex--;
                        }
                        tcMain.SelectedTabPageIndex = selIndex;
                    }
                    else
                    {
                        _log.Error("Detailcontrol nicht gefunden.");
                    }
                }
            }
        }

        /// <summary>
        /// Each page editor receives the same event args, so any one of them can cancel the close.
        /// </summary>
        public void BeforeClose(CancelEventArgs e)
        {
            foreach (var item in _pages)
            {
                var ctr = item.Controls.OfType<TControl>().FirstOrDefault();
                if (ctr != null)
                {
                    ctr.BeforeClose(e);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tcMain = new XtraTabControl();
            this.tpAdd = new XtraTabPage();
            ((ISupportInitialize)this.tcMain).BeginInit();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.ClosePageButtonShowMode = ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tcMain.Dock = DockStyle.Fill;
            this.tcMain.Location = new Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedTabPage = this.tpAdd;
            this.tcMain.Size = new Size(697, 557);
            this.tcMain.TabIndex = 3;
            this.tcMain.TabPages.AddRange(new XtraTabPage[] { this.tpAdd });
            this.tcMain.SelectedPageChanging += new TabPageChangingEventHandler(this.tcMain_SelectedPageChanging);
            this.tcMain.CloseButtonClick += new EventHandler(this.tcMain_CloseButtonClick);
            // 
            // tpAdd
            // 
            this.tpAdd.Name = "tpAdd";
            this.tpAdd.Size = new Size(691, 532);
            // 
            // GigaTaskControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tcMain);
            this.Name = "GigaTaskControl";
            this.Size = new Size(697, 557);
            ((ISupportInitialize)this.tcMain).EndInit();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

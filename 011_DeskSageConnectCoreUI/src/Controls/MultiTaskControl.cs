/*
 * Edits all stored tasks of one plugin as tabs, one per task, each hosting a detail control built
 * by the factory passed to the constructor. LoadData reads the plugin's tasks through
 * TaskSettingsProvider, wraps each in a TSettingsWrapper and adds a page for it, and the trailing
 * tpAdd page lets the user append a new default task. SaveData calls BeforeSaveData on every
 * detail control, saves each wrapper and writes back its Id, then calls AfterSaveDate. Closing a
 * tab deletes the stored task and its general settings if it has an Id. Init must run before
 * LoadData, because the provider calls use the framework and log it stores.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;


namespace Desk.SageConnect.Core.UI.Controls
{
    public class MultiTaskControl<TSettingsWrapper, TControl> : DevExpress.XtraEditors.XtraUserControl, ISageConnectPluginControl where TSettingsWrapper : DDGSC_TaskBasic, new() where TControl : System.Windows.Forms.Control, ISageConnectSavableControl<TSettingsWrapper>
    {
        /// <summary>
        /// Called by AddPage with the wrapper, framework and log to build the control placed on
        /// each task page.
        /// </summary>
        private Func<TSettingsWrapper, IFramework, ILogProvider, TControl> _createControl;
        /// <summary>
        /// Holds every wrapper SaveData persists; _pages holds only the task pages, never tpAdd.
        /// </summary>
        private List<TSettingsWrapper>? _data;
        private ISageConnectMenuItem? _menuItem;
        private IFramework? _framework;
        private ILogProvider? _log;
        private List<DevExpress.XtraTab.XtraTabPage> _pages = new List<DevExpress.XtraTab.XtraTabPage>();
        /// <summary>
        /// Set while AddPage runs; a nested AddPage call during that time returns without adding a
        /// page.
        /// </summary>
        private bool _adding;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tcMain;
        private DevExpress.XtraTab.XtraTabPage tpAdd;

        public MultiTaskControl(Func<TSettingsWrapper, IFramework, ILogProvider, TControl> createControl)
        {
            InitializeComponent();
            this.tpAdd.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.tpAdd.ImageOptions.SvgImage = global::Desk.SageConnect.Core.UI.Properties.Resources.actions_addcircled;
            this.tpAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            _createControl = createControl;
        }

        public void Init(IFramework framework, ILogProvider log)
        {
            _framework = framework;
            _log = log;
        }

        public void LoadData(ISageConnectMenuItem menuItem)
        {

            _menuItem = menuItem;
            // Uses _framework and _log from Init, so Init has to be called first.
            List<DDGSC_TaskSQL> the_tasks = TaskSettingsProvider.Create(_framework, _log).LoadAllByPlugin(_menuItem.Id);
            _data = new List<TSettingsWrapper>();
            foreach (var the_item in the_tasks)
            {
                var neuer = new TSettingsWrapper();
                neuer.SetTask(the_item);
                neuer.Settings = the_item.Settings;
                _data.Add(neuer);
            }

            // With no stored task, one unsaved default task is shown so the editor is never empty;
            // its Id is left unset, so closing it later only removes it from the list.
            if (_data.Count == 0)
            {
                var neuer = new TSettingsWrapper();
                neuer.PluginId = _menuItem.Id;
                neuer.Name = menuItem.NameAlphabetical + " Task";
                neuer.Key = "Default";
                _data.Add(neuer);
            }

            foreach (var item in _data)
            {
                AddPage(item);
            }
            // Selects the first task page instead of the one AddPage selected last.
            this.tcMain.SelectedTabPageIndex = 0;
        }

        public void SaveData()
        {
            // First pass: every detail control can push its edits into its wrapper before anything
            // is written.
            foreach (DevExpress.XtraTab.XtraTabPage page in _pages)
            {
                var contr = page.Controls.OfType<TControl>().FirstOrDefault();
                if (contr != null)
                {
                    contr.BeforeSaveData();
                }
            }

            TaskSettingsProvider task_prov = TaskSettingsProvider.Create(_framework, _log);
            foreach (var decTask in _data)
            {
                // Writing back the Id returned by Save lets later saves and deletes refer to the
                // stored task.
                decTask.Id = task_prov.Save(decTask);
            }

            foreach (DevExpress.XtraTab.XtraTabPage page in _pages)
            {
                var contr = page.Controls.OfType<TControl>().FirstOrDefault();
                if (contr != null)
                {
                    contr.AfterSaveDate();
                }
            }
        }

        /// <summary>
        /// Turns a switch to tpAdd into adding a new task, keeping tpAdd itself from ever staying
        /// selected.
        /// </summary>
        private void tcMain_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            if (e.Page == null)
            {
                return;
            }

            // With no previous page, as on the first selection, no task is created.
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
                // Cancelling keeps the current page selected; AddPage then selects the new page
                // itself.
                e.Cancel = true;
            }

            var task_basis_data = new DDGSC_TaskSQL()
            {
                PluginId = _menuItem.Id,
                Name = _menuItem.NameAlphabetical + " Task",
                Key = "Default",
            };

            var task = new TSettingsWrapper();
            task.SetTask(task_basis_data);
            task.Settings = task_basis_data.Settings;
            _data.Add(task);
            AddPage(task);
        }

        /// <summary>
        /// Inserts a page for the wrapper just before tpAdd and selects it.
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

            if (data.TaskData == null)
            {
                data.TaskData = new TaskSettings();
            }

            // tpAdd is removed and added back after the new page so it always stays the last tab.
            tcMain.TabPages.Remove(tpAdd);

            var page = new DevExpress.XtraTab.XtraTabPage();
            var control = _createControl(data, _framework, _log);
            control.Dock = System.Windows.Forms.DockStyle.Fill;
            page.Controls.Add(control);

            page.ShowCloseButton = DevExpress.Utils.DefaultBoolean.True;
            page.Name = Guid.NewGuid().ToString();
            page.Text = data.Name;
            tcMain.TabPages.Add(page);
            _pages.Add(page);

            this.tcMain.TabPages.Add(tpAdd);
            // tpAdd is last, so Count - 2 is the new page: with three task pages plus tpAdd, Count
            // is 4 and index 2 selects the third task.
            this.tcMain.SelectedTabPageIndex = this.tcMain.TabPages.Count - 2;

            _adding = false;
        }

        private void tcMain_CloseButtonClick(object sender, EventArgs e)
        {
            // Count includes tpAdd, so 2 or fewer means only one task page is left.
            if (this.tcMain.TabPages.Count <= 2)
            {
                MessageboxProvider.ShowWarning("Achtung, der letzte Task kann nicht gelöscht werden.");
                return;
            }
            // Close buttons show only in the active header, so the selected page is the one being
            // closed.
            var page = this.tcMain.SelectedTabPage;
            if (page != null)
            {
                if (MessageboxProvider.AskYesNoWarning("Achtung, möchten Sie den Task '" + page.Text + "' wirklich löschen?"))
                {
                    _log.Debug("Lösche Task: " + page.Text);
                    var contr = page.Controls.OfType<TControl>().FirstOrDefault();
                    if (contr != null)
                    {
                        TSettingsWrapper data = contr.Settings;
                        // Without a positive Id the task was never saved, so it is only dropped
                        // from the list.
                        if (data.Id <= 0)
                        {
                            _log.Debug("Entferne nicht gespeicherten Task");

                        }
                        else
                        {
                            _log.Debug("Lösche Basisdaten...");
                            var task_SQL_prov = TaskSettingsProvider.Create(_framework, _log);
                            task_SQL_prov.Delete(data);

                            _log.Debug("Lösche Generalsettings...");
                            var gen_prov = GeneralSettingsProvider.Create(_framework, _log);
                            gen_prov.Delete(data.Id);
                        }

                        _log.Debug("Entferne Datenobjekt");
                        var tab_index = this.tcMain.SelectedTabPageIndex;
                        // Removes the wrapper the control reports in Settings from the list
                        // SaveData persists.
                        _data.Remove(data);
                        _log.Debug("Entferne Tab");
                        _pages.Remove(page);
                        contr.Dispose();
                        this.tcMain.TabPages.Remove(page);
                        page.Dispose();
                        // Keeps tpAdd from being selected: with two tasks left plus tpAdd, Count
                        // is 3, and closing the task at index 2 would land on tpAdd, so the index
                        // drops to 1.
                        if (tab_index == this.tcMain.TabPages.Count - 1)
                        {
                            tab_index--;
                        }
                        this.tcMain.SelectedTabPageIndex = tab_index;
                    }
                    else
                    {
                        _log.Error("Detailcontrol nicht gefunden.");
                    }
                }
            }
        }

        /// <summary>
        /// Leaves e unchanged, so closing is never cancelled here.
        /// </summary>
        public void BeforeClose(CancelEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tab control with only tpAdd and wires the page-changing and close-button
        /// handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.tcMain = new DevExpress.XtraTab.XtraTabControl();
            this.tpAdd = new DevExpress.XtraTab.XtraTabPage();
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).BeginInit();
            this.tcMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcMain
            // 
            this.tcMain.ClosePageButtonShowMode = DevExpress.XtraTab.ClosePageButtonShowMode.InActiveTabPageHeader;
            this.tcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcMain.Location = new System.Drawing.Point(0, 0);
            this.tcMain.Name = "tcMain";
            this.tcMain.SelectedTabPage = this.tpAdd;
            this.tcMain.Size = new System.Drawing.Size(697, 557);
            this.tcMain.TabIndex = 3;
            this.tcMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tpAdd});
            this.tcMain.SelectedPageChanging += new DevExpress.XtraTab.TabPageChangingEventHandler(this.tcMain_SelectedPageChanging);
            this.tcMain.CloseButtonClick += new EventHandler(this.tcMain_CloseButtonClick);
            // 
            // tpAdd
            // 
            this.tpAdd.Name = "tpAdd";
            this.tpAdd.Size = new System.Drawing.Size(691, 532);
            // 
            // MultiTaskControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tcMain);
            this.Name = "MultiTaskControl";
            this.Size = new System.Drawing.Size(697, 557);
            ((System.ComponentModel.ISupportInitialize)(this.tcMain)).EndInit();
            this.tcMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}

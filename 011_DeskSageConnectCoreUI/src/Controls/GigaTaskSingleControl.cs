/*
 * Edits one task: a shared block sets its name, key, active flag, schedule and memo, and a child
 * control of type TControl, placed in a panel, edits the plugin-specific part. The calls must come
 * in a fixed order: InitControl creates the child, Init passes it the services, and LoadData fills
 * both parts from the settings. BeforeSaveData copies the edited values back into the same
 * settings object before passing the call to the child. Changing the task name also renames the
 * tab page that holds the control.
 */
using System;

using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraTab;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.Core.UI.Controls
{
    public class GigaTaskSingleControl<TSettings, TControl> : XtraUserControl, ISageConnectSavableControl<TSettings>
    where TSettings : DDGSC_TaskBasic, new()
    where TControl : Control, ISageConnectSavableChildControl<TSettings>, new()
    {
        /// <summary>
        /// Created by InitControl; Init, LoadData, save and close all use it, so InitControl has to
        /// run first.
        /// </summary>
        private TControl _ctr;

        /// <summary>
        /// The object passed to LoadData. It is edited in place, so the owner sees the changes
        /// without copying.
        /// </summary>
        private TSettings _settings;
        private Desk.SageConnect.Core.Contracts.IFramework _framework;

        private Desk.SageConnect.Core.Contracts.ILogProvider _log;

        private IContainer components;
        private LayoutControl layoutControl1;
        private TaskControl taskControl1;
        private TextEdit textEdit1;
        private MemoControl memoControl1;
        private LayoutControlGroup Root;
        private LayoutControlItem layoutControlItem2;
        private LayoutControlItem layoutControlItem3;
        private LayoutControlItem layoutControlItem1;
        private Panel pnlTControl;
        private LayoutControlItem layoutControlItem4;

        /// <summary>
        /// Kept out of the designer and data binding; the tab host reads it to find which wrapper
        /// to delete.
        /// </summary>
        [Browsable(false), Bindable(false)]
        public TSettings Settings { get { return _settings; } }

        public GigaTaskSingleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the child editor and docks it to fill the panel below the shared task block.
        /// </summary>
        public void InitControl()
        {
            _ctr = new TControl();
            this.pnlTControl.Controls.Add(_ctr);
            _ctr.Dock = DockStyle.Fill;
        }

        public void Init(IFramework framework, ILogProvider log)
        {
            _framework = framework;
            _log = log;

            // Hides the read-only Task ID field, although LoadData still fills it.
            layoutControlItem3.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            _ctr.Init(framework, log);
        }

        public void LoadData(TSettings data)
        {
            _settings = data;

            // Schedule fields come from TaskData and identity fields from the task itself; both
            // are copied into taskControl1.
            var w = (DDGSC_TaskBasic)this._settings;
            taskControl1.TaskActive = w.Active;
            taskControl1.TaskExecuteDayType = w.TaskData.ExecuteDayType;
            taskControl1.TaskExecuteType = w.TaskData.ExecuteType;
            taskControl1.TaskIntervall = w.TaskData.Intervall;
            taskControl1.TaskKey = w.Key;
            taskControl1.TaskMonday = w.TaskData.Monday;
            taskControl1.TaskTuesday = w.TaskData.Tuesday;
            taskControl1.TaskWednesday = w.TaskData.Wednesday;
            taskControl1.TaskThursday = w.TaskData.Thursday;
            taskControl1.TaskFriday = w.TaskData.Friday;
            taskControl1.TaskSaturday = w.TaskData.Saturday;
            taskControl1.TaskSunday = w.TaskData.Sunday;
            taskControl1.TaskName = w.Name;
            taskControl1.TaskTime = w.TaskData.Time;
            taskControl1.TaskTimeFrom = w.TaskData.TimeStart;
            taskControl1.TaskTimeTo = w.TaskData.TimeEnd;
            this.memoControl1.Memo = w.Memo;
            // The id is read through a cast to DDGSC_TaskSQL.
            this.textEdit1.Text = ((DDGSC_TaskSQL)w).Id.ToString();

            // The child loads from the same settings object, so both parts edit one instance.
            this._ctr.LoadData(data);
        }

        /// <summary>
        /// Copies every value that LoadData showed back into the settings, then lets the child
        /// write its own part.
        /// </summary>
        public void BeforeSaveData()
        {
            var w = (DDGSC_TaskBasic)this._settings;
            w.Active = taskControl1.TaskActive;
            w.TaskData.ExecuteDayType = taskControl1.TaskExecuteDayType;
            w.TaskData.ExecuteType = taskControl1.TaskExecuteType;
            w.TaskData.Intervall = taskControl1.TaskIntervall;
            w.Key = taskControl1.TaskKey;
            w.Name = taskControl1.TaskName;
            w.TaskData.Time = taskControl1.TaskTime;
            w.TaskData.TimeStart = taskControl1.TaskTimeFrom;
            w.TaskData.TimeEnd = taskControl1.TaskTimeTo;
            w.TaskData.Monday = taskControl1.TaskMonday;
            w.TaskData.Tuesday = taskControl1.TaskTuesday;
            w.TaskData.Wednesday = taskControl1.TaskWednesday;
            w.TaskData.Thursday = taskControl1.TaskThursday;
            w.TaskData.Friday = taskControl1.TaskFriday;
            w.TaskData.Saturday = taskControl1.TaskSaturday;
            w.TaskData.Sunday = taskControl1.TaskSunday;
            w.Memo = this.memoControl1.Memo;
            this._ctr.BeforeSaveData();
        }

        public void AfterSaveDate()
        {
            _ctr.AfterSaveDate();
        }

        /// <summary>
        /// Keeps the title of the hosting tab equal to the task name as it is typed.
        /// </summary>
        private void taskControl1_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TaskName")
            {
                var p = this.Parent;
                // Rename only when hosted in a tab page and after LoadData, so name changes made
                // before data is loaded do not touch the tab.
                if (p is XtraTabPage && this._settings != null)
                {
                    p.Text = this.taskControl1.TaskName;
                }
            }
        }

        public void BeforeClose(CancelEventArgs e)
        {
            _ctr.BeforeClose(e);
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
            this.layoutControl1 = new LayoutControl();
            this.pnlTControl = new Panel();
            this.textEdit1 = new TextEdit();
            this.Root = new LayoutControlGroup();
            this.layoutControlItem3 = new LayoutControlItem();
            this.layoutControlItem4 = new LayoutControlItem();
            this.taskControl1 = new TaskControl();
            this.memoControl1 = new MemoControl();
            this.layoutControlItem2 = new LayoutControlItem();
            this.layoutControlItem1 = new LayoutControlItem();
            ((ISupportInitialize)this.layoutControl1).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((ISupportInitialize)this.textEdit1.Properties).BeginInit();
            ((ISupportInitialize)this.Root).BeginInit();
            ((ISupportInitialize)this.layoutControlItem3).BeginInit();
            ((ISupportInitialize)this.layoutControlItem4).BeginInit();
            ((ISupportInitialize)this.layoutControlItem2).BeginInit();
            ((ISupportInitialize)this.layoutControlItem1).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.pnlTControl);
            this.layoutControl1.Controls.Add(this.taskControl1);
            this.layoutControl1.Controls.Add(this.textEdit1);
            this.layoutControl1.Controls.Add(this.memoControl1);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new Size(988, 779);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // pnlTControl
            // 
            this.pnlTControl.BackColor = Color.Transparent;
            this.pnlTControl.Location = new Point(2, 259);
            this.pnlTControl.Name = "pnlTControl";
            this.pnlTControl.Size = new Size(984, 494);
            this.pnlTControl.TabIndex = 24;
            // 
            // textEdit1
            // 
            this.textEdit1.Location = new Point(50, 757);
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.ReadOnly = true;
            this.textEdit1.Size = new Size(936, 20);
            this.textEdit1.StyleController = this.layoutControl1;
            this.textEdit1.TabIndex = 14;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new BaseLayoutItem[] {
                this.layoutControlItem2,
                this.layoutControlItem3,
                this.layoutControlItem1,
                this.layoutControlItem4});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new Size(988, 779);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.textEdit1;
            this.layoutControlItem3.Location = new Point(0, 755);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new Size(988, 24);
            this.layoutControlItem3.Text = "Task ID";
            this.layoutControlItem3.TextSize = new Size(36, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.pnlTControl;
            this.layoutControlItem4.Location = new Point(0, 257);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new Size(988, 498);
            this.layoutControlItem4.Text = "Data";
            this.layoutControlItem4.TextSize = new Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // taskControl1
            // 
            this.taskControl1.Location = new Point(2, 2);
            this.taskControl1.MaximumSize = new Size(557, 253);
            this.taskControl1.MinimumSize = new Size(557, 253);
            this.taskControl1.Name = "taskControl1";
            this.taskControl1.Size = new Size(557, 253);
            this.taskControl1.TabIndex = 23;
            this.taskControl1.TaskActive = false;
            this.taskControl1.TaskExecuteDayType = ExecuteDayType.Daily;
            this.taskControl1.TaskExecuteType = ExecuteType.Intervall;
            this.taskControl1.TaskFriday = false;
            this.taskControl1.TaskIntervall = 1;
            this.taskControl1.TaskKey = "Default";
            this.taskControl1.TaskMonday = false;
            this.taskControl1.TaskName = "";
            this.taskControl1.TaskSaturday = false;
            this.taskControl1.TaskSunday = false;
            this.taskControl1.TaskThursday = false;
            this.taskControl1.TaskTime = new DateTime(2020, 8, 22, 0, 0, 0, 0);
            this.taskControl1.TaskTimeFrom = new DateTime(2020, 8, 22, 0, 0, 0, 0);
            this.taskControl1.TaskTimeTo = new DateTime(2020, 8, 22, 23, 59, 0, 0);
            this.taskControl1.TaskTuesday = false;
            this.taskControl1.TaskWednesday = false;
            this.taskControl1.PropertyChanged += new PropertyChangedEventHandler(this.taskControl1_PropertyChanged);
            // 
            // memoControl1
            // 
            this.memoControl1.Location = new Point(563, 2);
            this.memoControl1.Memo = "";
            this.memoControl1.Name = "memoControl1";
            this.memoControl1.Size = new Size(423, 253);
            this.memoControl1.TabIndex = 11;
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.memoControl1;
            this.layoutControlItem2.Location = new Point(561, 0);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new Size(427, 257);
            this.layoutControlItem2.TextSize = new Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.taskControl1;
            this.layoutControlItem1.Location = new Point(0, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new Size(561, 257);
            this.layoutControlItem1.TextSize = new Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // GigaTaskSingleControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "GigaTaskSingleControl";
            this.Size = new Size(988, 779);
            ((ISupportInitialize)this.layoutControl1).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((ISupportInitialize)this.textEdit1.Properties).EndInit();
            ((ISupportInitialize)this.Root).EndInit();
            ((ISupportInitialize)this.layoutControlItem3).EndInit();
            ((ISupportInitialize)this.layoutControlItem4).EndInit();
            ((ISupportInitialize)this.layoutControlItem2).EndInit();
            ((ISupportInitialize)this.layoutControlItem1).EndInit();
            this.ResumeLayout(false);
        }
    }
}

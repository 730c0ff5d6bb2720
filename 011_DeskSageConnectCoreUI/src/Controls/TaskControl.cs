/*
 * Builds a schedule editor in code and exposes each editor's value as a Task property that reads
 * and writes the editor directly, with no separate backing state. Every editor's change handler
 * raises PropertyChanged with the matching property name, so a listener can bind to the control or
 * copy values out of it. Because the setters write straight into the editors, loading values from
 * code goes through the same change events as user input. Choosing interval or time mode enables
 * one group of editors and disables the other.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.UI.Controls
{
    /// <summary>
    /// Zeitplan eines Tasks, wie ihn TaskSettings hält: aktiv, Name, Schlüssel, Tagesart,
    /// Intervall oder feste Uhrzeit, Zeitfenster und Wochentage. Jede Änderung meldet
    /// PropertyChanged mit dem Namen der Task-Eigenschaft.
    /// </summary>
    public class TaskControl : XtraUserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Always raised with a Task property name taken through nameof, never with the name of an
        /// editor.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private IContainer components;
        private CheckEdit ceActive;
        private LabelControl lblName;
        private TextEdit txtName;
        private LabelControl lblKey;
        private TextEdit txtKey;
        private LabelControl lblType;
        private ImageComboBoxEdit cbTypeDay;
        private ImageComboBoxEdit cbTypeTime;
        private LabelControl lblIntervall;
        /// <summary>
        /// InitializeComponent limits it to whole numbers from 1 to 1440; TaskIntervall converts
        /// its decimal Value to int.
        /// </summary>
        private SpinEdit seIntervall;
        private LabelControl lblTimeFrom;
        private TimeEdit teTimeFrom;
        private LabelControl lblTimeTo;
        private TimeEdit teTimeTo;
        private LabelControl lblTime;
        private TimeEdit teTime;
        private LabelControl lblDays;
        private CheckEdit ceMonday;
        private CheckEdit ceTuesday;
        private CheckEdit ceWednesday;
        private CheckEdit ceThursday;
        private CheckEdit ceFriday;
        private CheckEdit ceSaturday;
        private CheckEdit ceSunday;

        public TaskControl()
        {
            InitializeComponent();

            // This runs after InitializeComponent, because both combo boxes must already exist;
            // each item pairs an enum value with its caption. No item is selected here, so
            // cbTypeTime_EditValueChanged has not yet run and every time editor starts out
            // enabled.
            cbTypeDay.AddItem(ExecuteDayType.Daily, "Täglich");
            cbTypeDay.AddItem(ExecuteDayType.Weekly, "Wöchentlich");
            cbTypeDay.AddItem(ExecuteDayType.Monthly, "Monatlich");

            cbTypeTime.AddItem(ExecuteType.Intervall, "Intervall");
            cbTypeTime.AddItem(ExecuteType.Time, "Uhrzeit");
        }

        #region Properties

        /// <summary>
        /// DefaultValue only tells the designer and property grid what counts as a default; it does
        /// not set the check box.
        /// </summary>
        [DefaultValue(false)]
        public bool TaskActive { get { return ceActive.Checked; } set { ceActive.Checked = value; } }

        [DefaultValue("")]
        public string TaskName { get { return txtName.Text; } set { txtName.Text = value; } }

        [DefaultValue("")]
        public string TaskKey { get { return txtKey.Text; } set { txtKey.Text = value; } }

        /// <summary>
        /// The setter assigns the enum value itself as EditValue, matching the values that the
        /// constructor added as items.
        /// </summary>
        public ExecuteDayType TaskExecuteDayType { get { return cbTypeDay.GetItem<ExecuteDayType>(); } set { cbTypeDay.EditValue = value; } }

        public ExecuteType TaskExecuteType { get { return cbTypeTime.GetItem<ExecuteType>(); } set { cbTypeTime.EditValue = value; } }

        /// <summary>
        /// Minutes between two runs inside the window TaskTimeFrom to TaskTimeTo.
        /// </summary>
        public int TaskIntervall { get { return Convert.ToInt32(seIntervall.Value); } set { seIntervall.Value = value; } }

        /// <summary>
        /// If a TimeEdit holds no value, EditValue is null and Convert.ToDateTime returns
        /// DateTime.MinValue instead of throwing.
        /// </summary>
        public DateTime TaskTime { get { return Convert.ToDateTime(teTime.EditValue); } set { teTime.EditValue = value; } }
        public DateTime TaskTimeFrom { get { return Convert.ToDateTime(teTimeFrom.EditValue); } set { teTimeFrom.EditValue = value; } }
        public DateTime TaskTimeTo { get { return Convert.ToDateTime(teTimeTo.EditValue); } set { teTimeTo.EditValue = value; } }

        /// <summary>
        /// The seven day flags are independent of TaskExecuteDayType; the control neither clears
        /// nor disables them when the day type changes.
        /// </summary>
        public bool TaskMonday { get { return ceMonday.Checked; } set { ceMonday.Checked = value; } }
        public bool TaskTuesday { get { return ceTuesday.Checked; } set { ceTuesday.Checked = value; } }
        public bool TaskWednesday { get { return ceWednesday.Checked; } set { ceWednesday.Checked = value; } }
        public bool TaskThursday { get { return ceThursday.Checked; } set { ceThursday.Checked = value; } }
        public bool TaskFriday { get { return ceFriday.Checked; } set { ceFriday.Checked = value; } }
        public bool TaskSaturday { get { return ceSaturday.Checked; } set { ceSaturday.Checked = value; } }
        public bool TaskSunday { get { return ceSunday.Checked; } set { ceSunday.Checked = value; } }

        #endregion Properties

        /// <summary>
        /// Does nothing when there are no subscribers.
        /// </summary>
        private void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Interval mode uses the interval and the window, time mode the single time; the editors
        /// of the other mode keep their values but are disabled.
        /// </summary>
        private void cbTypeTime_EditValueChanged(object sender, EventArgs e)
        {
            var intervall = TaskExecuteType == ExecuteType.Intervall;
            seIntervall.Enabled = intervall;
            teTimeFrom.Enabled = intervall;
            teTimeTo.Enabled = intervall;
            teTime.Enabled = !intervall;
            // The event is raised after the enabled states are switched, so a listener already
            // sees the new editor state.
            RaisePropertyChanged(nameof(TaskExecuteType));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label sits 3 pixels below the row's y so its text lines up with the editor beside
        /// it; for example, txtName at y 30 gets its label at y 33.
        /// </summary>
        private LabelControl CreateLabel(string name, string text, int y)
        {
            return new LabelControl() { Name = name, Text = text, Location = new Point(5, y + 3), Size = new Size(100, 13) };
        }

        /// <summary>
        /// Places day boxes 63 pixels apart starting at x 110: Monday (index 0) at 110 and Sunday
        /// (index 6) at 488, with 3 pixels between 60-pixel boxes. TabIndex runs 10 to 16, after
        /// teTime's 8. The lambda captures this call's property, so each box reports its own name.
        /// </summary>
        private CheckEdit CreateDay(string name, string text, int index, string property)
        {
            var edit = new CheckEdit() { Name = name, Location = new Point(110 + index * 63, 160), Size = new Size(60, 19), TabIndex = 10 + index };
            edit.Properties.Caption = text;
            edit.CheckedChanged += (s, e) => RaisePropertyChanged(property);
            return edit;
        }

        /// <summary>
        /// Labels and day boxes come from the helpers before SuspendLayout, and their handlers are
        /// wired there; lblTimeFrom and lblTimeTo are created plain and placed further down. Every
        /// control is added in one AddRange call at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.ceActive = new CheckEdit();
            this.lblName = CreateLabel("lblName", "Bezeichnung", 30);
            this.txtName = new TextEdit();
            this.lblKey = CreateLabel("lblKey", "Schlüssel", 55);
            this.txtKey = new TextEdit();
            this.lblType = CreateLabel("lblType", "Ausführung", 80);
            this.cbTypeDay = new ImageComboBoxEdit();
            this.cbTypeTime = new ImageComboBoxEdit();
            this.lblIntervall = CreateLabel("lblIntervall", "Intervall (Min.)", 105);
            this.seIntervall = new SpinEdit();
            this.lblTimeFrom = new LabelControl();
            this.teTimeFrom = new TimeEdit();
            this.lblTimeTo = new LabelControl();
            this.teTimeTo = new TimeEdit();
            this.lblTime = CreateLabel("lblTime", "Uhrzeit", 130);
            this.teTime = new TimeEdit();
            this.lblDays = CreateLabel("lblDays", "Wochentage", 160);
            this.ceMonday = CreateDay("ceMonday", "Mo", 0, nameof(TaskMonday));
            this.ceTuesday = CreateDay("ceTuesday", "Di", 1, nameof(TaskTuesday));
            this.ceWednesday = CreateDay("ceWednesday", "Mi", 2, nameof(TaskWednesday));
            this.ceThursday = CreateDay("ceThursday", "Do", 3, nameof(TaskThursday));
            this.ceFriday = CreateDay("ceFriday", "Fr", 4, nameof(TaskFriday));
            this.ceSaturday = CreateDay("ceSaturday", "Sa", 5, nameof(TaskSaturday));
            this.ceSunday = CreateDay("ceSunday", "So", 6, nameof(TaskSunday));
            this.SuspendLayout();
            // 
            // ceActive
            // 
            this.ceActive.Location = new Point(110, 5);
            this.ceActive.Name = "ceActive";
            this.ceActive.Properties.Caption = "Aktiv";
            this.ceActive.Size = new Size(200, 19);
            this.ceActive.TabIndex = 0;
            this.ceActive.CheckedChanged += (s, e) => RaisePropertyChanged(nameof(TaskActive));
            // 
            // txtName
            // 
            this.txtName.Location = new Point(110, 30);
            this.txtName.Name = "txtName";
            this.txtName.Size = new Size(440, 20);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += (s, e) => RaisePropertyChanged(nameof(TaskName));
            // 
            // txtKey
            // 
            this.txtKey.Location = new Point(110, 55);
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new Size(440, 20);
            this.txtKey.TabIndex = 2;
            this.txtKey.TextChanged += (s, e) => RaisePropertyChanged(nameof(TaskKey));
            // 
            // cbTypeDay
            // 
            this.cbTypeDay.Location = new Point(110, 80);
            this.cbTypeDay.Name = "cbTypeDay";
            this.cbTypeDay.Size = new Size(200, 20);
            this.cbTypeDay.TabIndex = 3;
            this.cbTypeDay.EditValueChanged += (s, e) => RaisePropertyChanged(nameof(TaskExecuteDayType));
            // 
            // cbTypeTime
            // 
            this.cbTypeTime.Location = new Point(320, 80);
            this.cbTypeTime.Name = "cbTypeTime";
            this.cbTypeTime.Size = new Size(230, 20);
            this.cbTypeTime.TabIndex = 4;
            this.cbTypeTime.EditValueChanged += new EventHandler(this.cbTypeTime_EditValueChanged);
            // 
            // seIntervall
            // 
            this.seIntervall.Location = new Point(110, 105);
            this.seIntervall.Name = "seIntervall";
            this.seIntervall.Properties.IsFloatValue = false;
            this.seIntervall.Properties.MinValue = 1;
            this.seIntervall.Properties.MaxValue = 1440;
            this.seIntervall.Size = new Size(100, 20);
            this.seIntervall.TabIndex = 5;
            this.seIntervall.EditValueChanged += (s, e) => RaisePropertyChanged(nameof(TaskIntervall));
            // 
            // lblTimeFrom
            // 
            this.lblTimeFrom.Location = new Point(225, 108);
            this.lblTimeFrom.Name = "lblTimeFrom";
            this.lblTimeFrom.Text = "von";
            // 
            // teTimeFrom
            // 
            this.teTimeFrom.Location = new Point(250, 105);
            this.teTimeFrom.Name = "teTimeFrom";
            this.teTimeFrom.Size = new Size(100, 20);
            this.teTimeFrom.TabIndex = 6;
            this.teTimeFrom.EditValueChanged += (s, e) => RaisePropertyChanged(nameof(TaskTimeFrom));
            // 
            // lblTimeTo
            // 
            this.lblTimeTo.Location = new Point(365, 108);
            this.lblTimeTo.Name = "lblTimeTo";
            this.lblTimeTo.Text = "bis";
            // 
            // teTimeTo
            // 
            this.teTimeTo.Location = new Point(390, 105);
            this.teTimeTo.Name = "teTimeTo";
            this.teTimeTo.Size = new Size(100, 20);
            this.teTimeTo.TabIndex = 7;
            this.teTimeTo.EditValueChanged += (s, e) => RaisePropertyChanged(nameof(TaskTimeTo));
            // 
            // teTime
            // 
            this.teTime.Location = new Point(110, 130);
            this.teTime.Name = "teTime";
            this.teTime.Size = new Size(100, 20);
            this.teTime.TabIndex = 8;
            this.teTime.EditValueChanged += (s, e) => RaisePropertyChanged(nameof(TaskTime));
            // 
            // TaskControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.AddRange(new Control[] {
                this.ceActive, this.lblName, this.txtName, this.lblKey, this.txtKey,
                this.lblType, this.cbTypeDay, this.cbTypeTime,
                this.lblIntervall, this.seIntervall, this.lblTimeFrom, this.teTimeFrom, this.lblTimeTo, this.teTimeTo,
                this.lblTime, this.teTime,
                this.lblDays, this.ceMonday, this.ceTuesday, this.ceWednesday, this.ceThursday, this.ceFriday, this.ceSaturday, this.ceSunday});
            this.Name = "TaskControl";
            this.Size = new Size(557, 253);
            this.ResumeLayout(false);
        }
    }
}

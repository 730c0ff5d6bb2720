/*
 * Edits one invoice-creation task: the constructor holds the given task, or a new one with a fresh
 * GUID key, and Load copies its fields into the editors. The two type selectors decide which rows
 * are shown, and their change handlers resize the form to fit. When the dialog closes with OK,
 * FormClosing checks the input, asks for confirmation if another active task already uses one of
 * the chosen processes, and on success writes every editor value back into that same task object.
 * Any other close result leaves the task untouched. The caller reads the result from Task after
 * the dialog returns.
 */
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraScheduler;
using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Desk.AutomatischerRechnungslauf.UI.Dialogs
{
    public partial class EditInvoiceCreationTaskDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set once in the constructor and changed only on a successful OK close. Because it holds
        /// the caller's own instance, an existing task passed in is edited in place, not copied.
        /// </summary>
        internal readonly InvoiceCreationTask Task;

        /// <summary>
        /// Used here only to fill the hidden key list. The duplicate-process check in FormClosing
        /// goes to the same application context provider directly.
        /// </summary>
        private InvoiceCreationTaskProvider TaskProvider => App.ApplicationContext.InvoiceCreationTaskProvider;

        /// <summary>
        /// A null argument means a new task is being created rather than an existing one edited.
        /// </summary>
        public EditInvoiceCreationTaskDialog(InvoiceCreationTask task = null)
        {
            InitializeComponent();
            // A new task gets a GUID string as its key, so the key check in FormClosing passes
            // even though the key editor is never shown.
            Task = task ?? new InvoiceCreationTask() { Key = Guid.NewGuid().ToString() };
            // Shrinks the client area to the minimum size the layout needs with the designer's
            // default visible rows.
            this.ClientSize = this.Root.MinSize;
        }

        private void EditTaskDialog_Load(object sender, EventArgs e)
        {
            // Sized again on load, because the later EditValue assignments toggle rows and their
            // handlers resize the form once more.
            this.ClientSize = this.Root.MinSize;

            // Every known key is loaded into the hidden key combo, so assigning Task.Key below
            // picks a matching entry when one exists.
            foreach (var key in TaskProvider.GetAllKeys())
                cbKey.Properties.Items.Add(key);

            // Each item stores the enum value as its EditValue. That is why the handlers and
            // FormClosing can cast EditValue straight back to TaskExecutionPeriode.
            cbTypeDay.Properties.Items.Add("Täglich", TaskExecutionPeriode.Daily, -1);
            cbTypeDay.Properties.Items.Add("Wöchentlich", TaskExecutionPeriode.Weekly, -1);
            cbTypeDay.Properties.Items.Add("Monatlich", TaskExecutionPeriode.Monthly, -1);

            // Same pattern for the time mode: EditValue becomes a TaskExecutionTime value.
            cbTypesTime.Properties.Items.Add("Intervall", TaskExecutionTime.Interval, -1);
            cbTypesTime.Properties.Items.Add("Uhrzeit", TaskExecutionTime.Time, -1);

            // The weekly and monthly items have to exist before EditValue is assigned further
            // down, so their checked state and text can match the stored codes.
            this.PopulateWeekly();
            this.PopulateMonthly();

            // Plain fields are copied first; the schedule editors follow, depending on the task's
            // period and time mode.
            this.ceActive.Checked = this.Task.Active;
            this.txtDesignation.Text = this.Task.Designation;
            this.cbKey.EditValue = this.Task.Key;            
            this.txtMemo.Text = this.Task.Memo;

            // Assigning this fires cbTypeDay_EditValueChanged, which shows only the day row that
            // fits the period.
            this.cbTypeDay.EditValue = this.Task.ExecutionPeriode;

            // Only the editor for the task's own period gets the stored value; the other two keep
            // their defaults.
            if (this.Task.ExecutionPeriode == TaskExecutionPeriode.Daily)
            {
                // With no ExecuteAt value, the week-day editor keeps its designer default of
                // workdays.
                if (this.Task.ExecuteAt.HasValue)
                {
                    // The three masks are the same ones FormClosing writes for EveryDay, Workdays
                    // and WeekendDays, so these presets round-trip as a whole.
                    if (this.Task.ExecuteAt.Value == 0b_0111_1111)
                        this.weekDaysCheckEdit1.WeekDays = WeekDays.EveryDay;
                    else if (this.Task.ExecuteAt.Value == 0b_0111_1100)
                        this.weekDaysCheckEdit1.WeekDays = WeekDays.Workdays;
                    else if (this.Task.ExecuteAt.Value == 0b_0000_0011)
                        this.weekDaysCheckEdit1.WeekDays = WeekDays.WeekendDays;
                    else
                    {
                        // Any other stored value is rebuilt from the task's per-day flags,
                        // starting from an empty set and OR-ing in each day that is set.
                        this.weekDaysCheckEdit1.WeekDays = WeekDays.None;

                        if (this.Task.Monday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Monday;
                        if (this.Task.Tuesday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Tuesday;
                        if (this.Task.Wednesday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Wednesday;
                        if (this.Task.Thursday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Thursday;
                        if (this.Task.Friday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Friday;
                        if (this.Task.Saturday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Saturday;
                        if (this.Task.Sunday)
                            this.weekDaysCheckEdit1.WeekDays |= WeekDays.Sunday;
                    }
                }
            }
            else if (this.Task.ExecutionPeriode == TaskExecutionPeriode.Weekly)
            {
                // The stored list has no spaces, for example "20001;20008". The checked combo
                // shows its items separated by "; ", so the spaces are put back here and removed
                // again when saving.
                this.cbWeekly.EditValue = this.Task.ExecuteAtString?.ToString().Replace(";", "; ");
            }
            else if (this.Task.ExecutionPeriode == TaskExecutionPeriode.Monthly)
            {
                // Same format handling as the weekly case, for example "10001;10033" is shown as
                // "10001; 10033".
                this.cbMonthly.EditValue = this.Task.ExecuteAtString?.ToString().Replace(";", "; ");
            }

            // Fires cbTypesTime_EditValueChanged, which shows either the interval rows or the
            // single time row.
            this.cbTypesTime.EditValue = this.Task.ExecuteTime;

            // Whichever mode is active, the editors of the other mode are still given sensible
            // values. That way switching modes in the dialog never shows an empty field.
            if (this.Task.ExecuteTime == TaskExecutionTime.Interval)
            {
                // In interval mode the Interval field holds the number of minutes as text.
                this.txtInterval.Text = this.Task.Interval ?? "";

                // The initial value is only a placeholder; TryParse overwrites it, and dt is used
                // only when parsing succeeds.
                var dt = DateTime.Now;
                // A missing start time falls back to "00:00". If the stored text cannot be parsed,
                // the editor keeps its designer value.
                if (DateTime.TryParse(this.Task.TimeFrom ?? "00:00", out dt))
                    this.teTimeFrom.EditValue = dt;
                // A missing end time falls back to "23:59", so an unset window covers the whole
                // day.
                if (DateTime.TryParse(this.Task.TimeTo ?? "23:59", out dt))
                    this.teTimeTo.EditValue = dt;

                // Preset of 08:00 for the time editor, used only if the user switches to the
                // fixed-time mode.
                this.teTime.EditValue = new DateTime(1995, 1, 1, 8, 0, 0);
            }
            else if (this.Task.ExecuteTime == TaskExecutionTime.Time)
            {
                var dt = DateTime.Now;
                // In fixed-time mode the same Interval field holds a clock time as "HH:mm" text,
                // as written by FormClosing. That text is parsed here rather than read as minutes.
                if (DateTime.TryParse(this.Task.Interval ?? "00:00", out dt))
                    this.teTime.EditValue = dt;

                // Defaults shown if the user switches to interval mode: every 30 minutes between
                // 08:00 and 18:00.
                this.txtInterval.Text = "30";
                this.teTimeFrom.EditValue = new DateTime(1995, 1, 1, 8, 0, 0);
                this.teTimeTo.EditValue = new DateTime(1995, 1, 1, 18, 0, 0);
            }

            var processes = App.ApplicationContext.InvoiceProcessProvider.GetAll();

            // The list is rebuilt on every load, so no entries are left over from an earlier load.
            this.clbProcesses.Items.Clear();
            // A null process list becomes empty, so the Contains call below needs no null check.
            if (this.Task.InvoiceCreationProcesss == null)
                this.Task.InvoiceCreationProcesss = new List<int>();

            foreach (var p in processes)
            {
                // The item value is the process Id, which FormClosing casts back to int. Inactive
                // processes are added disabled and unchecked even if the task references them, so
                // they are dropped from the task on the next save.
                this.clbProcesses.Items.Add(p.Id, p.Designation, this.Task.InvoiceCreationProcesss.Contains(p.Id) && p.Active ? CheckState.Checked : CheckState.Unchecked, p.Active);
            }
        }

        /// <summary>
        /// Adds the fourteen weekly choices, codes 20001 to 20014 for Monday to Sunday in even and
        /// then odd weeks. Each one is pre-checked if its code appears in the stored string.
        /// </summary>
        private void PopulateWeekly()
        {
            var str = string.Empty;
            // The stored string is read only when the task really is weekly. Otherwise it belongs
            // to the monthly list and must not check weekly items.
            if (this.Task.ExecutionPeriode == TaskExecutionPeriode.Weekly)
                str = this.Task.ExecuteAtString?.ToString() ?? "";

            // The check is a substring test on the raw stored string, for example "20001;20012"
            // checks the even-week Monday and the odd-week Friday.
            this.cbWeekly.Properties.Items.Add("20001", "Montag in geraden Wochen", str.Contains("20001") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20002", "Dienstag in geraden Wochen", str.Contains("20002") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20003", "Mittwoch in geraden Wochen", str.Contains("20003") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20004", "Donnerstag in geraden Wochen", str.Contains("20004") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20005", "Freitag in geraden Wochen", str.Contains("20005") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20006", "Samstag in geraden Wochen", str.Contains("20006") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20007", "Sonntag in geraden Wochen", str.Contains("20007") ? CheckState.Checked : CheckState.Unchecked, true);

            // Codes 20008 to 20014 repeat Monday to Sunday for odd weeks.
            this.cbWeekly.Properties.Items.Add("20008", "Montag in ungeraden Wochen", str.Contains("20008") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20009", "Dienstag in ungeraden Wochen", str.Contains("20009") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20010", "Mittwoch in ungeraden Wochen", str.Contains("20010") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20011", "Donnerstag in ungeraden Wochen", str.Contains("20011") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20012", "Freitag in ungeraden Wochen", str.Contains("20012") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20013", "Samstag in ungeraden Wochen", str.Contains("20013") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbWeekly.Properties.Items.Add("20014", "Sonntag in ungeraden Wochen", str.Contains("20014") ? CheckState.Checked : CheckState.Unchecked, true);
        }

        /// <summary>
        /// Adds codes 10001 to 10031 for the days of the month, then 10032 to 10035 for the last
        /// and second-to-last calendar day and working day. Items are pre-checked by a substring
        /// test like the weekly list.
        /// </summary>
        private void PopulateMonthly()
        {
            var str = string.Empty;
            // Only a monthly task's string is used, for the same reason as in PopulateWeekly.
            if (this.Task.ExecutionPeriode == TaskExecutionPeriode.Monthly)
                str = this.Task.ExecuteAtString?.ToString() ?? "";

            this.cbMonthly.Properties.Items.Add("10001", "1. des Monats", str.Contains("10001") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10002", "2. des Monats", str.Contains("10002") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10003", "3. des Monats", str.Contains("10003") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10004", "4. des Monats", str.Contains("10004") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10005", "5. des Monats", str.Contains("10005") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10006", "6. des Monats", str.Contains("10006") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10007", "7. des Monats", str.Contains("10007") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10008", "8. des Monats", str.Contains("10008") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10009", "9. des Monats", str.Contains("10009") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10010", "10. des Monats", str.Contains("10010") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10011", "11. des Monats", str.Contains("10011") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10012", "12. des Monats", str.Contains("10012") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10013", "13. des Monats", str.Contains("10013") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10014", "14. des Monats", str.Contains("10014") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10015", "15. des Monats", str.Contains("10015") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10016", "16. des Monats", str.Contains("10016") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10017", "17. des Monats", str.Contains("10017") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10018", "18. des Monats", str.Contains("10018") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10019", "19. des Monats", str.Contains("10019") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10020", "20. des Monats", str.Contains("10020") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10021", "21. des Monats", str.Contains("10021") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10022", "22. des Monats", str.Contains("10022") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10023", "23. des Monats", str.Contains("10023") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10024", "24. des Monats", str.Contains("10024") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10025", "25. des Monats", str.Contains("10025") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10026", "26. des Monats", str.Contains("10026") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10027", "27. des Monats", str.Contains("10027") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10028", "28. des Monats", str.Contains("10028") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10029", "29. des Monats", str.Contains("10029") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10030", "30. des Monats", str.Contains("10030") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10031", "31. des Monats", str.Contains("10031") ? CheckState.Checked : CheckState.Unchecked, true);
            // The last four codes refer to positions counted from the end of the month, not to
            // fixed dates.
            this.cbMonthly.Properties.Items.Add("10032", "Vorletzter Tag des Monats", str.Contains("10032") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10033", "Letzter Tag des Monats", str.Contains("10033") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10034", "Vorletzter Arbeitstag des Monats", str.Contains("10034") ? CheckState.Checked : CheckState.Unchecked, true);
            this.cbMonthly.Properties.Items.Add("10035", "Letzter Arbeitstag des Monats", str.Contains("10035") ? CheckState.Checked : CheckState.Unchecked, true);
        }

        /// <summary>
        /// Shows exactly one of the daily, weekly or monthly rows, matching the chosen period.
        /// </summary>
        private void cbTypeDay_EditValueChanged(object sender, EventArgs e)
        {
            // An empty selection is treated as daily, so the week-day row stays visible.
            var typeDay = TaskExecutionPeriode.Daily;
            if (this.cbTypeDay.EditValue != null)
                typeDay = (TaskExecutionPeriode)this.cbTypeDay.EditValue;

            // BeginUpdate and EndUpdate group the three visibility changes into one relayout.
            this.layoutControl1.BeginUpdate();
            // Each row is either always shown or never shown, so no two day editors can be visible
            // at once.
            this.lciDaily.Visibility = typeDay == TaskExecutionPeriode.Daily ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.lciWeekly.Visibility = typeDay == TaskExecutionPeriode.Weekly ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.lciMonthly.Visibility = typeDay == TaskExecutionPeriode.Monthly ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControl1.EndUpdate();

            // The minimum size changes with the visible rows, so the form is resized to fit them.
            this.ClientSize = this.Root.MinSize;
        }

        /// <summary>
        /// Shows the interval, from and to rows for interval mode, or only the single time row for
        /// fixed-time mode.
        /// </summary>
        private void cbTypesTime_EditValueChanged(object sender, EventArgs e)
        {
            // An empty selection is treated as interval mode.
            var typeTime = TaskExecutionTime.Interval;
            if (this.cbTypesTime.EditValue != null)
                typeTime = (TaskExecutionTime)this.cbTypesTime.EditValue;

            this.layoutControl1.BeginUpdate();
            this.lciInterval.Visibility = typeTime == TaskExecutionTime.Interval ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.lciTimeFrom.Visibility = typeTime == TaskExecutionTime.Interval ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.lciTimeTo.Visibility = typeTime == TaskExecutionTime.Interval ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // The time row is the only one tied to Time. The other three rows depend only on
            // Interval.
            this.lciTime.Visibility = typeTime == TaskExecutionTime.Time ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.layoutControl1.EndUpdate();

            // Fits the form to the rows now visible, as in the period handler.
            this.ClientSize = this.Root.MinSize;
        }

        /// <summary>
        /// Checks the input and writes it back only when the dialog is closing with OK, which the
        /// save button's DialogResult sets. Setting e.Cancel keeps the form open with the error
        /// marks shown.
        /// </summary>
        private void EditInvoiceCreationTaskDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel, or closing the window any other way, skips both checking and saving, so Task
            // stays unchanged.
            if (this.DialogResult != DialogResult.OK)
                return;

            // Errors from an earlier rejected attempt are cleared before checking again.
            this.dxErrorProvider1.ClearErrors();
            // Every check runs and marks its own field, so the user sees all problems at once
            // instead of only the first.
            bool isBreak = false;

            if (string.IsNullOrWhiteSpace(this.txtDesignation.Text))
            {
                this.dxErrorProvider1.SetError(this.txtDesignation, "Die Bezeichnung darf nicht leer sein.");
                isBreak = true;
            }

            // The key editor is hidden, so an error here can appear only if Task.Key was empty.
            if (this.cbKey.EditValue == null || string.IsNullOrWhiteSpace(this.cbKey.EditValue.ToString()))
            {
                this.dxErrorProvider1.SetError(this.cbKey, "Der Schlüssel darf nicht leer sein.");
                isBreak = true;
            }

            // The day, time and process checks apply only to active tasks. An inactive task can be
            // saved with an incomplete schedule.
            if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Daily &&
                this.ceActive.Checked)
            {
                // WeekDays is a flag set, so 0 means no day is ticked.
                if (this.weekDaysCheckEdit1.WeekDays == 0)
                {
                    this.dxErrorProvider1.SetError(this.cbTypeDay, "Es wurde kein Tag ausgewählt");
                    isBreak = true;
                }
            }
            else if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Weekly &&
                this.ceActive.Checked)
            {
                // Spaces are removed before the emptiness test, because the editor's text can
                // contain only separators and spaces.
                if (string.IsNullOrWhiteSpace(this.cbWeekly.EditValue?.ToString().Replace(" ", "")))
                {
                    // The missing-day error is attached to the period selector rather than to the
                    // weekly list.
                    this.dxErrorProvider1.SetError(this.cbTypeDay, "Es wurde kein Tag ausgewählt");
                    isBreak = true;
                }
            }
            else if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Monthly &&
                this.ceActive.Checked)
            {
                // Same emptiness test for the monthly list.
                if (string.IsNullOrWhiteSpace(this.cbMonthly.EditValue?.ToString().Replace(" ", "")))
                {
                    this.dxErrorProvider1.SetError(this.cbTypeDay, "Es wurde kein Tag ausgewählt");
                    isBreak = true;
                }
            }


            // The time checks apply only to active tasks.
            if ((TaskExecutionTime)this.cbTypesTime.EditValue == TaskExecutionTime.Interval &&
                this.ceActive.Checked)
            {
                // The editor's display text is checked, not its numeric EditValue.
                if (string.IsNullOrWhiteSpace(this.txtInterval.Text))
                {
                    this.dxErrorProvider1.SetError(this.txtInterval, "Ein Intervall muss angegeben werden.");
                    isBreak = true;
                }
                else
                {
                    var ii = 0;
                    // Text that is not a whole number, for example "15.5", gets the same error as
                    // an empty field.
                    if (!int.TryParse(this.txtInterval.Text, out ii))
                    {
                        this.dxErrorProvider1.SetError(this.txtInterval, "Ein Intervall muss angegeben werden.");
                        isBreak = true;
                    }
                    else if (ii <= 14 || ii > 1440)
                    {
                        // The allowed range is 15 to 1440 minutes, one full day: 15 and 1440 pass,
                        // while 14 and 1441 are rejected.
                        this.dxErrorProvider1.SetError(this.txtInterval, "Das angegebene Intervall muss >= 15 aber kleiner als 1441 Minuten sein.");
                        isBreak = true;
                    }
                }

                // Both ends of the time window are required in interval mode.
                if (this.teTimeFrom.EditValue == null)
                {
                    this.dxErrorProvider1.SetError(this.teTimeFrom, "Der Wert für Uhrzeit bis ist ungültig.");
                    isBreak = true;
                }
                if (this.teTimeTo.EditValue == null)
                {
                    this.dxErrorProvider1.SetError(this.teTimeTo, "Der Wert für Uhrzeit bis ist ungültig.");
                    isBreak = true;
                }
            }
            else if ((TaskExecutionTime)this.cbTypesTime.EditValue == TaskExecutionTime.Time &&
                this.ceActive.Checked)
            {
                // In fixed-time mode only the single time is required.
                if (this.teTime.EditValue == null)
                {
                    this.dxErrorProvider1.SetError(this.teTime, "Der Wert für Uhrzeit bis ist ungültig.");
                    isBreak = true;
                }
            }

            // An active task needs at least one checked process. An inactive one may have none.
            if (this.clbProcesses.CheckedItemsCount == 0 &&
                this.ceActive.Checked)
            {
                this.dxErrorProvider1.SetError(this.ceActive, "Es wurde kein Rechnungsprozess ausgewählt");
                isBreak = true;
            }
            else if (!isBreak)
            {
                // The overlap check runs only when nothing else has failed, so the user is never
                // asked to confirm a save that would be rejected anyway.
                var processes = new List<int>();

                // CheckedItems is filtered to list items so each Value can be cast to the process
                // Id added in Load.
                foreach (var i in this.clbProcesses.CheckedItems.OfType<CheckedListBoxItem>())
                {
                    processes.Add((int)i.Value);
                }

                // Looks for another active task (different Id) whose non-empty process list shares
                // any Id with the checked ones. For example, if this task checks {3, 7} and
                // another active task has {7}, a match is found.
                if (App.ApplicationContext.InvoiceCreationTaskProvider.GetAll().Where(c => c.Id != this.Task.Id &&
                                                                                      c.Active &&
                                                                                      c.InvoiceCreationProcesss != null &&
                                                                                      c.InvoiceCreationProcesss.Any()).ToList().Any(a => a.InvoiceCreationProcesss.Any(b => processes.Contains(b))))
                {
                    // A match does not block saving by itself; answering no keeps the dialog open,
                    // and answering yes saves anyway.
                    if (!UITools.AskYesNoDialog($"Es wurde Rechnungsprozesse gewählt die bereits in anderen aktiven Tasks hinterlegt sind.{Environment.NewLine}Möchten Sie den Task trotzdem speichern?",
                                                     "Speichern bestätigen"))
                        isBreak = true;
                }
            }

            // The form stays open if any check failed or the user declined the overlap prompt.
            if (isBreak)
            {
                e.Cancel = true;
                return;
            }

            // From here on the input is valid, and all editor values are copied into the task
            // object the caller receives.
            this.Task.Active = this.ceActive.Checked;
            this.Task.Designation = this.txtDesignation.Text;
            this.Task.ExecutionPeriode = (TaskExecutionPeriode)this.cbTypeDay.EditValue;
            this.Task.ExecuteTime = (TaskExecutionTime)this.cbTypesTime.EditValue;
            this.Task.Key = this.cbKey.EditValue?.ToString();
            this.Task.Memo = this.txtMemo.Text;
            // Both schedule fields are reset first, so a value left over from a previously chosen
            // period is not kept.
            this.Task.ExecuteAt = 0;
            this.Task.ExecuteAtString = string.Empty;

            // For a daily task the three preset sets are stored as the same masks Load recognises.
            // Any other mix is stored as the seven per-day flags.
            if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Daily)
            {
                // For example, Monday plus Wednesday matches no preset, so only Monday and
                // Wednesday are set true below.
                var days = this.weekDaysCheckEdit1.WeekDays;

                if (days == WeekDays.EveryDay)
                    this.Task.ExecuteAt = 0b0111_1111;
                else if (days == WeekDays.WeekendDays)
                    this.Task.ExecuteAt = 0b0000_0011;
                else if (days == WeekDays.Workdays)
                    this.Task.ExecuteAt = 0b0111_1100;
                else
                {
                    // HasFlag checks each day separately, so every per-day flag is written, false
                    // ones included.
                    this.Task.Monday = days.HasFlag(WeekDays.Monday);
                    this.Task.Tuesday = days.HasFlag(WeekDays.Tuesday);
                    this.Task.Wednesday = days.HasFlag(WeekDays.Wednesday);
                    this.Task.Thursday = days.HasFlag(WeekDays.Thursday);
                    this.Task.Friday = days.HasFlag(WeekDays.Friday);
                    this.Task.Saturday = days.HasFlag(WeekDays.Saturday);
                    this.Task.Sunday = days.HasFlag(WeekDays.Sunday);
                }
            }
            else if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Weekly)
            {
                // Spaces are removed so the stored form is a plain ";"-joined code list, for
                // example "20001;20008". Load relies on this format for its substring checks.
                var val = this.cbWeekly.EditValue?.ToString().Replace(" ", "");
                this.Task.ExecuteAtString = val;
            }
            else if ((TaskExecutionPeriode)this.cbTypeDay.EditValue == TaskExecutionPeriode.Monthly)
            {
                var val = this.cbMonthly.EditValue?.ToString().Replace(" ", "");
                this.Task.ExecuteAtString = val;
            }

            // Interval mode stores the minutes and the window. Fixed-time mode stores the clock
            // time in Interval and empties the window.
            if ((TaskExecutionTime)this.cbTypesTime.EditValue == TaskExecutionTime.Interval)
            {
                // The spin editor's numeric EditValue is stored as text, for example "30".
                this.Task.Interval = this.txtInterval.EditValue.ToString();
                // Only the time of day is kept, as 24-hour "HH:mm", for example "08:00". This is
                // the format Load parses back.
                this.Task.TimeFrom = Convert.ToDateTime(this.teTimeFrom.EditValue).ToString("HH:mm");
                this.Task.TimeTo = Convert.ToDateTime(this.teTimeTo.EditValue).ToString("HH:mm");
            }
            else if ((TaskExecutionTime)this.cbTypesTime.EditValue == TaskExecutionTime.Time)
            {
                // The fixed time is stored in the Interval field, for example "08:00", which Load
                // parses back as a time in this mode.
                this.Task.Interval = Convert.ToDateTime(this.teTime.EditValue).ToString("HH:mm");
                this.Task.TimeFrom = string.Empty;
                this.Task.TimeTo = string.Empty;
            }

            // The process list is rebuilt from the checked items, so unchecked and disabled
            // inactive processes are left out.
            this.Task.InvoiceCreationProcesss = new List<int>();
            foreach (var i in this.clbProcesses.CheckedItems.OfType<CheckedListBoxItem>())
            {
                this.Task.InvoiceCreationProcesss.Add((int)i.Value);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {

        }
    }
}

/*
 * Drives the invoice-creation task editor without showing it. Dialog builds the editor over a
 * fresh context whose task provider holds the other tasks, and fills the choice lists. Set fills
 * the common fields, and CloseWithOk runs the closing handler with an OK result. A close that is
 * not cancelled must have copied the controls into the task, while a cancelled one must leave the
 * task untouched. The cases cover weekly at a fixed time, daily in an interval, missing input, and
 * a process already used by another active task.
 */
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.UI.Dialogs;
using DevExpress.XtraEditors;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;
using ApplicationContext = Desk.AutomatischerRechnungslauf.Core.Context.ApplicationContext;

namespace Rechnungslauf.Tests
{
    [Collection("Ui")]
    public class Ui_TaskDialogTests
    {
        /// <summary>
        /// The dialog with the choices its Load offers (periods, times, week and month codes, processes 2 and 3);
        /// Load itself also reads the keys from the database, which is not here.
        /// </summary>
        private static EditInvoiceCreationTaskDialog Dialog(InvoiceCreationTask task, params InvoiceCreationTask[] otherTasks)
        {
            // The provider returns only the given other tasks, which the closing check compares
            // the chosen processes against.
            ApplicationContext.Create().InvoiceCreationTaskProvider = new Ui_TaskProvider(new Ui_Connector(), otherTasks);
            var dialog = new EditInvoiceCreationTaskDialog(task);
            var day = Ui.Field<ImageComboBoxEdit>(dialog, "cbTypeDay");
            day.Properties.Items.Add("Täglich", TaskExecutionPeriode.Daily, -1);
            day.Properties.Items.Add("Wöchentlich", TaskExecutionPeriode.Weekly, -1);
            day.Properties.Items.Add("Monatlich", TaskExecutionPeriode.Monthly, -1);
            var time = Ui.Field<ImageComboBoxEdit>(dialog, "cbTypesTime");
            time.Properties.Items.Add("Intervall", TaskExecutionTime.Interval, -1);
            time.Properties.Items.Add("Uhrzeit", TaskExecutionTime.Time, -1);
            // Week and month choices come from the dialog's own populate methods, called directly
            // since the dialog's Load is never run in these tests.
            Ui.Call(dialog, "PopulateWeekly");
            Ui.Call(dialog, "PopulateMonthly");
            var processes = Ui.Field<CheckedListBoxControl>(dialog, "clbProcesses");
            // Process 2 goes to index 0 and process 3 to index 1; Set relies on that order.
            processes.Items.Add(2, "Sammelrechnung", CheckState.Unchecked, true);
            processes.Items.Add(3, "Einzelrechnung", CheckState.Unchecked, true);
            return dialog;
        }

        private static void Set(EditInvoiceCreationTaskDialog dialog, string designation, TaskExecutionPeriode periode, TaskExecutionTime time, int process)
        {
            Ui.Field<CheckEdit>(dialog, "ceActive").Checked = true;
            Ui.Field<TextEdit>(dialog, "txtDesignation").Text = designation;
            Ui.Field<ComboBoxEdit>(dialog, "cbKey").EditValue = "RL";
            Ui.Field<ImageComboBoxEdit>(dialog, "cbTypeDay").EditValue = periode;
            Ui.Field<ImageComboBoxEdit>(dialog, "cbTypesTime").EditValue = time;
            var processes = Ui.Field<CheckedListBoxControl>(dialog, "clbProcesses");
            // A process number maps to its list index by subtracting 2, e.g. process 3 checks
            // index 1; 0 leaves every process unchecked.
            if (process > 0) processes.SetItemChecked(process - 2, true);
        }

        /// <summary>Closes with OK; true when the dialog stays open.</summary>
        private static bool CloseWithOk(EditInvoiceCreationTaskDialog dialog)
        {
            // The OK result is set first, as the handler would see it after an OK click. Cancel on
            // the arguments is how the handler keeps the dialog open, so it becomes the return
            // value.
            dialog.DialogResult = DialogResult.OK;
            var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
            Ui.Call(dialog, "EditInvoiceCreationTaskDialog_FormClosing", dialog, e);
            return e.Cancel;
        }

        [Fact]
        public void Weekly_at_a_time_is_written_back_on_closing()
        {
            // Start values for daily days and a time window, which switching to weekly at a fixed
            // time must clear or overwrite.
            var task = new InvoiceCreationTask { Id = 7, ExecuteAt = 0b0111_1111, TimeFrom = "08:00", TimeTo = "18:00" };
            // The other active task uses only process 3, so choosing process 2 raises no conflict
            // question.
            using (var dialog = Dialog(task, new InvoiceCreationTask { Id = 8, Active = true, InvoiceCreationProcesss = new List<int> { 3 } }))
            {
                Set(dialog, "Wochenlauf", TaskExecutionPeriode.Weekly, TaskExecutionTime.Time, 2);
                Ui.Field<CheckedComboBoxEdit>(dialog, "cbWeekly").EditValue = "20001; 20008";
                Ui.Field<TimeEdit>(dialog, "teTime").EditValue = new DateTime(2000, 1, 1, 20, 5, 0);

                Assert.False(CloseWithOk(dialog));
            }

            Assert.Equal(TaskExecutionPeriode.Weekly, task.ExecutionPeriode);
            Assert.Equal(TaskExecutionTime.Time, task.ExecuteTime);
            // The weekly codes come back with the space after the separator removed. The day bits
            // drop to 0, as the weekly choice is kept in the string.
            Assert.Equal("20001;20008", task.ExecuteAtString);
            Assert.Equal(0, task.ExecuteAt);
            // For a fixed time the chosen time lands in Interval as hours and minutes, and the
            // window start is emptied.
            Assert.Equal("20:05", task.Interval);
            Assert.Equal("", task.TimeFrom);
            Assert.Equal(new List<int> { 2 }, task.InvoiceCreationProcesss);
            Assert.Equal("Wochenlauf", task.Designation);
        }

        [Fact]
        public void Daily_in_an_interval_is_written_back_as_weekday_bits()
        {
            // Starting as weekly with a code string shows that switching to daily clears the
            // string.
            var task = new InvoiceCreationTask { Id = 7, ExecutionPeriode = TaskExecutionPeriode.Weekly, ExecuteAtString = "20001" };
            using (var dialog = Dialog(task))
            {
                Set(dialog, "Montag und Freitag", TaskExecutionPeriode.Daily, TaskExecutionTime.Interval, 3);
                Ui.Field<WeekDaysCheckEdit>(dialog, "weekDaysCheckEdit1").WeekDays = WeekDays.Monday | WeekDays.Friday;
                Ui.Field<SpinEdit>(dialog, "txtInterval").EditValue = 30;
                Ui.Field<TimeEdit>(dialog, "teTimeFrom").EditValue = new DateTime(2000, 1, 1, 7, 0, 0);
                Ui.Field<TimeEdit>(dialog, "teTimeTo").EditValue = new DateTime(2000, 1, 1, 19, 30, 0);

                Assert.False(CloseWithOk(dialog));
            }

            Assert.Equal(TaskExecutionPeriode.Daily, task.ExecutionPeriode);
            Assert.Equal(TaskExecutionTime.Interval, task.ExecuteTime);
            // The raw value and the day properties are both checked, which pins how Monday and
            // Friday map to bits of ExecuteAt.
            Assert.Equal(0b0100_0100, task.ExecuteAt);
            Assert.True(task.Monday && task.Friday && !task.Sunday);
            Assert.Equal("", task.ExecuteAtString);
            // In interval mode the spin value is stored as text and the window times as
            // hours:minutes.
            Assert.Equal(("30", "07:00", "19:30"), (task.Interval, task.TimeFrom, task.TimeTo));
        }

        [Fact]
        public void An_active_task_without_name_days_or_process_stays_open_and_unchanged()
        {
            var task = new InvoiceCreationTask { Id = 7, Designation = "Alt", ExecuteAt = 0b0111_1100 };
            using (var dialog = Dialog(task))
            {
                // A single space counts as no name, and process 0 leaves all processes unchecked.
                Set(dialog, " ", TaskExecutionPeriode.Daily, TaskExecutionTime.Interval, 0);
                Ui.Field<WeekDaysCheckEdit>(dialog, "weekDaysCheckEdit1").WeekDays = WeekDays.None;

                Assert.True(CloseWithOk(dialog));

                // Each missing input has its own message on its own control; the missing process
                // is marked on the Active box.
                var errors = Ui.Field<DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider>(dialog, "dxErrorProvider1");
                Assert.Equal("Die Bezeichnung darf nicht leer sein.", errors.GetError(Ui.Field<TextEdit>(dialog, "txtDesignation")));
                Assert.Equal("Es wurde kein Tag ausgewählt", errors.GetError(Ui.Field<ImageComboBoxEdit>(dialog, "cbTypeDay")));
                Assert.Equal("Es wurde kein Rechnungsprozess ausgewählt", errors.GetError(Ui.Field<CheckEdit>(dialog, "ceActive")));
            }

            // A cancelled close writes nothing, so the old name and day bits stay.
            Assert.Equal("Alt", task.Designation);
            Assert.Equal(0b0111_1100, task.ExecuteAt);
        }

        [Fact]
        public void A_process_of_another_active_task_needs_confirmation()
        {
            var task = new InvoiceCreationTask { Id = 7 };
            var other = new InvoiceCreationTask { Id = 8, Active = true, InvoiceCreationProcesss = new List<int> { 2 } };
            using (var dialog = Dialog(task, other))
            using (var boxes = new Ui_MessageBoxes(DialogResult.No))
            {
                // Process 2 is also used by active task 8, so closing asks first; the box is
                // answered No.
                Set(dialog, "Doppelt", TaskExecutionPeriode.Monthly, TaskExecutionTime.Time, 2);
                Ui.Field<CheckedComboBoxEdit>(dialog, "cbMonthly").EditValue = "10035";

                Assert.True(CloseWithOk(dialog));
                Assert.Contains("bereits in anderen aktiven Tasks", Assert.Single(boxes.Texts));
                // Answering No keeps the dialog open and copies nothing, so the name is still
                // unset.
                Assert.Null(task.Designation);
            }
        }
    }
}

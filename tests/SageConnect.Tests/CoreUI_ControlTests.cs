/*
 * Tests three Core UI pieces: the generic task page, the wait overlay and the SQL highlighting of
 * a rich edit control. The task page is set up with InitControl, Init and LoadData in that order,
 * and BeforeSaveData must then restore the task from what the page shows. The wait test counts
 * nested shows and hides on a form. The highlight test reads the colour of single characters.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Core.UI.Controls;
using DevExpress.LookAndFeel;
using DevExpress.XtraRichEdit;
using Xunit;

namespace SageConnect.Tests
{
    public class CoreUI_ControlTests
    {
        /// <summary>
        /// An empty child page, enough to satisfy the type argument of GigaTaskSingleControl; it
        /// loads and saves nothing.
        /// </summary>
        public class ChildControl : Control, ISageConnectSavableChildControl<DDGSC_TaskBasic>
        {
            public void Init(IFramework framework, ILogProvider log) { }
            public void LoadData(DDGSC_TaskBasic data) { }
            public void BeforeSaveData() { }
            public void AfterSaveDate() { }
            public void BeforeClose(CancelEventArgs e) { }
        }

        /// <summary>
        /// The task page shows a task's schedule and writes what it shows back into the task.
        /// </summary>
        [Fact]
        public void TaskPage_WritesScheduleBack()
        {
            var schedule = new TaskSettings
            {
                ExecuteType = ExecuteType.Time,
                ExecuteDayType = ExecuteDayType.Weekly,
                Intervall = 15,
                Time = new DateTime(2000, 1, 1, 6, 30, 0),
                TimeStart = new DateTime(2000, 1, 1, 7, 0, 0),
                TimeEnd = new DateTime(2000, 1, 1, 19, 45, 0),
                Monday = false,
                Saturday = true
            };
            var task = new DDGSC_TaskBasic { Id = 7, Active = true, Name = "Export", Key = "Nacht", Memo = "Notiz", TaskData = schedule };

            using (var page = new GigaTaskSingleControl<DDGSC_TaskBasic, ChildControl>())
            {
                page.InitControl();
                page.Init(null, new LogProvider());
                page.LoadData(task);

                // Clearing the task after loading proves that BeforeSaveData takes every value
                // from the page's controls rather than from the loaded object.
                task.TaskData = new TaskSettings();
                task.Active = false;
                task.Name = task.Key = task.Memo = null;
                page.BeforeSaveData();
            }

            Assert.Equal(new object[] { true, "Export", "Nacht", "Notiz" }, new object[] { task.Active, task.Name, task.Key, task.Memo });
            // Schedules are compared through ToString, since TaskData is a different object after
            // saving.
            Assert.Equal(schedule.ToString(), task.TaskData.ToString());
        }
    
        /// <summary>
        /// Nested waiters share one overlay, which stays until the last of them is hidden.
        /// </summary>
        [Fact]
        public void WaitOverlay_StaysUntilLastHide()
        {
            using (var form = new Form())
            {
                var waiter = new WaitViewProvider { Parent = form };
                // Two shows need two hides: after the first hide the form is still disabled.
                waiter.ShowWaiter();
                waiter.ShowWaiter();
                waiter.HideWaiter();
                Assert.False(form.Enabled);
                waiter.HideWaiter();
                Assert.True(form.Enabled);
            }
        }

        /// <summary>
        /// Keywords are coloured, except inside quoted strings, which keep the string colour.
        /// </summary>
        [Fact]
        public void SqlHighlight_ColoursKeywordsButNotInStrings()
        {
            using (var edit = new RichEditControl())
            {
                DXExtensions.AddSQLSyntaxHighlight(edit);
                edit.Text = "SELECT Name FROM T WHERE Typ = 'FROM'";

                // Index 0 is the S of SELECT, a keyword.
                edit.Select(0, 1);
                Assert.Equal(DXSkinColors.IconColors.Blue.ToArgb(), edit.SelectionColor.ToArgb());
                // The second FROM sits inside quotes and keeps the string colour.
                edit.Select(edit.Text.IndexOf("'FROM'") + 1, 1);
                Assert.Equal(DXSkinColors.IconColors.Red.ToArgb(), edit.SelectionColor.ToArgb());
                // Index 7 is the N of Name, an identifier left in black.
                edit.Select(7, 1);
                Assert.Equal(System.Drawing.Color.Black.ToArgb(), edit.SelectionColor.ToArgb());
            }
        }
    }
}

/*
 * Exercises the scheduler's day selection and its timed starts over hand-built DataTable rows
 * shaped like the tasks table, with the static ServiceScheduler.Clock fixed per case. At sets the
 * clock and builds a scheduler over the test doubles, and Today loads rows and returns the
 * selected IDs sorted. Dispose puts the real clock back, so later tests see the current time.
 */
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Service;
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// The scheduler's rules over rows of the tasks table, at fixed times.
    /// </summary>
    [Collection("Rechnungslauf_Clock")]
    public class Rechnungslauf_ServiceSchedulerTests : IDisposable
    {
        readonly Rechnungslauf_Log _log = new Rechnungslauf_Log();

        /// <summary>
        /// Clock is static, so without this reset a fixed instant would leak into any later test
        /// that builds a scheduler.
        /// </summary>
        public void Dispose() => ServiceScheduler.Clock = () => DateTime.Now;

        /// <summary>
        /// The clock is replaced before the scheduler is built, so every time reading it makes from
        /// construction on yields this instant.
        /// </summary>
        ServiceScheduler At(DateTime now)
        {
            ServiceScheduler.Clock = () => now;
            return new ServiceScheduler(_log, new Rechnungslauf_Connector(), null, new Rechnungslauf_Mail(), new Rechnungslauf_Print(), new ServiceSettings());
        }

        static DataTable Rows(params (int id, string intervall, string ab, string bis, int? tag, string tage)[] rows)
        {
            var table = new DataTable();
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Intervall", typeof(string));
            table.Columns.Add("UhrzeitAb", typeof(string));
            table.Columns.Add("UhrzeitBis", typeof(string));
            table.Columns.Add("Tag", typeof(int));
            table.Columns.Add("TageString", typeof(string));
            // A missing Tag becomes DBNull.Value, as a database NULL would arrive; the cast to
            // object lets ?? combine the int? with DBNull.
            foreach (var r in rows) table.Rows.Add(r.id, r.intervall, r.ab, r.bis, (object)r.tag ?? DBNull.Value, r.tage);
            return table;
        }

        static int[] Today(ServiceScheduler s, DataTable t)
        {
            s.LoadJobs(t);
            // IDs are sorted so the assertions do not depend on the order in which LoadJobs adds
            // jobs.
            return s._jobsToday.Select(j => j.Id).OrderBy(i => i).ToArray();
        }

        [Fact]
        public void Daily_WeekdayBits_FromTaskModel_SelectToday()
        {
            var wednesday = new InvoiceCreationTask { Wednesday = true };
            var workdays = new InvoiceCreationTask { Monday = true, Tuesday = true, Wednesday = true, Thursday = true, Friday = true };
            var weekend = new InvoiceCreationTask { Saturday = true, Sunday = true };
            // These assertions fix the bits: Monday to Friday fill bits 2 to 6, and Saturday and
            // Sunday fill bits 0 and 1. The value 0b0100_0001 shows Sunday is bit 0, and 127 sets
            // all seven, so row 4 runs every day.
            Assert.Equal(0b0111_1100, workdays.ExecuteAt);
            Assert.Equal(0b11, weekend.ExecuteAt);
            Assert.True(new InvoiceCreationTask { ExecuteAt = 0b0100_0001 }.Sunday);

            var table = Rows((1, "15", null, null, wednesday.ExecuteAt, ""), (2, "15", null, null, workdays.ExecuteAt, ""),
                (3, "15", null, null, weekend.ExecuteAt, ""), (4, "15", null, null, 127, ""), (5, "15", null, null, 0b0000_1000, ""));

            // On the Wednesday rows 1, 2 and 4 match; row 5 holds only bit 3 (value 8), which
            // matches neither this day nor the Sunday.
            Assert.Equal(new[] { 1, 2, 4 }, Today(At(new DateTime(2026, 1, 7, 10, 0, 0)), table));   // Wednesday
            Assert.Equal(new[] { 3, 4 }, Today(At(new DateTime(2026, 1, 11, 10, 0, 0)), table));     // Sunday
        }

        [Fact]
        public void Weekly_Codes_FollowEvenAndOddIsoWeeks()
        {
            // 20003 = Wednesday of even ISO weeks, 20010 = Wednesday of odd ISO weeks.
            var table = Rows((1, "15", null, null, null, "20003"), (2, "15", null, null, null, "20010;20001"));

            // Row 2 lists two codes separated by a semicolon and is selected when one of them
            // matches; on the Thursday neither row's codes match.
            Assert.Equal(new[] { 1 }, Today(At(new DateTime(2026, 1, 7, 10, 0, 0)), table));    // ISO week 2
            Assert.Equal(new[] { 2 }, Today(At(new DateTime(2026, 1, 14, 10, 0, 0)), table));   // ISO week 3
            Assert.Empty(Today(At(new DateTime(2026, 1, 15, 10, 0, 0)), table));               // Thursday
        }

        [Fact]
        public void Monthly_Codes_DayOfMonthLastDayAndLastWorkday()
        {
            // January 2026 ends on a Saturday: last workday Friday 30th, the one before Thursday 29th.
            var table = Rows((1, "15", null, null, null, "10033"), (2, "15", null, null, null, "10032"),
                (3, "15", null, null, null, "10035"), (4, "15", null, null, null, "10034"), (5, "15", null, null, null, "10015;10029"));

            // Row 5 carries two codes and is selected on two different days of the month, so a
            // semicolon list matches on any of its days; each other row matches exactly one of the
            // three month-end days.
            Assert.Equal(new[] { 4, 5 }, Today(At(new DateTime(2026, 1, 29, 9, 0, 0)), table));
            Assert.Equal(new[] { 2, 3 }, Today(At(new DateTime(2026, 1, 30, 9, 0, 0)), table));
            Assert.Equal(new[] { 1 }, Today(At(new DateTime(2026, 1, 31, 9, 0, 0)), table));
            Assert.Equal(new[] { 5 }, Today(At(new DateTime(2026, 1, 15, 9, 0, 0)), table));
        }

        [Fact]
        public void Interval_StartsDueTasksInWindow_OncePerMinute()
        {
            var table = Rows((1, "15", "08:00", "17:00", 127, ""), (2, "20", "08:00", "17:00", 127, ""),
                (3, "15", "09:00", "17:00", 127, ""), (4, "08:45", null, null, 127, ""), (5, "08:46", null, null, 127, ""));
            // At 08:45 row 1's 15-minute interval is due inside its window and row 2's 20-minute
            // interval is not. Row 3's window opens only at 09:00. Row 4's fixed time 08:45
            // matches, and row 5's 08:46 has not come yet.
            var scheduler = At(new DateTime(2026, 1, 7, 8, 45, 0));
            scheduler.LoadJobs(table);

            scheduler.StartTimedTasks();
            scheduler.StartTimedTasks();   // same minute: nothing starts again

            // Starts are visible only in the log, so the test filters on the exact INFO text the
            // scheduler writes; two calls yielding two lines shows no repeat within the minute.
            var started = _log.Lines.Where(l => l.StartsWith("INFO Starting task: ")).ToList();
            Assert.Equal(new[] { "INFO Starting task: 1", "INFO Starting task: 4" }, started);
            // The run itself reaches the database, which is not there: the error is logged, the loop goes on.
            Assert.Contains(_log.Lines, l => l.StartsWith("ERROR Fehler in Job 1"));
        }
    }
}

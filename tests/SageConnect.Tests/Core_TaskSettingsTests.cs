/*
 * Checks the schedule that DDGSC_TaskBasic exposes as TaskData. With no task text it has defaults,
 * and edits made through TaskData are written into the Task string, which TaskSettings.FromString
 * reads back.
 */
using System;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Xunit;

namespace SageConnect.Tests
{
    public class Core_TaskSettingsTests
    {
        [Fact]
        public void EmptyTask_RunsEveryHalfHourOnWeekdays()
        {
            var schedule = new DDGSC_TaskBasic { Task = null }.TaskData;

            Assert.Equal((ExecuteType.Intervall, ExecuteDayType.Daily, 30), (schedule.ExecuteType, schedule.ExecuteDayType, schedule.Intervall));
            Assert.True(schedule.IsChecked(DayOfWeek.Friday));
            Assert.False(schedule.IsChecked(DayOfWeek.Sunday));
        }

        [Fact]
        public void ChangedSchedule_IsStoredInTheTaskColumn()
        {
            var task = new DDGSC_TaskBasic();
            task.SetTask(new DDGSC_TaskSQL { Id = 5, Name = "Export", Task = null });
            task.TaskData.ExecuteType = ExecuteType.Time;
            task.TaskData.Time = new DateTime(2000, 1, 1, 22, 15, 0);
            task.TaskData.Sunday = true;

            // Reading task.Task right after editing TaskData shows the edits were serialized
            // without any separate save call.
            var stored = TaskSettings.FromString(task.Task);

            Assert.Equal(ExecuteType.Time, stored.ExecuteType);
            // Only the time of day is compared; the date part of the stored time is not checked.
            Assert.Equal(new TimeSpan(22, 15, 0), stored.Time.TimeOfDay);
            Assert.True(stored.IsChecked(DayOfWeek.Sunday));
        }
    }
}

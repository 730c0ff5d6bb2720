using System;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Service.Services;
using Xunit;

namespace SageConnect.Tests
{
    public class Service_TaskServiceTests
    {
        // Friday 10:30:20
        private static readonly DateTime Now = new DateTime(2026, 12, 11, 10, 30, 20);

        [Fact]
        public void Intervall_IsDueInsideTheWindowOnceTheIntervalHasPassed()
        {
            var settings = new TaskSettings { ExecuteType = ExecuteType.Intervall, Intervall = 30 };

            Assert.True(TaskService.IsDue(settings, Now, null));
            Assert.True(TaskService.IsDue(settings, Now, Now.Date.AddHours(10)));
            Assert.False(TaskService.IsDue(settings, Now, Now.Date.AddHours(10).AddMinutes(1)));
            Assert.False(TaskService.IsDue(settings, Now.Date.AddHours(18).AddMinutes(1), null));
            Assert.False(TaskService.IsDue(settings, Now.AddDays(1), null));
        }

        [Fact]
        public void Time_IsDueOnceInItsMinute()
        {
            var settings = new TaskSettings { ExecuteType = ExecuteType.Time, Time = new DateTime(2000, 1, 1, 10, 30, 0) };

            Assert.True(TaskService.IsDue(settings, Now, null));
            Assert.False(TaskService.IsDue(settings, Now.AddSeconds(20), Now.Date.AddHours(10).AddMinutes(30)));
            Assert.False(TaskService.IsDue(settings, Now.AddMinutes(1), null));
        }
    }
}

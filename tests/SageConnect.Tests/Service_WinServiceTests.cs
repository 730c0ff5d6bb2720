using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Service.Provider;
using Desk.SageConnect.Service.Services;
using Xunit;

namespace SageConnect.Tests
{
    public class Service_WinServiceTests
    {
        /// <summary>WinService with its logged-in frameworks and its last start day set by the test.</summary>
        private class Service_TestWinService : WinService
        {
            public Service_TestWinService(ILogProvider log, params ClientConnectionServiceSettings[] connections)
                : base(new ServiceSettings { ServiceKey = "Test", ClientConnections = connections.ToList() }, log) { }

            public void Connected(IFramework framework, DateTime lastReconnect)
            {
                _framework = new MultipelClientFramework(_log);
                _framework.Frameworks.Add(framework);
                _lastReconnect = lastReconnect;
            }
        }

        private static void WaitFor(Service_TestLog log, string text, int count)
        {
            var watch = Stopwatch.StartNew();
            while (log.Lines.ToArray().Count(l => l.Contains(text)) < count && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
        }

        [Fact]
        public void Start_WithoutLicence_StopsBeforeTheTaskServices()
        {
            var log = new Service_TestLog();
            var service = new Service_TestWinService(log);

            service.OnStartAsync("7");
            service.OnStopSync();

            Assert.True(log.Has("Lizenz ist ungültig..."));
            Assert.False(log.Has("Autostart"));
            Assert.False(log.Has("Start Sequenz abgeschlossen."));
        }

        [Fact]
        public void FrameworkCheck_RestartsOnTheFirstCheckOfANewDay()
        {
            var log = new Service_TestLog();
            var service = new Service_TestWinService(log);
            var framework = new Service_TestFramework(sql => null);

            service.Connected(framework, DateTime.Now.Date);
            service.AsnycFrameworkCheck(null);
            Assert.False(framework.Disposed);

            service.Connected(framework, DateTime.Now.Date.AddDays(-1));
            service.AsnycFrameworkCheck(null);
            WaitFor(log, "Nächste Prüfung", 2);
            service.OnStopSync();

            Assert.True(log.Has("Führe täglichen neustart aus"));
            Assert.True(framework.Disposed);
        }

        [Fact]
        public void FrameworkCheck_LoginFailsAfterTheDailyRestart_NextCheckRestartsWithoutTheOldFramework()
        {
            var log = new Service_TestLog();
            var service = new Service_TestWinService(log, new ClientConnectionServiceSettings { Active = true, Database = "KeineDatenbank", User = "admin" });

            service.Connected(new Service_TestFramework(sql => null), DateTime.Now.Date.AddDays(-1));
            service.AsnycFrameworkCheck(null);
            WaitFor(log, "Nächste Prüfung", 1);
            service.AsnycFrameworkCheck(null);
            WaitFor(log, "Nächste Prüfung", 2);
            service.OnStopSync();

            Assert.Equal(1, log.Lines.ToArray().Count(l => l.Contains("Führe täglichen neustart aus")));
            Assert.True(log.Has("Framework nicht mehr aktiv"));
        }
    }
}

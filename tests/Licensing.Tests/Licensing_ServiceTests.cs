/*
 * Starts the licensing service executable as a child process in its pipe console mode, shared by
 * all tests in the class, after pointing its registry settings at a free loopback port. The
 * fixture saves LocalPort, LocalHost and DisableOnlineService, writes new values, starts the
 * process and polls /api/ping until it answers; Dispose ends the process and writes the saved
 * values back. The tests call the HTTP API directly and through LicenseManager. The shared
 * "Licensing registry" collection keeps xUnit from running these tests in parallel with the others
 * that change the same settings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using desk.LicensingSystem;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Provider;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>
    /// Runs the licensing service (026) in its console mode ("pipe") on a free local port, set through
    /// its registry settings. The licence server sync is switched off: the registry paths it needs
    /// are hidden resources that are missing here.
    /// </summary>
    public sealed class Licensing_ServiceFixture : IDisposable
    {
        private readonly SettingsProvider settings;
        private readonly int? oldPort;
        private readonly bool? oldDisable;
        private readonly string oldHost;
        private readonly Process process;

        public int Port { get; }

        public Licensing_ServiceFixture()
        {
            settings = new SettingsProvider(new ApplicationContext(null));
            oldPort = settings.LocalPort;
            oldDisable = settings.DisableOnlineService;
            oldHost = settings.LocalHost;

            // Port 0 lets the system pick a free port; the listener is stopped at once so the
            // service can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            settings.LocalPort = Port;
            settings.LocalHost = "+";
            settings.DisableOnlineService = true;

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "desk.LicensingSystem.Service.exe");
            // The Mono.Runtime type exists only under Mono, where the exe is started through
            // "mono", with its path as the first argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            process = Process.Start(new ProcessStartInfo
            {
                FileName = mono ? "mono" : exe,
                Arguments = mono ? "\"" + exe + "\" pipe" : "pipe",
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            // An empty handler plus BeginOutputReadLine keeps draining the redirected output, so
            // the child does not block on a full pipe buffer.
            process.OutputDataReceived += (s, e) => { };
            process.BeginOutputReadLine();

            // Waits up to 100 × 200 ms, about 20 seconds; if the service never answers, the
            // constructor still returns and the tests fail on their own calls.
            for (int i = 0; i < 100 && Get("ping") == null; i++)
                Thread.Sleep(200);
        }

        public string Get(string path)
        {
            try
            {
                using (var client = new WebClient())
                    return client.DownloadString("http://127.0.0.1:" + Port + "/api/" + path);
            }
            catch (WebException)
            {
                return null;
            }
        }

        public void Dispose()
        {
            // Enter ends the console mode.
            process.StandardInput.WriteLine();
            // Gives the process 10 seconds to exit after the Enter, then kills it.
            if (!process.WaitForExit(10000))
                process.Kill();

            // A null or 0 old port compares false against 0 and is written back as null.
            settings.LocalPort = oldPort > 0 ? oldPort : null;
            settings.LocalHost = string.IsNullOrEmpty(oldHost) ? null : oldHost;
            // Only a saved true is restored; false and null both become null.
            settings.DisableOnlineService = oldDisable == true ? (bool?)true : null;
        }
    }

    [Collection("Licensing registry")]
    public class Licensing_ServiceTests : IClassFixture<Licensing_ServiceFixture>
    {
        private readonly Licensing_ServiceFixture service;

        public Licensing_ServiceTests(Licensing_ServiceFixture service)
        {
            this.service = service;
        }

        [Fact]
        public void Service_AnswersPing()
        {
            Assert.Equal("pong", service.Get("ping"));
        }

        [Fact]
        public void Client_PingsService_AndGetsNoValidLicenceForUnknownProduct()
        {
            // LicenseManager holds its settings statically, so Reset in finally keeps them from
            // leaking into later tests.
            LicenseManager.SettingsManager = new HostedSettings("localhost", service.Port);
            try
            {
                Assert.True(LicenseManager.HasSettings());
                Assert.True(LicenseManager.Ping());

                // Refused either as an invalid licence or as an error answer of the licence route.
                Product product = null;
                try
                {
                    product = LicenseManager.GetProduct("Licensing.Tests.UnknownProduct");
                }
                catch (WebException e)
                {
                    // An error answer passes as long as it is not 404, which shows the licence
                    // route exists; with no HTTP response the status is null, which also passes.
                    Assert.NotEqual(HttpStatusCode.NotFound, (e.Response as HttpWebResponse)?.StatusCode);
                }
                // Passes when no product came back, or when it has no licence or an invalid one.
                Assert.NotEqual(true, product?.License?.Valid);
            }
            finally
            {
                LicenseManager.Reset();
            }
        }
    }
}

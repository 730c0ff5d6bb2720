using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Desk.Sage.AppServer.Communication;
using Microsoft.Win32;
using Xunit;

namespace SageConnect.Tests
{
    public class AppServer_AutoCompleteTests
    {
        private const string VersionKey = @"SOFTWARE\Wow6432Node\Sage\Office Line\9.0";

        [Fact]
        public void AutoCompleteKunden_AsksTheServerNamedInTheRegistry()
        {
            // Binding port 0 lets the system pick a free port; the probe is stopped at once so the
            // HTTP listener can take it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            // Writing under HKEY_LOCAL_MACHINE needs administrator rights; the whole version key
            // is removed again at the end.
            using (var endpoint = Registry.LocalMachine.CreateSubKey(VersionKey + @"\Application Server\Default\SData Endpoints\HttpsBasic"))
            {
                endpoint.SetValue("Address", "http://127.0.0.1:" + port);
            }

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string url = null, body = null;
                var server = Task.Run(() =>
                {
                    // GetContext blocks for exactly one request, whose path and body are kept for
                    // the assertions.
                    var ctx = listener.GetContext();
                    url = ctx.Request.RawUrl;
                    using (var reader = new StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("{\"Suggestions\":[{\"Info1a\":\"10001\",\"Info1b\":\"Müller GmbH\"}]}");
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });

                try
                {
                    var result = new API("OLDemo", 123).AutoCompleteKunden("Mül");

                    // The first element is Info1a, and the second joins Info1a and Info1b with ' |
                    // ', e.g. 10001 and '10001 | Müller GmbH'.
                    Assert.Equal(("10001", "10001 | Müller GmbH"), Assert.Single(result));
                    // The database name and the number 123 appear together in the path, joined by
                    // a semicolon.
                    Assert.StartsWith("/ol/ControlCenterMetadata/OLDemo;123/$service/DataClassAutoComplete", url);
                    Assert.Contains("\"Name\":\"clsKundensuche\"", body);
                    Assert.Contains("\"InputValue1\":\"Mül\"", body);
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(VersionKey, false);
                }
            }
        }
    }
}

/*
 * Checks that the SOAP client sends the stored customer id with its suffix exactly once in each
 * request and leaves the stored value unchanged. Two CheckAPIConnection calls go to a local
 * HttpListener on a free port, whose background thread records two request bodies.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Core.Provider;
using Xunit;

namespace Licensing.Tests
{
    [Collection("Licensing registry")]
    public class Licensing_SoapTests
    {
        [Fact]
        public void EachRequest_SendsTheStoredCustomerIdWithSuffixOnce()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();

            var bodies = new List<string>();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // Answers exactly two requests, matching the two calls below, and then ends.
            var server = new Thread(() =>
            {
                for (int i = 0; i < 2; i++)
                {
                    var call = listener.GetContext();
                    using (var reader = new StreamReader(call.Request.InputStream))
                        bodies.Add(reader.ReadToEnd());
                    // The response is closed empty; the test looks only at what was sent.
                    call.Response.Close();
                }
            }) { IsBackground = true };
            server.Start();

            var context = new ApplicationContext(null);
            context.ServiceConfiguration.CustomerId = "4711";
            context.ServiceConfiguration.LicensingURL = "http://127.0.0.1:" + port + "/Licensing.asmx";
            try
            {
                new Soap(context).CheckAPIConnection();
                // A second, separate Soap instance on the same context: had the first call
                // appended the suffix to the stored id, the second body would show it twice and
                // fail the check.
                new Soap(context).CheckAPIConnection();
                // Waits up to 5 seconds for both bodies to be recorded.
                server.Join(5000);
            }
            finally
            {
                // Closing the listener in finally frees the port even when a call throws.
                listener.Close();
            }

            Assert.Equal(2, bodies.Count);
            Assert.All(bodies, b => Assert.Contains("<des:CustomerId>4711-LC</des:CustomerId>", b));
            Assert.Equal("4711", context.ServiceConfiguration.CustomerId);
        }
    }
}

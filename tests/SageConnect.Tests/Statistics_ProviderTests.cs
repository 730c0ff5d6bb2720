using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Desk.Statistics.External;
using Xunit;

namespace SageConnect.Tests
{
    [Collection("Statistics")]
    public class Statistics_ProviderTests
    {
        [Fact]
        public void Add_SendsOneRecordToTheServiceNamedInTheSettings()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var settingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desk.Statistics.External.json");
            File.WriteAllText(settingsFile, "{\"ServiceUrl\":\"http://127.0.0.1:" + port + "/statistics.asmx\",\"Secret\":\"s3\"}");

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                string action = null, body = null;
                var server = Task.Run(() =>
                {
                    var ctx = listener.GetContext();
                    action = ctx.Request.Headers["SOAPAction"];
                    using (var reader = new StreamReader(ctx.Request.InputStream)) body = reader.ReadToEnd();
                    var reply = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body>"
                        + "<AddStatisticsResponse xmlns=\"http://tempuri.org/\"><AddStatisticsResult/></AddStatisticsResponse></s:Body></s:Envelope>");
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                    ctx.Response.Close();
                });

                try
                {
                    StatisticsProvider.Create("4711", 3).Add(new DateTime(2024, 5, 1), "FTP-Upload", "Rechnung", 7);
                    Assert.True(server.Wait(10000));
                }
                finally
                {
                    File.Delete(settingsFile);
                }

                Assert.Contains("AddStatistics", action);
                Assert.Contains("<customer>4711</customer>", body);
                Assert.Contains("<clientId>3</clientId>", body);
                Assert.Contains("<secret>s3</secret>", body);
                Assert.Contains("<plugin>FTP-Upload</plugin>", body);
                Assert.Contains("<child>Rechnung</child>", body);
                Assert.Contains("<amount>7</amount>", body);
            }
        }
    }
}

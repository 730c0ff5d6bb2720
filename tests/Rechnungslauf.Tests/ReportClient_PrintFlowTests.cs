/*
 * Runs SageReportClient against a small HTTP server on a free loopback port that answers on a
 * background thread. In the first test the POST gets 201 and a Location pointing to a status URL.
 * That URL reports progress 40 and points back to itself until the third poll, which reports 100
 * and points to the download. The downloaded body must end up in the target file with ".pdf"
 * appended. In the second test every answer reports progress 10, so the client must give up after
 * its attempt limit.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// 027's print flow against an application server stand-in on this machine: request, follow the Location
    /// header, poll until done, download, file written.
    /// </summary>
    public class ReportClient_PrintFlowTests
    {
        /// <summary>
        /// Port 0 lets the system choose a free port; the listener is stopped right away so
        /// HttpListener can bind that port.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            var port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// Location is set only when given; closing the response sends the status, headers and
        /// UTF-8 body.
        /// </summary>
        static void Answer(HttpListenerContext ctx, int status, string location, string body)
        {
            if (location != null) ctx.Response.Headers["Location"] = location;
            ctx.Response.StatusCode = status;
            var bytes = Encoding.UTF8.GetBytes(body);
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        [Fact]
        public void PrintAndSaveAs_FollowsLocationPollsAndWritesPdf()
        {
            var baseUrl = $"http://127.0.0.1:{FreePort()}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            string credential = null, postedBody = null, language = null;
            int polls = 0;
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        // GetContext blocks until a request arrives; when the listener is stopped
                        // in the finally block it throws, and the catches below end the thread.
                        var ctx = listener.GetContext();
                        var path = ctx.Request.Url.AbsolutePath;
                        if (ctx.Request.HttpMethod == "POST" && path == "/contexts/DS/reports")
                        {
                            credential = ctx.Request.Headers["X-SAGE-Credential"];
                            language = ctx.Request.QueryString["reportLanguage"];
                            postedBody = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                            Answer(ctx, 201, baseUrl + "/status/1", "{\"tracking\":{\"progress\":0}}");
                        }
                        else if (path == "/status/1")
                        {
                            polls++;
                            // Polls 1 and 2 answer progress 40 with Location status/1; poll 3
                            // answers 100 with Location download/1, which is why exactly 3 polls
                            // are expected.
                            var done = polls >= 3;
                            Answer(ctx, 200, done ? baseUrl + "/download/1" : baseUrl + "/status/1",
                                "{\"tracking\":{\"progress\":" + (done ? 100 : 40) + "}}");
                        }
                        else if (path == "/download/1")
                            Answer(ctx, 200, null, "%PDF-1.4 Rechnung 42");
                        else
                            Answer(ctx, 404, null, "");
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            server.Start();

            var target = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".txt");
            try
            {
                // With 5 as the fifth argument the three polls fit; in the second test 2 appears
                // in the error message as the attempt count.
                var client = new Desk.SageReportClient.SageReportClient("u", "p", "DS", 0, 5, baseUrl);

                Assert.True(client.PrintAndSaveAs(42, "VK-Rechnung", target));

                // The client appends ".pdf" to the target, so the file read is the name ending in
                // ".txt.pdf".
                Assert.Equal("%PDF-1.4 Rechnung 42", File.ReadAllText(target + ".pdf"));
                Assert.Equal(3, polls);
                // The credential is "u;p" encoded with Encoding.Default and then Base64, with the
                // prefix "Basic ".
                Assert.Equal("Basic " + Convert.ToBase64String(Encoding.Default.GetBytes("u;p")), credential);
                Assert.Contains("report: 'VK-Rechnung'", postedBody);
                // The two spaces must match the posted body exactly, as Assert.Contains compares
                // ordinal substrings.
                Assert.Contains("identifier:  42", postedBody);
                Assert.Equal("D", language);
            }
            finally
            {
                // Stopping the listener ends the server thread, and the PDF is deleted even when
                // an assertion fails.
                listener.Stop();
                File.Delete(target + ".pdf");
            }
        }

        [Fact]
        public void Print_StopsAfterMaxAttemptsWhenReportNeverFinishes()
        {
            var baseUrl = $"http://127.0.0.1:{FreePort()}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            var server = new Thread(() =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        var ctx = listener.GetContext();
                        // Every request, the POST included, gets 200 with progress 10 and a status
                        // Location, so the report is never finished.
                        Answer(ctx, 200, baseUrl + "/status/1", "{\"tracking\":{\"progress\":10}}");
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true };
            server.Start();
            try
            {
                var client = new Desk.SageReportClient.SageReportClient("u", "p", "DS", 0, 2, baseUrl);
                // Assert.Throws matches the exact type Exception only, not a subclass of it.
                var ex = Assert.Throws<Exception>(() => client.Print(1, "R"));
                Assert.Contains("not ready after 2 attempts", ex.Message);
            }
            finally
            {
                listener.Stop();
            }
        }
    }
}

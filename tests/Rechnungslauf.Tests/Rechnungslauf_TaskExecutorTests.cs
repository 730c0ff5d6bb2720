/*
 * Runs TaskExecutor.ExecuteDocument end to end with the connector, log, mail and print doubles and
 * a small HTTP server that answers render, status and download requests. The constructor starts
 * that server on a free loopback port. Each test builds an executor whose report client points at
 * it, runs one document and inspects what the doubles and the server recorded. xUnit builds a new
 * instance per test, so all of this starts empty each time.
 */
using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Service;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// The run over one delivery note: transform, PDF from the application server (a stand-in on 127.0.0.1),
    /// mail and print through the project's interfaces.
    /// </summary>
    public class Rechnungslauf_TaskExecutorTests : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _baseUrl = $"http://127.0.0.1:{Rechnungslauf_Net.FreePort()}";
        readonly Rechnungslauf_Connector _connector = new Rechnungslauf_Connector();
        readonly Rechnungslauf_Log _log = new Rechnungslauf_Log();
        readonly Rechnungslauf_Mail _mail = new Rechnungslauf_Mail();
        readonly Rechnungslauf_Print _print = new Rechnungslauf_Print();
        /// <summary>
        /// LastDayLastMonth decides the date passed to the transform, and VFR is the document type
        /// the transform must receive.
        /// </summary>
        readonly InvoiceProcess _process = new InvoiceProcess { Id = 3, DestinationDocumentType = "VFR", OverrideDocumentDate = OverrideDocumentDate.LastDayLastMonth };
        /// <summary>
        /// Printing and mailing are both on with a fixed receiver, so a successful run both mails
        /// and prints; the fallback test changes these flags.
        /// </summary>
        readonly PrintProcess _printProcess = new PrintProcess { Id = 7, Printing = true, PrinterName = "Drucker1", Mailing = true, OverrideMailReceiver = "kunde@example.com" };
        /// <summary>
        /// Set by the server thread from the POST body; it stays null when no report was requested.
        /// </summary>
        string _requestedReport;

        public Rechnungslauf_TaskExecutorTests()
        {
            _listener.Prefixes.Add(_baseUrl + "/");
            _listener.Start();
            // The server answers in three steps. A POST records its body and points Location at
            // /status, and /status reports progress 100 and points at /download. Any other path
            // returns the PDF body, so a client following the Location headers ends with those
            // bytes.
            new Thread(() =>
            {
                try
                {
                    while (_listener.IsListening)
                    {
                        var ctx = _listener.GetContext();
                        var path = ctx.Request.Url.AbsolutePath;
                        string body;
                        if (ctx.Request.HttpMethod == "POST")
                        {
                            _requestedReport = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                            ctx.Response.Headers["Location"] = _baseUrl + "/status";
                            body = "{\"tracking\":{\"progress\":100}}";
                        }
                        else if (path == "/status")
                        {
                            ctx.Response.Headers["Location"] = _baseUrl + "/download";
                            body = "{\"tracking\":{\"progress\":100}}";
                        }
                        else body = "%PDF-1.4 Rechnung";
                        var bytes = Encoding.UTF8.GetBytes(body);
                        ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        ctx.Response.Close();
                    }
                }
                catch (HttpListenerException) { }
                catch (ObjectDisposedException) { }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Closing the listener makes the blocked GetContext throw, and the catch clauses turn that
        /// into a quiet end of the server thread.
        /// </summary>
        public void Dispose() => _listener.Close();

        TaskExecutor Executor()
        {
            var settings = new ServiceSettings();
            settings.PrintSettings.DefaultReport = "Rechnung";
            // Port 25 is never contacted, because the mail double only records calls; these
            // settings just have to reach its Init.
            settings.MailSettings = new MailSettings { Type = MailSettings.MailType.SMTP, SMTPServer = "127.0.0.1", SMTPPort = 25, SMTPUser = "rechnung@example.com" };
            var reportClient = new Desk.SageReportClient.SageReportClient("user", "pw", "DB", 1, 1, 3, _baseUrl);
            // Only the report client and PrintProcessProvider are real here, and the provider
            // reads through the same connector double.
            return new TaskExecutor(_log, _connector, reportClient, new PrintProcessProvider(_connector), _mail, settings, _print);
        }

        [Fact]
        public void ExecuteDocument_TransformsRendersMailsAndPrints()
        {
            var ok = Executor().ExecuteDocument(new DeliveryDocument { BelID = 42, InvoiceProcessId = 3 }, _process, _printProcess);

            Assert.True(ok);
            var t = Assert.Single(_connector.Transformed);
            Assert.Equal((42, "VFR"), (t.belId, t.kennzeichen));
            // Day 1 of the current month minus one day is the last day of the previous month; a
            // run on the 1st still yields the day before.
            Assert.Equal(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1), t.datum);
            Assert.Contains("report: 'Rechnung'", _requestedReport);
            // 1042 is the new BelID the connector double returns for 42 (42 + 1000), so the report
            // is rendered for the transformed document.
            Assert.Contains("identifier:  1042", _requestedReport);

            Assert.Equal("rechnung@example.com", _mail.Settings.SMTPUser);
            var sent = Assert.Single(_mail.Sent);
            Assert.Equal(new[] { "kunde@example.com" }, sent.to);
            // The attachment is a file holding exactly the downloaded body, and the same path goes
            // to the printer under the process's printer name.
            Assert.Equal("%PDF-1.4 Rechnung", File.ReadAllText(sent.attachment));
            Assert.Equal((sent.attachment, "Drucker1"), Assert.Single(_print.Printed));
        }

        [Fact]
        public void ExecuteDocument_FailedTransform_StopsBeforePdf()
        {
            _connector.TransformResult = false;

            Assert.False(Executor().ExecuteDocument(new DeliveryDocument { BelID = 42 }, _process, _printProcess));
            // A null body shows no POST reached the server, so after the failed transform no PDF
            // was requested.
            Assert.Null(_requestedReport);
            Assert.Empty(_mail.Sent);
            Assert.Empty(_print.Printed);
            Assert.Contains(_log.Lines, l => l.StartsWith("ERROR") && l.Contains("Beleg gesperrt"));
        }

        [Fact]
        public void ExecuteDocument_MailFails_PrintFallbackPrints()
        {
            _mail.Fail = true;
            // Printing is off and only the fallback is on, so the single print can come only from
            // the fallback after the mail failure.
            _printProcess.Printing = false;
            _printProcess.PrintFallback = true;

            // The run still returns true when mailing failed and the fallback print succeeded.
            Assert.True(Executor().ExecuteDocument(new DeliveryDocument { BelID = 42 }, _process, _printProcess));
            Assert.Single(_print.Printed);
            Assert.Contains(_log.Lines, l => l.StartsWith("ERROR") && l.Contains("E-Mail fehlgeschlagen"));
        }
    }
}

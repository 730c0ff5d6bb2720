/*
 * Runs each mail path against a scripted SMTP server on the loopback interface, then checks the
 * recorded SMTP dialogue instead of any delivered mail. Each sending test opens a listener on a
 * port the system picks, hands it to StartSmtpServer, sends, waits for the server thread and only
 * then reads the shared dialogue buffer. The last test expects an exception when nothing listens
 * on the port.
 */
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Plugins;
using Desk.SageConnect.Core.Logging;
using Desk.SageConnect.Core.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Rechnungslauf.Tests
{
    /// <summary>
    /// The mail plug-in, loaded as the service loads it, and the suite's MailProvider send over SMTP (Desk.MailSystem) to a server on 127.0.0.1.
    /// </summary>
    public class Rechnungslauf_MailTests
    {
        /// <summary>
        /// Serves exactly one client on a background thread. It greets with 220 and records every
        /// received line in dialogue. It answers 354 to DATA, stays silent through the message body
        /// until a line holding only a dot, then answers 250. After answering QUIT with 221 it ends
        /// the session. Any other command gets 250, so the client's greeting, sender and recipient
        /// commands all succeed.
        /// </summary>
        private static Thread StartSmtpServer(TcpListener listener, StringBuilder dialogue)
        {
            var server = new Thread(() =>
            {
                using (var client = listener.AcceptTcpClient())
                using (var stream = client.GetStream())
                using (var reader = new StreamReader(stream, Encoding.ASCII))
                using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    writer.WriteLine("220 localhost");
                    string line;
                    var data = false;
                    while ((line = reader.ReadLine()) != null)
                    {
                        dialogue.AppendLine(line);
                        // In DATA mode the body lines (headers, HTML part, attachment) are
                        // recorded but not answered. The lone dot ends the message, and without
                        // the 250 reply the client would get no acknowledgement of it.
                        if (data) { if (line == ".") { data = false; writer.WriteLine("250 queued"); } continue; }
                        if (line.StartsWith("DATA")) { data = true; writer.WriteLine("354 go"); }
                        else if (line.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                        else writer.WriteLine("250 OK");
                    }
                }
            }) { IsBackground = true };
            server.Start();
            return server;
        }

        [Fact]
        public void MailPlugin_SendsPdfOverSmtp()
        {
            // Port 0 lets the system assign a free port; reading LocalEndpoint after Start gives
            // the number to put into the mail settings.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var dialogue = new StringBuilder();
            var server = StartSmtpServer(listener, dialogue);

            var pdf = Path.Combine(Path.GetTempPath(), $"Beleg_{Guid.NewGuid():N}.pdf");
            File.WriteAllText(pdf, "%PDF-1.4");
            try
            {
                // The plug-in DLL is taken from out/Rechnungslauf/Plugins, four directories above
                // the test binaries, so the build must have laid out that folder first.
                var outFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "out", "Rechnungslauf");
                var mail = GenericPluginLoader<IMail>.LoadPlugin(Path.Combine(outFolder, "Plugins", "Desk.AutomatischerRechnungslauf.Core.Mail.dll"));
                mail.Init(new MailSettings { Type = MailSettings.MailType.SMTP, SMTPServer = "127.0.0.1", SMTPPort = port, SMTPUser = "rechnung@example.com" });
                // The CC list is empty and one address goes as BCC; the BCC address is checked
                // below as an RCPT TO command, where the envelope carries it.
                mail.SendMail(new List<string> { "kunde@example.com" }, new List<string>(), new List<string> { "archiv@example.com" }, "Beleg 2026-17", "<p>anbei</p>", pdf);
                // Waits up to five seconds for the server thread to finish; dialogue is read only
                // after this because that thread writes to it.
                server.Join(5000);
            }
            finally
            {
                // Stopping the listener releases the port, and the temporary PDF is removed
                // whether or not sending threw.
                listener.Stop();
                File.Delete(pdf);
            }

            var text = dialogue.ToString();
            Assert.Contains("MAIL FROM:<rechnung@example.com>", text);
            Assert.Contains("RCPT TO:<kunde@example.com>", text);
            Assert.Contains("RCPT TO:<archiv@example.com>", text);
            Assert.Contains("Subject: Beleg 2026-17", text);
            Assert.Contains("text/html", text);
            // The attachment's GUID-based file name differs per run, so finding it in the dialogue
            // shows this run's file went into the message.
            Assert.Contains(Path.GetFileName(pdf), text);
        }
    
        [Fact]
        public void SuiteMailProvider_StringOverloadWithoutCc_ReachesTheServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            var dialogue = new StringBuilder();
            var server = StartSmtpServer(listener, dialogue);
            try
            {
                var settings = new GlobalMailSettings { Type = 1, SMTPServer = "127.0.0.1", SMTPPort = port, Sender = "connect@example.com" };
                // The string overload gets an empty string for CC; reaching RCPT TO and the
                // subject shows the empty value does not stop the send.
                new Desk.SageConnect.Core.Provider.MailProvider(1, settings, null, LogProvider.DefaultLogger).SendMail("kunde@example.com", "", "Auftrag 17", "Text");
                server.Join(5000);
            }
            finally
            {
                listener.Stop();
            }

            Assert.Contains("RCPT TO:<kunde@example.com>", dialogue.ToString());
            Assert.Contains("Subject: Auftrag 17", dialogue.ToString());
        }

        [Fact]
        public void SuiteMailProvider_ServerUnreachable_Throws()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // The port was just assigned and the listener is stopped again before sending, so the
            // connection is refused and SendMail must throw.
            listener.Stop();
            var settings = new GlobalMailSettings { Type = 1, SMTPServer = "127.0.0.1", SMTPPort = port, Sender = "connect@example.com" };

            Assert.ThrowsAny<Exception>(() => new Desk.SageConnect.Core.Provider.MailProvider(1, settings, null, LogProvider.DefaultLogger).SendMail("kunde@example.com", "", "Auftrag 17", "Text"));
        }
    }
}

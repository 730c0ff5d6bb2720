using Desk.AutomatischerRechnungslauf.Core.Logging;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

// The viewer purges the queue after each read, so a line that another test logs at the same time can
// be lost: the tests of this assembly run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Rechnungslauf.Tests
{
    public class Rechnungslauf_MessagingLogTests
    {
        [Fact]
        public void LogLine_FromWriter_IsShownByTheViewer()
        {
            var output = new StringWriter();
            var console = Console.Out;
            using (var writer = new MessagingLogProvider())
            using (var reader = new MessagingLogReader())
            {
                Console.SetOut(output);
                try
                {
                    // Sent before the viewer starts: a line sent between its read and its purge would be lost.
                    writer.Info("Rechnung 4711 erstellt");
                    new Thread(reader.Read) { IsBackground = true }.Start();

                    var watch = Stopwatch.StartNew();
                    while (!output.ToString().Contains("4711") && watch.Elapsed < TimeSpan.FromSeconds(10))
                        Thread.Sleep(100);
                }
                finally
                {
                    reader.Dispose();
                    Console.SetOut(console);
                }
            }

            // The viewer parsed the entry: "HH:mm:ss: text", not the raw message body.
            Assert.Matches(@"\d\d:\d\d:\d\d: Rechnung 4711 erstellt", output.ToString());
            Assert.DoesNotContain("\"Message\"", output.ToString());
        }
    }
}

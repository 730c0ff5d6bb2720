/*
 * Checks level filtering across a named pipe: a console receiver listens on a unique pipe name, a
 * logger at Debug level gets a pipe log at Info, and only the Warn line should come out on the
 * console. Console.Out is swapped for a synchronized StringWriter, which serializes writes from
 * any thread, and restored in finally.
 */
using System;
using System.IO;
using System.Threading;
using Desk.Essentials.Contracts;
using Desk.Essentials.Logging;
using Desk.Essentials.Logging.SimpleLog;
using Xunit;

namespace Essentials.Tests
{
    public class Essentials_NamedPipeLogTests
    {
        [Fact]
        public void NamedPipeLogger_ReachesTheReceiver_AtItsLevel()
        {
            string pipe = "essentials-test-" + Guid.NewGuid().ToString("N").Substring(0, 8);
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                using (SimpleNamedPipeConsoleReceiver receiver = new SimpleNamedPipeConsoleReceiver(pipe, "console", false))
                using (SimpleLogger logger = new SimpleLogger("Lizenzdienst", SimpleLogLevel.Debug))
                {
                    receiver.Start();
                    logger.AddNamedPipeLog(pipe, SimpleLogLevel.Info, 200);

                    logger.Debug("nicht gesendet");
                    logger.Warn("Lizenz läuft ab");

                    // Polls up to 100 times at 100 ms, about 10 seconds, and stops as soon as the
                    // warning appears.
                    for (int i = 0; i < 100 && !output.ToString().Contains("Lizenz läuft ab"); i++)
                        Thread.Sleep(100);
                }
            }
            finally
            {
                Console.SetOut(console);
            }

            Assert.Contains("WARN Lizenzdienst: Lizenz läuft ab", output.ToString());
            Assert.DoesNotContain("nicht gesendet", output.ToString());
        }
    }
}

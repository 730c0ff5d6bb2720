/*
 * Checks end to end that a warning written through the messaging log provider is printed by the
 * debug console. The entry goes to the queue named for the default log. The console process is
 * started with its output redirected, and its lines are read until the unique text appears. The
 * Messaging collection keeps this test apart from the other one that uses that queue.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Desk.SageConnect.Core.Logging;
using Xunit;

namespace SageConnect.Tests
{
    [Collection("Messaging")]
    public class Console_LogTests
    {
        [Fact]
        public void LogLine_FromTheCoreWriter_IsShownByTheDebugConsole()
        {
            // A GUID makes the text unique, so leftover entries from earlier runs cannot satisfy
            // the match.
            var text = "Console_LogTests " + Guid.NewGuid();
            using (var log = MessagingLogProvider.CreateLogProvider("Desk.SageConnect.Default"))
                log.Warning(text);

            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desk.SageConnect.DebugConsole.exe");
            var mono = Type.GetType("Mono.Runtime") != null;
            // Under Mono the executable is run through the mono command.
            var console = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, mono ? $"\"{exe}\"" : "") { RedirectStandardOutput = true, UseShellExecute = false });
            try
            {
                var shown = Task.Run(() =>
                {
                    string line;
                    while ((line = console.StandardOutput.ReadLine()) != null)
                        if (line.Contains(text))
                            return line;
                    return null;
                });

                Assert.True(shown.Wait(15000));
                // Each shown line starts with the time as hh:mm:ss and a colon, e.g. '14:03:07: '
                // followed by the text.
                Assert.Matches(@"^\d\d:\d\d:\d\d: " + text + "$", shown.Result);
            }
            finally
            {
                // The console is killed in every case, including a failed wait, so no process is
                // left running.
                console.Kill();
            }
        }
    }
}

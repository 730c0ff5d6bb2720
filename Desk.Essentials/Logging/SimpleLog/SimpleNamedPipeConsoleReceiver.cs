/*
 * Serves a named pipe for any number of writing clients and prints each JSON line they send to the
 * console. Start runs Listen on the thread pool, and Listen keeps one pipe instance waiting for a
 * connection. Each connected instance goes to Read on its own task while a fresh instance waits
 * for the next client. Read passes non-empty lines to Print, which parses and formats them, and
 * Dispose cancels the token that the listener and readers check.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;
using Desk.Essentials.Contracts;

namespace Desk.Essentials.Logging.SimpleLog
{
    /// <summary>
    /// Listens on the named pipe <c>pipeName</c> and prints every message the
    /// <see cref="SimpleLogger"/> named-pipe sinks of that name send, one line each
    /// ("dd.MM.yyyy HH:mm:ss LEVEL logger: message"), coloured by level when asked.
    /// </summary>
    public class SimpleNamedPipeConsoleReceiver : IDisposable
    {
        /// <summary>
        /// The lock is static, so lines and colour changes from every receiver in the process do
        /// not interleave on the console.
        /// </summary>
        private static readonly object ConsoleLock = new object();

        private readonly string _pipeName;
        private readonly bool _colored;
        private readonly CancellationTokenSource _cancel = new CancellationTokenSource();
        private Task _listener;

        public string Name { get; }

        public SimpleNamedPipeConsoleReceiver(string pipeName, string name, bool colored)
        {
            _pipeName = pipeName;
            Name = name;
            _colored = colored;
        }

        /// <summary>
        /// Starts listening in the background; each connected logger is read on its own.
        /// </summary>
        public void Start()
        {
            // A second Start call does nothing while a listener exists.
            if (_listener == null)
                _listener = Task.Run(Listen);
        }

        private async Task Listen()
        {
            while (!_cancel.IsCancellationRequested)
            {
                // MaxAllowedServerInstances lets several instances share the pipe name, so a new
                // one can wait while earlier clients are still being read.
                NamedPipeServerStream server = new NamedPipeServerStream(_pipeName, PipeDirection.In, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                try
                {
                    await server.WaitForConnectionAsync(_cancel.Token).ConfigureAwait(false);
                }
                catch (Exception)
                {
                    // A failed or cancelled wait disposes the unused instance. When the wait was
                    // not cancelled, the 500 ms pause keeps a persistent error from spinning the
                    // loop.
                    server.Dispose();
                    if (_cancel.IsCancellationRequested)
                        return;

                    await Task.Delay(500).ConfigureAwait(false);
                    continue;
                }

                _ = Task.Run(() => Read(server));
            }
        }

        private void Read(NamedPipeServerStream server)
        {
            using (server)
            using (StreamReader reader = new StreamReader(server))
            {
                try
                {
                    string line;
                    // ReadLine returns null once the client closes its end, and cancellation is
                    // only checked between lines.
                    while (!_cancel.IsCancellationRequested && (line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                            Print(line);
                    }
                }
                catch (Exception)
                {
                    // The logger went away; it connects again when it has more to send.
                }
            }
        }

        private void Print(string line)
        {
            SimpleLogMessage message;
            try
            {
                message = line.DeserializeJson<SimpleLogMessage>();
            }
            catch (Exception)
            {
                // A line that is not valid JSON is still shown, as an Info message with the local
                // time and no logger name.
                message = new SimpleLogMessage { Time = DateTime.Now, Level = SimpleLogLevel.Info, Message = line };
            }

            string text = $"{message.Time:dd.MM.yyyy HH:mm:ss} {message.Level.ToString().ToUpperInvariant()} {message.Logger}: {message.Message}";

            lock (ConsoleLock)
            {
                if (_colored)
                {
                    ConsoleColor color = Console.ForegroundColor;
                    Console.ForegroundColor = GetColor(message.Level);
                    Console.WriteLine(text);
                    Console.ForegroundColor = color;
                }
                else
                {
                    Console.WriteLine(text);
                }
            }
        }

        private static ConsoleColor GetColor(SimpleLogLevel level)
        {
            switch (level)
            {
                case SimpleLogLevel.Debug: return ConsoleColor.Gray;
                case SimpleLogLevel.Warn: return ConsoleColor.Yellow;
                case SimpleLogLevel.Error: return ConsoleColor.Red;
                default: return ConsoleColor.White;
            }
        }

        public void Dispose()
        {
            _cancel.Cancel();
            // Only the listener is waited on, for up to two seconds, and any error from that wait
            // is swallowed; reader tasks end on their own.
            try { _listener?.Wait(2000); } catch (Exception) { }
        }
    }
}

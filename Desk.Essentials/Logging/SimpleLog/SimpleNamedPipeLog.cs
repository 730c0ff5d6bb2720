/*
 * Forwards log messages to a named pipe through one background thread. Write filters by level,
 * serializes each message to one JSON line, appends it to a bounded queue under the queue's lock
 * and pulses the sender. Send peeks at the oldest line, connects on demand, writes it and only
 * then dequeues it, so a line whose write fails is tried again. The same lock and the _disposed
 * flag coordinate shutdown between Dispose and the sender thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using Desk.Essentials.Contracts;

namespace Desk.Essentials.Logging.SimpleLog
{
    /// <summary>
    /// Sink of a <see cref="SimpleLogger"/>: sends its messages to the named pipe of a
    /// <see cref="SimpleNamedPipeConsoleReceiver"/>. Messages wait in a buffer (the newest
    /// <c>bufferSize</c> are kept) until a receiver is there; the logger never blocks.
    /// </summary>
    internal class SimpleNamedPipeLog : IDisposable
    {
        private readonly string _pipeName;
        private readonly SimpleLogLevel _level;
        private readonly int _bufferSize;
        private readonly Queue<string> _queue = new Queue<string>();
        private readonly Thread _thread;
        private bool _disposed;

        internal SimpleNamedPipeLog(string pipeName, SimpleLogLevel level, int bufferSize)
        {
            _pipeName = pipeName;
            _level = level;
            // A size of zero or less is raised to 1, so the queue always keeps at least the newest
            // message.
            _bufferSize = bufferSize > 0 ? bufferSize : 1;
            // The thread is a background thread, so a logger that is never disposed does not keep
            // the process alive.
            _thread = new Thread(Send) { IsBackground = true, Name = "SimpleNamedPipeLog " + pipeName };
            _thread.Start();
        }

        internal void Write(SimpleLogMessage message)
        {
            if (message.Level < _level)
                return;

            string line = message.SerializeJson();
            lock (_queue)
            {
                if (_disposed)
                    return;

                // The oldest lines are dropped to make room: with a size of 3 and 3 lines waiting,
                // one is removed and the new one is added, leaving 3.
                while (_queue.Count >= _bufferSize)
                    _queue.Dequeue();

                _queue.Enqueue(line);
                Monitor.PulseAll(_queue);
            }
        }

        private void Send()
        {
            NamedPipeClientStream client = null;
            StreamWriter writer = null;

            try
            {
                while (true)
                {
                    string line;
                    lock (_queue)
                    {
                        while (_queue.Count == 0 && !_disposed)
                            Monitor.Wait(_queue);

                        // On dispose the rest is sent only to a receiver that is already connected.
                        if (_queue.Count == 0 || (_disposed && writer == null))
                            return;

                        line = _queue.Peek();
                    }

                    try
                    {
                        if (writer == null)
                        {
                            client = new NamedPipeClientStream(".", _pipeName, PipeDirection.Out);
                            // Connect waits up to one second for a receiver and throws a
                            // TimeoutException if none appears, which lands in the catch below.
                            client.Connect(1000);
                            writer = new StreamWriter(client) { AutoFlush = true };
                        }

                        writer.WriteLine(line);

                        lock (_queue)
                            _queue.Dequeue();
                    }
                    catch (Exception)
                    {
                        // No receiver (or it went away): drop the connection and try again later.
                        Close(ref client, ref writer);
                        lock (_queue)
                        {
                            // The wait ends after one second, or sooner when Write or Dispose
                            // pulses, so a new message triggers the next connection attempt at
                            // once. After dispose there is no wait, and the next pass returns
                            // because writer is null.
                            if (!_disposed)
                                Monitor.Wait(_queue, 1000);
                        }
                    }
                }
            }
            finally
            {
                Close(ref client, ref writer);
            }
        }

        private static void Close(ref NamedPipeClientStream client, ref StreamWriter writer)
        {
            try { writer?.Dispose(); } catch (Exception) { }
            try { client?.Dispose(); } catch (Exception) { }
            writer = null;
            client = null;
        }

        public void Dispose()
        {
            lock (_queue)
            {
                _disposed = true;
                Monitor.PulseAll(_queue);
            }
            // The sender gets up to two seconds to finish; after that Dispose returns and the
            // background thread is left to end by itself.
            _thread.Join(2000);
        }
    }
}

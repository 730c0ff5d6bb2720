/*
 * Reads log messages from a local private message queue and prints them to the console until the
 * object is disposed. Read polls the queue every half second, takes a snapshot of all waiting
 * messages, purges the queue and renders each message body. It parses each body as a JSON
 * MessagingLogMessage, which can clear the console, print a blank line or print a timestamped
 * colored line. Dispose sets a shared stop flag that Read checks between polls and between
 * messages, then closes the queue.
 */
using Desk.Essentials;
using System;
using System.Linq;
using System.Threading;

namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    public class MessagingLogReader : IDisposable
    {
        System.Messaging.MessageQueue _messageQueue;
        /// <summary>
        /// Combined with the private-queue prefix in Read, this gives the local path
        /// .\Private$\Desk.AutomatischerRechnungslauf.
        /// </summary>
        readonly string _name = "Desk.AutomatischerRechnungslauf";

        /// <summary>
        /// Stop flag shared between Read and Dispose: Read checks it before a batch, before each
        /// message and at the end of each poll.
        /// </summary>
        bool _close = false;
        public MessagingLogReader()
        {
        }

        public void Read()
        {
            try
            {
                if (_messageQueue == null)
                {
                    // The queue is opened once and reused across polls; ReceiveAndAdmin covers
                    // both reading the messages and purging them.
                    _messageQueue = new System.Messaging.MessageQueue(@".\Private$\" + _name, System.Messaging.QueueAccessMode.ReceiveAndAdmin);
                }

                if (_messageQueue != null)
                {
                    do
                    {
                        try
                        {
                            // GetAllMessages returns a copy of the waiting messages without
                            // removing them, so the Purge below is what empties the queue.
                            System.Messaging.Message[] messages = _messageQueue.GetAllMessages();

                            if (messages != null && messages.Any())
                            {
                                if (_close)
                                {
                                    break;
                                }

                                // The queue is emptied before the snapshot is printed, so each
                                // message is shown once even when a later poll runs.
                                _messageQueue.Purge();

                                foreach (System.Messaging.Message message in messages)
                                {
                                    if (_close)
                                    {
                                        break;
                                    }

                                    // Body can only be read as a string once this formatter is
                                    // set, because the text sits inside an XML-serialized body.
                                    message.Formatter = new System.Messaging.XmlMessageFormatter(new Type[] { typeof(string) });

                                    var x = message.Body.ToString();
                                  

                                    if (string.IsNullOrWhiteSpace(x))
                                    {
                                        Console.WriteLine();

                                        continue;
                                    }

                                    try
                                    {
                                        // Bodies that are not valid JSON for this type throw here
                                        // and go to the catch below, which prints the raw body
                                        // instead.
                                        MessagingLogMessage logMessage = x.Deserialize<MessagingLogMessage>(SerializationFormat.Json);

                                        if (logMessage.SpecialCommand == MessagingLogSpecialCommand.CLEAR)
                                        {
                                            Console.Clear();
                                            continue;
                                        }

                                        if (string.IsNullOrWhiteSpace(logMessage.Message))
                                        {
                                            Console.WriteLine();
                                            continue;
                                        }

                                        Console.ForegroundColor = ConsoleColor.White;
                                        Console.Write($"{logMessage.Timestamp.ToString("HH:mm:ss")}: ");
                                        // The sender's Color number is cast straight to
                                        // ConsoleColor, so, for example, 12 shows as Red.
                                        Console.ForegroundColor = (ConsoleColor)logMessage.Color;
                                        Console.WriteLine($"{logMessage.Message}");
                                    }
                                    catch (Exception)
                                    {
                                        // Fallback output: the current time in red, then the raw
                                        // body in yellow.
                                        Console.ForegroundColor = ConsoleColor.Red;
                                        Console.Write($"{DateTime.Now.ToString("HH:mm:ss")}: ");
                                        Console.ForegroundColor = ConsoleColor.Yellow;
                                        Console.WriteLine(message.Body?.ToString());
                                    }
                                }
                            }
                        }
                        catch (System.Messaging.MessageQueueException mqx)
                        {
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine($"Error: ({mqx.MessageQueueErrorCode}) {mqx.Message}");
                            Console.ResetColor();
                            // Queue errors do not end Read; the loop keeps polling after this.
                            Console.WriteLine("[Enter] ==> Exit");
                        }
                        catch (Exception ex)
                        {
                            Console.ForegroundColor = ConsoleColor.Red;
                            Console.WriteLine($"Error: {ex.Message}");
                            Console.ResetColor();
                        }

                        // Sets the poll interval and also the delay before a stop request is
                        // noticed when the queue is empty.
                        Thread.Sleep(500);
                    } while (_close == false);
                }
            }
            catch (Exception ex)
            {
                // Reached when opening the queue fails, after which Read returns without polling.
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine($"Error: {ex.Message}");
                Console.ResetColor();
            }
        }

        #region IDisposable
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Set before the disposedValue check, so every call, repeated ones included, signals
            // Read to stop.
            _close = true;

            if (!disposedValue)
            {
                // The queue is released only on the Dispose() path, which passes true; nulling it
                // makes a later Read open a new queue.
                if (disposing && _messageQueue != null)
                {
                    _messageQueue.Close();
                    _messageQueue.Dispose();
                    _messageQueue = null;
                }

                disposedValue = true;
            }
        }

        // This code added to correctly implement the disposable pattern.
        public void Dispose()
        {
 
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);

            GC.SuppressFinalize(this);
        }
        #endregion

    }
}

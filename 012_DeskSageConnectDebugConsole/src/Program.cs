/*
 * Runs a single-instance console that polls a local private message queue, named after the
 * process, and prints what arrives. Each pass reads every pending message, empties the queue, then
 * handles each body as a JSON log object. A plain entry prints with a timestamp and its own
 * colour, a clear command wipes the screen, and a body that fails to parse is echoed raw in
 * yellow. Errors in a pass are printed, and the loop sleeps 500 ms before polling again.
 */
using System;
using System.Linq;
using System.Messaging;
using System.Threading;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.DebugConsole
{
    internal class Program
    {
        /// <summary>
        /// Kept in a static field so the mutex stays referenced while the endless loop runs.
        /// </summary>
        private static Mutex _mutex;

        private static void Main(string[] args)
        {
            var processName = "Desk.SageConnect.Default";
            
            // With initiallyOwned true, isNew is false when another process already created this
            // named mutex, so a second console exits at once.
            _mutex = new Mutex(true, processName, out var isNew);
            if (!isNew) return;
            
            Console.Title = "Service Console - " + processName;
            // The base title is saved so each pass appends only the current time instead of
            // stacking timestamps.
            var originalTitle = Console.Title;

            //QUEUE
            var messagePath = ".\\Private$\\" + processName;
            // Receive-and-admin access covers both reading messages and the Purge call below.
            var queue = new MessageQueue(messagePath, QueueAccessMode.ReceiveAndAdmin);

            //DIE MAIN-LOOP
            while (true)
            {
                Console.Title = originalTitle + " - " + DateTime.Now;

                try
                {
                    // GetAllMessages takes a snapshot without removing anything, so the Purge that
                    // follows stops the next pass from printing the same messages again.
                    var allMessages = queue.GetAllMessages();

                    if (allMessages != null && allMessages.Any())
                    {
                        queue.Purge();

                        foreach (var message in allMessages)
                        {
                            // The body is read as an XML-serialized string, which holds the JSON
                            // text.
                            message.Formatter =
                                new XmlMessageFormatter(new[] { "System.String,mscorlib" });

                            var json = message.Body.ToString();
                            
                            if (string.IsNullOrWhiteSpace(json))
                            {
                                Console.WriteLine("");
                            }
                            else
                            {
                                try
                                {
                                    var dataObject = json.Deserialize<MessagingLogObject>(SerializationFormat.Json);

                                    // Only None and Clear are handled, so any other command is
                                    // silently skipped.
                                    if (dataObject.Command == PrimitivCommands.None)
                                    {
                                        if (string.IsNullOrWhiteSpace(dataObject.Message))
                                        {
                                            Console.WriteLine("");
                                        }
                                        else
                                        {
                                            Console.ForegroundColor = ConsoleColor.White;
                                            Console.Write(dataObject.Time.ToString("HH:mm:ss") + ": ");
                                            // The sender's numeric colour is cast straight to
                                            // ConsoleColor.
                                            Console.ForegroundColor = (ConsoleColor)dataObject.Color;
                                            Console.WriteLine(dataObject.Message);
                                        }
                                    }
                                    else if (dataObject.Command == PrimitivCommands.Clear)
                                    {
                                        Console.Clear();
                                    }
                                }
                                catch(Exception)
                                {
                                    // Parse failures get the local time, because the message has
                                    // no usable Time.
                                    Console.ForegroundColor = ConsoleColor.Red;
                                    Console.Write(DateTime.Now.ToString("HH:mm:ss") + ": ");
                                    Console.ForegroundColor = ConsoleColor.Yellow;
                                    Console.WriteLine(message.Body.ToString());
                                }
                            }

                        }//foreach
                    }//if
                    
                }
                catch (Exception x)
                {
                    // Catching here keeps the loop alive after a queue error.
                    Console.WriteLine(x.Message);
                }

                Thread.Sleep(500);
            }
        }

    }
}

/*
 * Writes log messages to the console as a timestamp, then a colored level tag, then the text. Each
 * public method maps to a fixed level number from 0 (debug) to 3 (error) and passes it to one
 * private writer. That writer holds a lock shared by all instances, so the color changes and
 * writes for one message are not interleaved with another thread's.
 */
using Desk.AutomatischerRechnungslauf.Core.Logging;
using System;

namespace Desk.AutomatischerRechnungslauf.Service
{
    class ConsoleLog : ILog
    {
        #region ctor

        public ConsoleLog()
        {
        }

        #endregion

        #region public method

        public void Debug(string message)
        {
            LogConsole(0, message);
        }
        public void Info(string message)
        {
            LogConsole(1, message);
        }
        public void Warning(string message)
        {
            LogConsole(2, message);
        }
        public void Error(string message)
        {
            LogConsole(3, message);
        }
        /// <summary>
        /// Uses exception.ToString(), so the logged text carries the exception type, message and
        /// stack trace in the runtime's standard format.
        /// </summary>
        public void Error(Exception exception)
        {
            LogConsole(3, exception.ToString());
        }

        #endregion

        #region private method

        /// <summary>
        /// Null or whitespace messages print only an empty line, with no timestamp or tag. A level
        /// outside 0 to 3 gets the timestamp and the text but no tag, in white. The color is set
        /// back to white at the end so later console writes are not left yellow or red.
        /// </summary>
        private void LogConsole(int level, string logmessage)
        {
            lock (_lock)
            {
                if (string.IsNullOrWhiteSpace(logmessage))
                {
                    Console.WriteLine(string.Empty);
                    return;
                }

                Console.ForegroundColor = ConsoleColor.White;
                Console.Write(DateTime.Now.ToLongTimeString() + " ");

                if (level == LOGLEVEL_DEBUG)
                {
                    Console.ForegroundColor = ConsoleColor.Gray;
                    Console.Write("[DEBUG] ");
                }
                else if (level == LOGLEVEL_INFO)
                {
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.Write("[INFO] ");
                }
                else if (level == LOGLEVEL_WARNING)
                {
                    Console.ForegroundColor = ConsoleColor.Yellow;
                    Console.Write("[WARNING] ");
                }
                else if (level == LOGLEVEL_ERROR)
                {
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.Write("[ERROR] ");
                }

                Console.WriteLine(logmessage);
                Console.ForegroundColor = ConsoleColor.White;
            }
        }

        #endregion

        #region private member

        private const int LOGLEVEL_DEBUG = 0;
        private const int LOGLEVEL_INFO = 1;
        private const int LOGLEVEL_WARNING = 2;
        private const int LOGLEVEL_ERROR = 3;

        /// <summary>
        /// Static, so the lock covers every ConsoleLog instance, not just one.
        /// </summary>
        private static object _lock = new object();

        #endregion
    }
}

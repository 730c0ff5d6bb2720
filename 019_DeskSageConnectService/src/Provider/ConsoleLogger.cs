/*
 * Writes log messages to the console, each prefixed with the current local time and coloured by
 * severity. Debug messages appear only when ShowDebug is set. Every public method ends in the
 * private Write, which does the formatting and locking.
 */
using Desk.SageConnect.Core.Contracts;
using System;


namespace Desk.SageConnect.Service.Provider
{
    class ConsoleLogger : ILogProvider, IDisposable
    {
        /// <summary>
        /// Defaults to false, so Debug prints nothing until a caller switches it on.
        /// </summary>
        public bool ShowDebug { get; set; }
       
        public void Debug(string message)
        {
            if (ShowDebug)
                Write(message, ConsoleColor.Gray);
        }
        public void Info(string message)
        {
            Write(message, ConsoleColor.White);
        }

        public void Warning(string warning)
        {
            Write(warning, ConsoleColor.Yellow);
        }
        public void Warning(Exception warning)
        {
            Warning(warning.ToString());
        }
        public void Error(string error)
        {
            Write(error, ConsoleColor.Red);
        }

        public void Error(Exception error)
        {
            Error(error.ToString());
        }

        public void Critical(string error)
        {
            Write(error, ConsoleColor.Red, true);
        }

        public void Critical(Exception error)
        {
            Write(error.ToString(), ConsoleColor.Red, true);
        }


        /// <summary>
        /// Null, empty or whitespace-only messages are dropped before anything is written. The lock
        /// keeps the colour changes and the two console writes of one call together, so concurrent
        /// callers cannot interleave a timestamp with another message.
        /// </summary>
        private void Write(string message, ConsoleColor color, bool critical = false)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;

            lock (this)
            {
                // Critical lines get a white background for timestamp and message, and the
                // previous background is put back afterwards. Normal lines print the timestamp in
                // white and only the message in the level colour.
                if (critical)
                {
                    var backcolor = Console.BackgroundColor;
                    Console.BackgroundColor = ConsoleColor.White;
                    Console.ForegroundColor = color;
                    Console.Write(DateTime.Now.ToLongTimeString() + " ");
                    Console.WriteLine(message);
                    Console.BackgroundColor = backcolor;
                }
                else
                {
                    Console.ForegroundColor = ConsoleColor.White;
                    Console.Write(DateTime.Now.ToLongTimeString() + " ");
                    Console.ForegroundColor = color;
                    Console.WriteLine(message);
                }
            }
        }

        public void Dispose()
        {

        }

    }
}

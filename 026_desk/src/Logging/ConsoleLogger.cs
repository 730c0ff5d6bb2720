/*
 * Writes log entries to the console, one line each: a timestamp, a gray level label, then the
 * message in a color chosen by level. Program attaches it to appContext only in interactive mode.
 */
using System;
using desk.LicensingSystem.Core.Contracts;

namespace Logging
{
    internal class ConsoleLogger : ILogger, IDisposable
    {
        private string name;
        private bool disposedValue;

        public ConsoleLogger()
        {
            name = "ConsoleLogger";
        }

        public string Name { get => name; set => name = value; }

        /// <summary>
        /// Colors are reset before and after, so the timestamp uses the console default and no
        /// color carries into later output.
        /// </summary>
        private void WriteMessage(System.ConsoleColor color, string level, string message)
        {
            Console.ResetColor();

            Console.Write(DateTime.Now.ToString("dd.MM.yyyy HH:mm:ss"));
            Console.ForegroundColor = System.ConsoleColor.Gray;
            Console.Write(": " + level + ": ");
            Console.ForegroundColor = color;
            Console.WriteLine(message);
            Console.ResetColor();
        }

        public void Debug(string message)
        {
            WriteMessage(System.ConsoleColor.Gray, "Debug", message);
        }

        public void Info(string message)
        {
            // "Info " and "Warn " end in a space so every label is five characters wide and
            // messages line up.
            WriteMessage(System.ConsoleColor.White, "Info ", message);
        }

        public void Warn(string message)
        {
            WriteMessage(System.ConsoleColor.Yellow, "Warn ", message);
        }

        public void Error(string message)
        {
            WriteMessage(System.ConsoleColor.Red, "Error", message);
        }

        public void Error(Exception ex)
        {
            // Only the exception message is written, not its type or stack trace.
            WriteMessage(System.ConsoleColor.Red, "Error", ex.Message);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                disposedValue = true;
            }
        }

        public void Dispose()
        {
        }
    }
}

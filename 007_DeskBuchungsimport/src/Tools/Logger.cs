/*
 * Writes each log line with timestamp, level and optional source to the console and appends it to
 * a file in the application's base directory.
 */
using System;
using System.IO;

namespace Desk.Buchungsimport.Tools
{
    /// <summary>
    /// Protokoll des Buchungsimports: Konsole und Desk.Buchungsimport.log neben der Exe.
    /// </summary>
    public static class Logger
    {
        private static readonly object _lock = new object();

        public static void LogInformation(string message, string source = null)
        {
            Write("INFO", source, message);
        }

        public static void LogException(Exception ex, string source = null)
        {
            // A null exception produces a line with an empty message.
            Write("ERROR", source, ex?.ToString());
        }

        private static void Write(string level, string source, string message)
        {
            // Level INFO with source "Main" gives "<timestamp> INFO Main: <message>". Without a
            // source, the prefix is dropped.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} {2}{3}", DateTime.Now, level, string.IsNullOrEmpty(source) ? "" : source + ": ", message);
            // The lock keeps lines from several threads from mixing on the console or in the file.
            lock (_lock)
            {
                Console.WriteLine(line);
                try
                {
                    File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Desk.Buchungsimport.log"), line + Environment.NewLine);
                }
                catch
                {
                    // Protokoll darf die Anwendung nicht aufhalten
                }
            }
        }
    }
}

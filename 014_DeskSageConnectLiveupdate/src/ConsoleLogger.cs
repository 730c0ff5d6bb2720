/*
 * Writes each log message both to liveupdate.log in a Log folder beside the running assembly and
 * to the console, coloured by severity. Every public level method funnels into Write, which
 * appends the line to the file first and then prints it with a time stamp.
 */
using System;
using System.Reflection;
using System.IO;

namespace Desk.SageConnect.Liveupdate
{
    class ConsoleLogger
    {
        public ConsoleLogger()
        {
            // Creates the Log folder when it is missing, so the appends in Write always have a
            // directory to write into.
            string localdirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!Directory.Exists(Path.Combine(localdirectory, "Log")))
            {
                Directory.CreateDirectory(Path.Combine(localdirectory, "Log"));
            }
            _logfile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Log", "liveupdate.log");
        }

        string _logfile;
        public void Debug(string message)
        {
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

        private void Write(string message, ConsoleColor color, bool critical = false)
        {
            // Null, empty or whitespace-only messages are dropped before anything reaches the file
            // or the console.
            if (string.IsNullOrWhiteSpace(message))
            {
                return;
            }
            // The lock keeps one file append and its colour changes together, so lines from
            // concurrent callers on this instance do not interleave.
            lock (this)
            {
                // The file entry carries the long date only, while the console line carries the
                // time of day.
                File.AppendAllText(_logfile, Environment.NewLine + DateTime.Now.ToLongDateString() + " " + message);
                if (critical)
                {
                    // Critical lines are printed on a white background, which is put back
                    // afterwards; the foreground colour is left as it was set.
                    var temp = Console.BackgroundColor;
                    Console.BackgroundColor = ConsoleColor.White;
                    Console.ForegroundColor = color;
                    Console.Write(DateTime.Now.ToLongTimeString() + " ");
                    Console.WriteLine(message);
                    Console.BackgroundColor = temp;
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

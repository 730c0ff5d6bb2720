using System;
using Desk.Essentials.Contracts;

namespace Desk.Essentials.Logging.SimpleLog
{
    /// <summary>
    /// One log line as it travels through the named pipe (one JSON object per line).
    /// </summary>
    internal class SimpleLogMessage
    {
        public DateTime Time { get; set; }

        public SimpleLogLevel Level { get; set; }

        public string Logger { get; set; }

        public string Message { get; set; }
    }
}

/*
 * Carries a log entry's type and message as event arguments, set by the constructor yet still
 * writable.
 */
using System;

namespace Desk.SageReportClient.Models
{
    public class LogEvent : EventArgs
    {
        public LogEvent(LogType type, string message)
        { 
          Type = type; 
          Message = message;
        }

        public LogType Type { get; set; }
        public string Message { get; set; }
    }
}

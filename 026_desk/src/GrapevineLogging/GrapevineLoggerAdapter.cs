/*
 * Bridges the Grapevine web server's logging interface onto the host's logger, which is read from
 * ServiceProgram.Context.Log on every use instead of being held. Each level-specific overload
 * builds a LogEvent through LogObject or LogMessage and passes it to Log, which does the level
 * mapping in one place. The Trace overloads send their events as Debug. An event that reaches Log
 * with level Trace is written as Info, and Fatal is written as Error.
 */
using desk.LicensingSystem.Core.Contracts;
using Grapevine.Interfaces.Shared;
using LogLevel = Grapevine.Interfaces.Shared.LogLevel;
using LicensingHost;
using System;

namespace GrapevineLogging
{
    internal class GrapevineLoggerAdapter : IGrapevineLogger
    {
        /// <summary>
        /// Resolved on each access, so the adapter writes to whatever logger the context holds at
        /// the moment of the call.
        /// </summary>
        private ILogger Logger
        {
            get { return ServiceProgram.Context.Log; }
        }

        /// <summary>
        /// Fixed at Debug, independent of the host logger's own setting.
        /// </summary>
        public LogLevel Level
        {
            get { return LogLevel.Debug; }
        }

        /// <summary>
        /// Message and exception are written independently. An event with both produces two
        /// entries, and one with a blank message and no exception produces none. A level not listed
        /// in the switch writes nothing.
        /// </summary>
        public void Log(LogEvent evt)
        {
            if (!string.IsNullOrWhiteSpace(evt.Message))
            {
                switch (evt.Level)
                {
                    case LogLevel.Debug:
                        Logger.Debug(evt.Message);
                        break;
                    case LogLevel.Error:
                    case LogLevel.Fatal:
                        Logger.Error(evt.Message);
                        break;
                    case LogLevel.Info:
                    case LogLevel.Trace:
                        Logger.Info(evt.Message);
                        break;
                    case LogLevel.Warn:
                        Logger.Warn(evt.Message);
                        break;
                }
            }
            if (evt.Exception != null)
            {
                switch (evt.Level)
                {
                    case LogLevel.Debug:
                        Logger.Debug(evt.Exception.ToString());
                        break;
                    case LogLevel.Error:
                    case LogLevel.Fatal:
                        // Only Error and Fatal hand the exception object itself to the host
                        // logger. The other levels pass its ToString text, which carries the type,
                        // message and stack trace.
                        Logger.Error(evt.Exception);
                        break;
                    case LogLevel.Info:
                    case LogLevel.Trace:
                        Logger.Info(evt.Exception.ToString());
                        break;
                    case LogLevel.Warn:
                        Logger.Warn(evt.Exception.ToString());
                        break;
                }
            }
        }

        /// <summary>
        /// For an exception, its Message becomes the event text and the exception is attached as
        /// well, so Log writes the message and then the exception. A null object logs nothing, and
        /// any other object is logged by its ToString.
        /// </summary>
        private void LogObject(LogLevel level, object obj)
        {
            if (obj is Exception ex)
            {
                Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = ex.Message, Level = level });
                return;
            }
            if (obj != null)
            {
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = level });
            }
        }

        /// <summary>
        /// A null ex skips the exception branch in Log, and a null or blank message skips the
        /// message branch.
        /// </summary>
        private void LogMessage(LogLevel level, string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = level });
        }

        /// <summary>
        /// The Trace overloads use the Debug level, so they end up in Logger.Debug.
        /// </summary>
        public void Trace(object obj)
        {
            LogObject(LogLevel.Debug, obj);
        }

        public void Trace(string message)
        {
            LogMessage(LogLevel.Debug, message, null);
        }

        public void Trace(string message, Exception ex)
        {
            LogMessage(LogLevel.Debug, message, ex);
        }

        public void Debug(object obj)
        {
            LogObject(LogLevel.Debug, obj);
        }

        public void Debug(string message)
        {
            LogMessage(LogLevel.Debug, message, null);
        }

        public void Debug(string message, Exception ex)
        {
            LogMessage(LogLevel.Debug, message, ex);
        }

        public void Info(object obj)
        {
            LogObject(LogLevel.Info, obj);
        }

        public void Info(string message)
        {
            LogMessage(LogLevel.Info, message, null);
        }

        public void Info(string message, Exception ex)
        {
            LogMessage(LogLevel.Info, message, ex);
        }

        public void Warn(object obj)
        {
            LogObject(LogLevel.Warn, obj);
        }

        public void Warn(string message)
        {
            LogMessage(LogLevel.Warn, message, null);
        }

        public void Warn(string message, Exception ex)
        {
            LogMessage(LogLevel.Warn, message, ex);
        }

        public void Error(object obj)
        {
            LogObject(LogLevel.Error, obj);
        }

        public void Error(string message)
        {
            LogMessage(LogLevel.Error, message, null);
        }

        public void Error(string message, Exception ex)
        {
            LogMessage(LogLevel.Error, message, ex);
        }

        public void Fatal(object obj)
        {
            LogObject(LogLevel.Fatal, obj);
        }

        public void Fatal(string message)
        {
            LogMessage(LogLevel.Fatal, message, null);
        }

        public void Fatal(string message, Exception ex)
        {
            LogMessage(LogLevel.Fatal, message, ex);
        }
    }
}

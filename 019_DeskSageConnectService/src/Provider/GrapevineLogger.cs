/*
 * Connects Grapevine's logger interface to the service's ILogProvider. Every Trace, Debug, Info,
 * Warn, Error and Fatal overload builds a LogEvent stamped with DateTime.Now and hands it to Log.
 * Log maps the Grapevine level to a provider method and writes the message and the exception as
 * separate entries. The Level property always reports Debug.
 */
using System;
using Desk.SageConnect.Core.Contracts;
using Grapevine.Interfaces.Shared;

namespace Desk.SageConnect.Service.Provider
{
    internal class GrapevineLogger : IGrapevineLogger
    {
        readonly ILogProvider _log;

        public GrapevineLogger(ILogProvider log)
        {
            _log = log;
        }

        /// <summary>
        /// Levels map as follows: Debug goes to Debug, Error to Error, Fatal to Critical, Info and
        /// Trace to Info, and Warn to Warning; a level that matches none of these branches writes
        /// nothing.
        /// </summary>
        public void Log(LogEvent evt)
        {
            // A null, empty or whitespace-only message is skipped, but an event that carries only
            // an exception still has that exception logged below.
            if(!String.IsNullOrWhiteSpace(evt.Message))
            {
                if (evt.Level == LogLevel.Debug)
                    _log.Debug(evt.Message);
                else if (evt.Level == LogLevel.Error)
                    _log.Error(evt.Message);
                else if (evt.Level == LogLevel.Fatal)
                    _log.Critical(evt.Message);
                else if (evt.Level == LogLevel.Info)
                    _log.Info(evt.Message);
                else if (evt.Level == LogLevel.Trace)
                    _log.Info(evt.Message);
                else if (evt.Level == LogLevel.Warn)
                    _log.Warning(evt.Message);
            }
            // This check runs independently of the message branch, so an event with both text and
            // an exception produces two entries; for example, Error("save failed", ex) first
            // writes Error("save failed") and then Error(ex).
            if (evt.Exception != null)
            {
                // Error, Fatal and Warn pass the exception object itself to the provider, while
                // Debug, Info and Trace pass its ToString() text, which includes the stack trace.
                if (evt.Level == LogLevel.Debug)
                    _log.Debug(evt.Exception.ToString());
                else if (evt.Level == LogLevel.Error)
                    _log.Error(evt.Exception);
                else if (evt.Level == LogLevel.Fatal)
                    _log.Critical(evt.Exception);
                else if (evt.Level == LogLevel.Info)
                    _log.Info(evt.Exception.ToString());
                else if (evt.Level == LogLevel.Trace)
                    _log.Info(evt.Exception.ToString());
                else if (evt.Level == LogLevel.Warn)
                    _log.Warning(evt.Exception);
            }

        }

        /// <summary>
        /// A null object is dropped. An Exception argument becomes both the message (its Message
        /// text) and the exception, so it is written twice; any other object is logged through its
        /// ToString().
        /// </summary>
        public void Trace(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Debug });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Debug });
        }

        /// <summary>
        /// All Trace overloads emit Debug-level events, so Trace output reaches the provider's
        /// Debug method and never goes through the Trace branch of Log.
        /// </summary>
        public void Trace(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Debug });
        }

        public void Trace(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Debug });
        }

        public void Debug(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Debug });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Debug });
        }

        public void Debug(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Debug });
        }

        public void Debug(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Debug });
        }

        /// <summary>
        /// Object handling here matches Trace and Debug but at Info level, and the Warn, Error and
        /// Fatal object overloads below follow the same pattern at their own levels.
        /// </summary>
        public void Info(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Info });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Info });
        }

        public void Info(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Info });
        }

        public void Info(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Info });
        }

        public void Warn(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Warn });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Warn });
        }

        public void Warn(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Warn });
        }

        public void Warn(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Warn });
        }

        public void Error(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Error });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Error });
        }

        public void Error(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Error });
        }

        public void Error(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Error });
        }

        /// <summary>
        /// Fatal events end up at the provider's Critical method, as set by the mapping in Log.
        /// </summary>
        public void Fatal(object obj)
        {
            if (obj != null && obj is System.Exception)
                Log(new LogEvent { DateTime = DateTime.Now, Exception = obj as System.Exception, Message = (obj as System.Exception).Message, Level = LogLevel.Fatal });
            else if (obj != null)
                Log(new LogEvent { DateTime = DateTime.Now, Message = obj.ToString(), Level = LogLevel.Fatal });
        }

        public void Fatal(string message)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Message = message, Level = LogLevel.Fatal });
        }

        public void Fatal(string message, Exception ex)
        {
            Log(new LogEvent { DateTime = DateTime.Now, Exception = ex, Message = message, Level = LogLevel.Fatal });
        }

        /// <summary>
        /// This value is fixed at Debug and does not depend on how the provider is configured.
        /// </summary>
        public LogLevel Level => LogLevel.Debug;
    }
}

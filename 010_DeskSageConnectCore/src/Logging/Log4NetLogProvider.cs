/*
 * Adapts logging in both directions. Log4NetLogProvider implements ILogProvider. On construction
 * it builds the static Desk.Essentials logging setup, a rolling file log and an event log, and it
 * forwards each level to the logger that setup returns. Dispose tears that static setup down
 * again. Log4NewWrapper does the reverse: it implements log4net's ILog over any ILogProvider, so
 * code written against log4net writes through this project's providers. Its Format methods apply
 * no format string and log each argument as a separate entry, and Fatal is routed to Error.
 */
using Desk.Essentials.Logging;
using Desk.SageConnect.Core.Contracts;
using System;
using Desk.Essentials.Contracts;
using log4net;
using log4net.Core;

namespace Desk.SageConnect.Core.Logging
{
    /// <summary>
    /// The logging setup lives in static state of the Desk.Essentials provider, so instances are
    /// not independent. Each constructor runs ClearAll before adding its own logs, and Dispose runs
    /// ClearAll too, so one instance's construction or disposal acts on the same static setup every
    /// other instance uses.
    /// </summary>
    public class Log4NetLogProvider : ILogProvider
    {
        private Desk.Essentials.Contracts.ILogger _log;

        public static Log4NetLogProvider Create()
        {
            return new Log4NetLogProvider();
        }

        public static Log4NetLogProvider Create(string key)
        {
            return new Log4NetLogProvider(key);
        }


        public Log4NetLogProvider()
        {
            InitLog4Net();
        }

        public Log4NetLogProvider(string key)
        {
            InitLog4Net(key);
        }

        


        /// <summary>
        /// The parameterless form uses fixed names: the file Desk.SageConnect.log and the event
        /// source Desk.SageConnect. Both use the log4net pattern that writes date, level, a colon
        /// and the message on one line.
        /// </summary>
        private void InitLog4Net()
        {
            Desk.Essentials.Logging.LogProvider.ClearAll();
            Desk.Essentials.Logging.LogProvider.InitDefault();
            _log = Desk.Essentials.Logging.LogProvider.CreateFileLog("Desk.SageConnect.log", "desk.RollingFileAppender", "%date %level: %message%newline", "2MB", 25);
            // The event log is added beside the file log; the logger kept writes to both.
            _log = Desk.Essentials.Logging.LogProvider.CreateEventLog("Desk.SageConnect", "desk.EventLogAppender", "%date %level: %message%newline");
        }

        private void InitLog4Net(string key)
        {
            Desk.Essentials.Logging.LogProvider.ClearAll();
            Desk.Essentials.Logging.LogProvider.InitDefault();
            // The key is inserted into both names, so Create("Import") writes to
            // Desk.SageConnect.Import.log and to the event source Desk.SageConnect.Import.
            _log = Desk.Essentials.Logging.LogProvider.CreateFileLog($"Desk.SageConnect.{key}.log", "desk.RollingFileAppender", "%date %level: %message%newline", "2MB", 25);
            _log = Desk.Essentials.Logging.LogProvider.CreateEventLog($"Desk.SageConnect.{key}", "desk.EventLogAppender", "%date %level: %message%newline");
        }


        /// <summary>
        /// Debug, Info, Warning and Critical call through ?., so they do nothing once Dispose has
        /// set _log to null.
        /// </summary>
        public void Debug(string message)
        {
            _log?.Debug(message);
        }

        public void Info(string message)
        {
            _log?.Info(message);
        }

        public void Warning(string warning)
        {
            _log?.Warn(warning);
        }

        /// <summary>
        /// ToString is logged rather than Message, so the exception type and stack trace end up in
        /// the warning text; a null exception throws here.
        /// </summary>
        public void Warning(Exception exception)
        {
            Warning(exception.ToString());
        }

        public void Error(string error)
        {
            // Unlike the levels above, both Error overloads dereference _log without a null check,
            // so calling them after Dispose throws NullReferenceException.
            _log.Error(error);
        }

        public void Error(Exception exception)
        {
           // The exception object is handed to the logger next to its Message, so the logger
           // receives the full exception and not only its text.
           _log.Error(exception.Message, exception);
        }

        public void Critical(string error)
        {
            _log?.Fatal(error);
        }

        public void Critical(Exception error)
        {
            // Maps Critical to log4net's Fatal level. Log4NewWrapper.Fatal does not lead here,
            // because it calls Error.
            _log?.Fatal(error.Message, error);
        }

        public void Dispose()
        {
            // Releases the static setup through ClearAll, then drops the logger so the ?.-guarded
            // levels become no-ops.
            Desk.Essentials.Logging.LogProvider.ClearAll();
            _log = null;
        }

    }

    /// <summary>
    /// Implements log4net's ILog on top of one ILogProvider, which every call uses; a null provider
    /// makes the first logging call throw.
    /// </summary>
    public class Log4NewWrapper : ILog
    {
        private ILogProvider _log;

        public static Log4NewWrapper Create(ILogProvider log)
        {
            return new Log4NewWrapper(log);
        }

        public Log4NewWrapper(ILogProvider log)
        {
            _log = log;
        }

        public void Debug(object message)
        {
            // Debug passes null through as a null message, while Info, Warn and Error skip a null
            // message entirely.
            _log.Debug(message?.ToString());
        }

        public void Debug(object message, Exception exception)
        {
            // The message and the exception become two separate Debug entries; the exception goes
            // through Debug(object), so its ToString text is what gets logged.
            Debug(message);
            Debug(exception);
        }

        /// <summary>
        /// The format string is not applied: DebugFormat("{0} of {1}", 3, 7) logs "3" and "7" as
        /// two entries, and a null args array logs nothing.
        /// </summary>
        public void DebugFormat(string format, params object[] args)
        {
            if(args != null)
            {
                foreach (object o in args)
                    Debug(o);
            }
        }

        public void DebugFormat(string format, object arg0)
        {
            Debug(arg0);
        }

        public void DebugFormat(string format, object arg0, object arg1)
        {
            Debug(arg0);
            Debug(arg1);
        }

        public void DebugFormat(string format, object arg0, object arg1, object arg2)
        {
            Debug(arg0);
            Debug(arg1);
            Debug(arg2);
        }

        /// <summary>
        /// The format provider is discarded along with the format string.
        /// </summary>
        public void DebugFormat(IFormatProvider provider, string format, params object[] args)
        {
            DebugFormat(format, args);
        }

        public void Info(object message)
        {
            if(message != null)
                _log.Info(message.ToString());
        }

        public void Info(object message, Exception exception)
        {
            Info(message);
            Info(exception);
        }

        public void InfoFormat(string format, params object[] args)
        {
            if (args != null)
            {
                foreach (object o in args)
                    Info(o);
            }
        }

        public void InfoFormat(string format, object arg0)
        {
            Info(arg0);
        }

        public void InfoFormat(string format, object arg0, object arg1)
        {
            Info(arg0);
            Info(arg1);
        }

        public void InfoFormat(string format, object arg0, object arg1, object arg2)
        {
            Info(arg0);
            Info(arg1);
            Info(arg2);
        }

        public void InfoFormat(IFormatProvider provider, string format, params object[] args)
        {
            InfoFormat(format, args);
        }

        public void Warn(object message)
        {
            if (message != null)
                _log.Warning(message.ToString());
        }

        public void Warn(object message, Exception exception)
        {
            Warn(message);
            Warn(exception);
        }

        public void WarnFormat(string format, params object[] args)
        {
            if (args != null)
            {
                foreach (object o in args)
                    Warn(o);
            }
        }

        public void WarnFormat(string format, object arg0)
        {
            Warn(arg0);
        }

        public void WarnFormat(string format, object arg0, object arg1)
        {
            Warn(arg0);
            Warn(arg1);
        }

        public void WarnFormat(string format, object arg0, object arg1, object arg2)
        {
            Warn(arg0);
            Warn(arg1);
            Warn(arg2);
        }

        public void WarnFormat(IFormatProvider provider, string format, params object[] args)
        {
            WarnFormat(format, args);
        }

        public void Error(object message)
        {
            if (message != null)
                _log.Error(message.ToString());
        }

        public void Error(object message, Exception exception)
        {
            Error(message);
            Error(exception);
        }

        public void ErrorFormat(string format, params object[] args)
        {
            if (args != null)
            {
                foreach (object o in args)
                    Error(o);
            }
        }

        public void ErrorFormat(string format, object arg0)
        {
            Error(arg0);
        }

        public void ErrorFormat(string format, object arg0, object arg1)
        {
            Error(arg0);
            Error(arg1);
        }

        public void ErrorFormat(string format, object arg0, object arg1, object arg2)
        {
            Error(arg0);
            Error(arg1);
            Error(arg2);
        }

        public void ErrorFormat(IFormatProvider provider, string format, params object[] args)
        {
            ErrorFormat(format, args);
        }

        /// <summary>
        /// Fatal and every FatalFormat overload route to the Error family, so they reach
        /// ILogProvider.Error rather than Critical.
        /// </summary>
        public void Fatal(object message)
        {
            Error(message);
        }

        public void Fatal(object message, Exception exception)
        {
            Error(message, exception);
        }

        public void FatalFormat(string format, params object[] args)
        {
            ErrorFormat(format, args);
        }

        public void FatalFormat(string format, object arg0)
        {
            ErrorFormat(format, arg0);
        }

        public void FatalFormat(string format, object arg0, object arg1)
        {
            ErrorFormat(format, arg0, arg1);
        }

        public void FatalFormat(string format, object arg0, object arg1, object arg2)
        {
            ErrorFormat(format, arg0, arg1, arg2);
        }

        public void FatalFormat(IFormatProvider provider, string format, params object[] args)
        {
            // Calls the IFormatProvider overload of ErrorFormat, which in turn drops both the
            // provider and the format.
            ErrorFormat(provider, format, args);
        }

        

        /// <summary>
        /// Every level reports enabled, so callers guarding with IsDebugEnabled always build their
        /// message; any filtering is left to the provider behind _log.
        /// </summary>
        public bool IsDebugEnabled { get => true; }
        public bool IsInfoEnabled { get => true; }
        public bool IsWarnEnabled { get => true; }
        public bool IsErrorEnabled { get => true; }
        public bool IsFatalEnabled { get => true; }

        public log4net.Core.ILogger Logger { get; }


    }

}

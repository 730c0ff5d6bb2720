/*
 * Adapts a log4net ILog to the library's ILogger by forwarding each level call unchanged to the
 * wrapped logger.
 */
using System;
using Desk.Essentials.Contracts;
using log4net;

namespace Desk.Essentials.Logging
{
    /// <summary>
    /// <see cref="ILogger"/> over a log4net logger.
    /// </summary>
    internal class Log4NetLogger : ILogger
    {
        private readonly ILog _log;

        internal Log4NetLogger(ILog log)
        {
            _log = log;
        }

        public void Debug(string message) => _log.Debug(message);

        public void Info(string message) => _log.Info(message);

        public void Warn(string message) => _log.Warn(message);

        public void Error(string message) => _log.Error(message);

        /// <summary>
        /// The exception's message becomes the log text and the exception itself is passed along; a
        /// null exception logs a null message.
        /// </summary>
        public void Error(Exception exception) => _log.Error(exception?.Message, exception);

        public void Error(string message, Exception exception) => _log.Error(message, exception);

        public void Fatal(string message) => _log.Fatal(message);

        public void Fatal(string message, Exception exception) => _log.Fatal(message, exception);
    }
}

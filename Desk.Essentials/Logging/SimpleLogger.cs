using System;
using System.Collections.Generic;
using Desk.Essentials.Contracts;
using Desk.Essentials.Logging.SimpleLog;

namespace Desk.Essentials.Logging
{
    /// <summary>
    /// Small logger without log4net: messages at or above its level go to every sink added
    /// (named pipes read by <see cref="SimpleNamedPipeConsoleReceiver"/>).
    /// </summary>
    public class SimpleLogger : IDisposable
    {
        private readonly string _name;
        private readonly SimpleLogLevel _level;
        private readonly List<SimpleNamedPipeLog> _logs = new List<SimpleNamedPipeLog>();

        public SimpleLogger(string name, SimpleLogLevel level)
        {
            _name = name;
            _level = level;
        }

        /// <summary>
        /// Sends messages at or above <paramref name="level"/> to the named pipe <paramref name="pipeName"/>;
        /// up to <paramref name="bufferSize"/> messages wait while no receiver listens.
        /// </summary>
        public void AddNamedPipeLog(string pipeName, SimpleLogLevel level, int bufferSize)
        {
            lock (_logs)
                _logs.Add(new SimpleNamedPipeLog(pipeName, level, bufferSize));
        }

        #region Log

        public void Debug(string message) => Write(SimpleLogLevel.Debug, message);

        public void Info(string message) => Write(SimpleLogLevel.Info, message);

        public void Warn(string message) => Write(SimpleLogLevel.Warn, message);

        public void Error(string message) => Write(SimpleLogLevel.Error, message);

        public void Error(Exception exception) => Write(SimpleLogLevel.Error, exception?.ToString());

        private void Write(SimpleLogLevel level, string message)
        {
            if (level < _level)
                return;

            SimpleLogMessage item = new SimpleLogMessage { Time = DateTime.Now, Level = level, Logger = _name, Message = message };
            lock (_logs)
            {
                foreach (SimpleNamedPipeLog log in _logs)
                    log.Write(item);
            }
        }

        #endregion

        public void Dispose()
        {
            lock (_logs)
            {
                foreach (SimpleNamedPipeLog log in _logs)
                    log.Dispose();
                _logs.Clear();
            }
        }
    }
}

/*
 * Lets the mail system log through an ILogProvider, filtering Debug, Info and Warn by a level set
 * in Initialize while passing errors through unconditionally.
 */
using Desk.MailSystem.Core;
using Desk.MailSystem.Core.Contracts;
using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Core.Logging
{
    internal class MailLogWrapper : ILogger
    {
        private ILogProvider _log;
        /// <summary>
        /// Numeric value of the LogLevel given to Initialize. Until Initialize runs it is 0, so a
        /// filtered message passes only if its LogLevel value is 0 or less.
        /// </summary>
        private int _level;

        public MailLogWrapper(ILogProvider log)
        {
            _log = log;
        }

        public void Initialize(LogLevel level)
        {
            _level = (int)level;
        }

        public void Debug(string message)
        {
            if(_level >= (int)LogLevel.Debug)
                _log.Debug(message);
        }

        public void Info(string information)
        {
            if (_level >= (int)LogLevel.Info)
                _log.Info(information);
        }

        public void Warn(string warning)
        {
            if (_level >= (int)LogLevel.Warning)
                _log.Warning(warning);
        }

        public void Warn(Exception warning)
        {
            if (_level >= (int)LogLevel.Warning)
                _log.Warning(warning);
        }

        public void Error(string error)
        {
            _log.Error(error);
        }

        public void Error(Exception error)
        {
            _log.Error(error);
        }
    }
}

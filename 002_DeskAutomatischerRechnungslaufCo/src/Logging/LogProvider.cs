/*
 * Logs to a file through one logger shared by all instances, and each instance can also forward
 * messages to a MessagingLogProvider. The first instance made through Create sets up the static
 * logger and later instances reuse it, so their ExecutionType does not change where file entries
 * go.
 */
using Desk.AutomatischerRechnungslauf.Core.Files;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.Essentials.Contracts;
using Desk.Essentials.Logging;

using System;

namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    public class LogProvider : ILog
    {
        /// <summary>
        /// This is static and set once: only a constructor that finds it null builds it.
        /// </summary>
        private static ILogger logger = null;
        private bool _useMessaging = false;
        private MessagingLogProvider _messagingLogProvider = null;

        private LogProvider(ExecutionType logType = ExecutionType.Application, bool useMessaging = false, MessagingLogProvider messagingLogProvider = null)
        {
            _useMessaging = useMessaging;
            _messagingLogProvider = messagingLogProvider;

            if (logger is null)
            {
                // Existing Essentials loggers are cleared before the shared logger is built.
                Essentials.Logging.LogProvider.ClearAll();
                if (Environment.UserInteractive == true)
                {
                    logger = Essentials.Logging.LogProvider.CreateColoredConsoleLog(FolderProvider.ApplicationName, "%date %level: %message%newline");
                }

                // Application runs write to the log file path; every other ExecutionType writes to
                // the service log path.
                if (logType == ExecutionType.Application)
                {
                    logger = Essentials.Logging.LogProvider.CreateFileLog(FolderProvider.GetLogFilePath(), $"{FolderProvider.ApplicationName}.Logger", "%date %level: %message%newline", "5MB", 25);
                }
                else
                {
                    logger = Essentials.Logging.LogProvider.CreateFileLog(FolderProvider.GetServiceLogFilePath(), $"{FolderProvider.ApplicationName}.Logger", "%date %level: %message%newline", "5MB", 25);
                }
            }
        }

        /// <summary>
        /// The constructor is private, so instances can only be made through this factory.
        /// </summary>
        public static LogProvider Create(ExecutionType logType = ExecutionType.Application, bool useMessaging = false, MessagingLogProvider messagingLogProvider = null)
        {
            return new LogProvider(logType, useMessaging, messagingLogProvider);
        }

        public void Error(string message)
        {
            logger.Error(message);

            // Forwarding needs useMessaging to be true and a non-null messaging provider;
            // otherwise the entry goes only to the file logger.
            if (_useMessaging == true)
            {
                _messagingLogProvider?.Error(message);
            }
        }

        public void Error(Exception exception)
        {
            logger.Error(exception);

            if (_useMessaging == true)
            {
                _messagingLogProvider?.Error(exception);
            }
        }

        public void Info(string message)
        {
            logger.Info(message);

            if (_useMessaging == true)
            {
                _messagingLogProvider?.Info(message);
            }
        }

        /// <summary>
        /// Goes to the logger's Warn and to the messaging provider's Warning, which colors it
        /// yellow.
        /// </summary>
        public void Warning(string message)
        {
            logger.Warn(message);

            if (_useMessaging == true)
            {
                _messagingLogProvider?.Warning(message);
            }
        }

        public void Debug(string message)
        {
            logger.Debug(message);

            if (_useMessaging == true)
            {
                _messagingLogProvider?.Debug(message);
            }
        }
    }
}

/*
 * Fans every log call out to a list of ILogger instances, so one call reaches the message-pipe
 * logger, the date-stamped file logger and any caller-supplied loggers. The first constructor
 * builds the two built-in loggers from configuration unless the caller supplies a logger with the
 * same Name, and the second uses fixed names. Dispose disposes each logger and drops the list,
 * after which the forwarding methods do nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Provider
{
    public class LogProvider : ILogger
    {
        private List<ILogger>? _logger;

        private bool disposedValue;

        public List<ILogger>? Logger => _logger; 

        public LogProvider(ILoggerConfiguration config, List<ILogger>? overrideLogger)
        {
            _logger = new List<ILogger>();

            // A supplied logger whose Name is "SIMPLE" or "FILE" takes the place of the matching
            // built-in one; all supplied loggers are appended after the built-ins.
            if (overrideLogger == null || !overrideLogger.Any(a => a.Name == "SIMPLE"))
                _logger.Add(new SimpleLoggerProvider(config.MessageLogging, config.MessageQueue.NullIf() ?? ApplicationData.AppName));

            // Because + binds tighter than ??, ".log" is added only to the AppName fallback,
            // giving AppPath/logs/AppName.log when Filename.NullIf() yields null.
            if (overrideLogger == null || !overrideLogger.Any(a => a.Name == "FILE"))
                _logger.Add(new FileLog(config.FileLogging, Path.Combine(ApplicationData.AppPath, "logs", config.Filename.NullIf() ?? ApplicationData.AppName + ".log")));

            if (overrideLogger != null)
                _logger.AddRange(overrideLogger);   
        }

        public LogProvider(ILoggerConfiguration config)
        {
            try
            {
                _logger = new List<ILogger>();
                _logger.Add(new SimpleLoggerProvider(config.MessageLogging, "SIMPLE"));
                _logger.Add(new FileLog(config.FileLogging, Path.Combine(ApplicationData.AppPath, "logs", "LicensingSystem.log")));
            }
            catch (Exception ex) 
            {
                File.AppendAllText("LicencingSystem.err",ex.ToString()+ Environment.NewLine);
            }
        } 
        
        public string Name => "CLIENT-PROVIDER";

        /// <summary>
        /// Loggers are called in list order, and the null-conditional call turns every forwarding
        /// method into a no-op once Dispose has set _logger to null.
        /// </summary>
        public void Debug(string message) =>  _logger?.ForEach(item=>item.Debug(message));

        public void Info(string message) => _logger?.ForEach(item => item.Info(message));

        public void Warn(string message) => _logger?.ForEach(item => item.Warn(message));

        public void Error(string message) => _logger?.ForEach(item => item.Error(message));

        public void Error(Exception ex) => _logger?.ForEach(item => item.Error(ex));

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (_logger != null)
                    {
                        foreach (ILogger loggerInstance in _logger)
                        {
                            loggerInstance?.Dispose();
                        }
                    }
                    
                    _logger.Clear();
                    _logger = null;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);  
        }
    }
}

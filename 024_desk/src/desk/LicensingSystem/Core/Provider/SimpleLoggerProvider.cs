/*
 * Adapts a SimpleLogger to this module's ILogger by forwarding each level method to it. It also
 * attaches a named-pipe output whose minimum level follows the configured LogLevel.
 */
using System;
using desk.LicensingSystem.Core.Contracts;
using Desk.Essentials.Contracts;
using Desk.Essentials.Logging;

namespace desk.LicensingSystem.Core.Provider
{
    internal class SimpleLoggerProvider : desk.LicensingSystem.Core.Contracts.ILogger
    {
        private readonly string _name;
        private readonly SimpleLogger? _logger;

        public string Name => this._name;

        public SimpleLoggerProvider(LogLevel level, string name)
        {
            // The logger is always created at Debug; only the level of the pipe output changes
            // with the configuration.
            _logger = new SimpleLogger(name, Desk.Essentials.Contracts.SimpleLogLevel.Debug);

            switch (level)
            {
                // None maps to Debug just as Debug does, so the pipe is still attached; any value
                // not listed adds no pipe output.
                case LogLevel.None: _logger.AddNamedPipeLog(name, SimpleLogLevel.Debug, 200); break;
                case LogLevel.Debug: _logger.AddNamedPipeLog(name, SimpleLogLevel.Debug, 200); break;
                case LogLevel.Info: _logger.AddNamedPipeLog(name, SimpleLogLevel.Info, 200); break;
                case LogLevel.Warn: _logger.AddNamedPipeLog(name, SimpleLogLevel.Warn, 200); break;
                case LogLevel.Error: _logger.AddNamedPipeLog(name, SimpleLogLevel.Error, 200); break;
                default: break;
            }
        }

        public void Debug(string message) => _logger?.Debug(message);

        public void Info(string message) => _logger?.Info(message);

        public void Warn(string message) => _logger?.Warn(message);

        public void Error(string message) => _logger?.Error(message);

        public void Error(Exception exception) => _logger?.Error(exception);

        public void Dispose() => _logger?.Dispose();
    }
}

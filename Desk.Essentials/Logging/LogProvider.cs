using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using ILogger = Desk.Essentials.Contracts.ILogger;

namespace Desk.Essentials.Logging
{
    /// <summary>
    /// Creates log4net appenders on the root of the default log4net repository and hands out
    /// loggers named after them.
    /// </summary>
    public static class LogProvider
    {
        #region Repository

        private static Hierarchy Repository => (Hierarchy)LogManager.GetRepository();

        /// <summary>
        /// Closes and removes every appender of every logger created before.
        /// </summary>
        public static void ClearAll()
        {
            Repository.ResetConfiguration();
        }

        /// <summary>
        /// Marks the repository as configured with root level ALL; the root has no appender until
        /// a log is created here.
        /// </summary>
        public static void InitDefault()
        {
            Repository.Root.Level = Level.All;
            Repository.Configured = true;
        }

        #endregion

        #region Loggers

        /// <summary>
        /// Rolling log file: a new file at <paramref name="maxSize"/> ("2MB"), keeping <paramref name="maxBackups"/> old ones.
        /// </summary>
        public static ILogger CreateFileLog(string file, string appenderName, string pattern, string maxSize, int maxBackups)
        {
            RollingFileAppender appender = new RollingFileAppender
            {
                Name = appenderName,
                File = file,
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Size,
                MaximumFileSize = maxSize,
                MaxSizeRollBackups = maxBackups,
                StaticLogFileName = true,
                LockingModel = new FileAppender.MinimalLock(),
                Layout = CreateLayout(pattern)
            };
            return Create(appender);
        }

        /// <summary>
        /// Windows event log under the source <paramref name="source"/>.
        /// </summary>
        public static ILogger CreateEventLog(string source, string appenderName, string pattern)
        {
            EventLogAppender appender = new EventLogAppender
            {
                Name = appenderName,
                ApplicationName = source,
                Layout = CreateLayout(pattern)
            };
            return Create(appender);
        }

        /// <summary>
        /// Console output coloured by level.
        /// </summary>
        public static ILogger CreateColoredConsoleLog(string name, string pattern)
        {
            ManagedColoredConsoleAppender appender = new ManagedColoredConsoleAppender
            {
                Name = name,
                Layout = CreateLayout(pattern)
            };
            appender.AddMapping(new ManagedColoredConsoleAppender.LevelColors { Level = Level.Fatal, ForeColor = System.ConsoleColor.Magenta });
            appender.AddMapping(new ManagedColoredConsoleAppender.LevelColors { Level = Level.Error, ForeColor = System.ConsoleColor.Red });
            appender.AddMapping(new ManagedColoredConsoleAppender.LevelColors { Level = Level.Warn, ForeColor = System.ConsoleColor.Yellow });
            appender.AddMapping(new ManagedColoredConsoleAppender.LevelColors { Level = Level.Info, ForeColor = System.ConsoleColor.White });
            appender.AddMapping(new ManagedColoredConsoleAppender.LevelColors { Level = Level.Debug, ForeColor = System.ConsoleColor.Gray });
            return Create(appender);
        }

        private static PatternLayout CreateLayout(string pattern)
        {
            PatternLayout layout = new PatternLayout(pattern);
            layout.ActivateOptions();
            return layout;
        }

        /// <summary>
        /// The appender is added to the root, so every log created since the last ClearAll writes to
        /// all of them (callers create a file log and then an event log and keep the last logger).
        /// </summary>
        private static ILogger Create(AppenderSkeleton appender)
        {
            appender.ActivateOptions();

            Repository.Root.AddAppender(appender);
            Repository.Configured = true;

            return new Log4NetLogger(LogManager.GetLogger(Repository.Name, appender.Name));
        }

        #endregion
    }
}

/*
 * Fans each logging call out to a list of ILogProvider instances, in list order. GetDefaultLog
 * builds one shared instance on first use, holding the debug, log4net and Sentry providers, and
 * returns it on every later call. CreateLogProvider builds a new, unshared instance with the debug
 * provider first, followed by the given providers.
 */
using Desk.SageConnect.Core.Contracts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.Core.Logging
{
    public class LogProvider : ILogProvider
    {
        /// <summary>
        /// Holds the shared default. It is set once on first use and never replaced, so after the
        /// default is disposed, DefaultLogger returns an instance with no logs that ignores every
        /// call.
        /// </summary>
        private static ILogProvider _logprovider = null;


        public static ILogProvider DefaultLogger => GetDefaultLog();

        public static ILogProvider GetDefaultLog()
        {

            if (_logprovider == null)
            {
                LogProvider lp = new LogProvider();
                lp._logs = new List<ILogProvider>();
                lp._logs.Add(DebugLogProvider.Create());
                lp._logs.Add(Log4NetLogProvider.Create());
                lp._logs.Add(SentryLogProvider.Create());
                _logprovider = lp;
            }

            return _logprovider;
        }

        public static ILogProvider CreateLogProvider(ILogProvider provider)
        {
            return CreateLogProvider(new List<ILogProvider>() { provider });
        }

        public static ILogProvider CreateLogProvider(List<ILogProvider> provider)
        {
            LogProvider lp = new LogProvider();
            lp._logs = new List<ILogProvider>();
            lp._logs.Add(DebugLogProvider.Create());
            // A null or empty list still yields a provider that writes to the debug provider
            // alone.
            if (provider != null && provider.Any())
                foreach (var p in provider)
                    lp._logs.Add(p);
            return lp;
        }


        private List<ILogProvider> _logs;


        public void Debug(string message)
        {
            // ForEach stops at the first provider that throws, so providers after it miss that
            // entry; the other levels behave the same way.
            _logs?.ForEach(l => { l.Debug(message); });
        }

        public void Info(string message)
        {
            _logs?.ForEach(l => { l.Info(message); });
        }

        public void Warning(string warning)
        {
            _logs?.ForEach(l => { l.Warning(warning); });
        }

        public void Warning(Exception warning)
        {
            _logs?.ForEach(l => { l.Warning(warning); });
        }

        public void Error(string error)
        {
            _logs?.ForEach(l => { l.Error(error); });
        }

        public void Error(Exception exception)
        {
            _logs?.ForEach(l => { l.Error(exception); });
        }

        public void Critical(string error)
        {
            _logs?.ForEach(l => { l.Critical(error); });
        }

        public void Critical(Exception error)
        {
            _logs?.ForEach(l => { l.Critical(error); });
        }

        public void Dispose()
        {
            // Providers are disposed front to back and removed one at a time; if one Dispose
            // throws, it and the rest stay in the list. Afterwards _logs is null, so later calls
            // are skipped by ?..
            if (_logs != null && _logs.Any())
            {
                do
                {
                    _logs[0].Dispose();
                    _logs.RemoveAt(0);
                }
                while (_logs.Any());
                _logs = null;
            }
        }
    }


}

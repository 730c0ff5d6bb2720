/*
 * Passes REST request lifecycle events on to a list of event loggers, giving each the stored HTTP
 * context and framework along with the event's own data. The constructor fills the list from the
 * plugin provider and falls back to a single RestEventLogger when the provider finds none.
 * StartLogging must run first, because it stores the context and framework that every other hook
 * forwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.Rest;
using Grapevine.Interfaces.Server;

namespace Desk.SageConnect.Service.Provider
{
    internal class DefaultRestEventLogger : ISageConnectRESTEventLogContainer
    {
        List<ISageConnectRESTEventLogger> _logs = null;
        IFramework _framework;
        IHttpContext _context;

        /// <summary>
        /// Every hook checks this flag, so until StartLogging has received a non-null context and
        /// framework, all hook calls are silently skipped.
        /// </summary>
        bool _isValid => _logs != null && _logs.Any() && _framework != null && _context != null;

        public static DefaultRestEventLogger Create(ILogProvider log)
        {
            return new DefaultRestEventLogger(log);
        }

        public DefaultRestEventLogger(ILogProvider log)
        {
            var plugins = RestRESTEventLoggerPluginProvider.Create(log);
            _logs = plugins.Plugins;
            // A null or empty plugin list is replaced by one default logger, so the logger part of
            // _isValid always holds and validity depends only on the context and framework.
            if (_logs == null)
                _logs = new List<ISageConnectRESTEventLogger>();
            if (_logs.Count == 0)
                _logs.Add(new RestEventLogger());
        }

        public void StartLogging(IHttpContext context, IFramework framework)
        {
            // These are stored before the check, so a later StartLogging call replaces them, and
            // passing null for either one disables every hook after that.
            _framework = framework;
            _context = context;
            if (_isValid)
                _logs.ForEach((l) => { l.StartLogging(_context, _framework); });

        }

        public void AfterValidAuth(ISageConnectRESTUserAuthentication user)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.AfterValidAuth(_context, user, _framework); });
        }

        public void AfterRouteFound(RouteBase2 route)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.AfterRouteFound(_context, route, _framework); });
        }

        public void OnPluginSelected(Guid? pluginId)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.OnPluginSelected(_context, pluginId, _framework); });
        }

        public void OnCustomAction(object data)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.OnCustomAction(_context, data, _framework); });
        }

        public void OnError(Exception exception)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.OnError(_context, exception, _framework); });
        }

        public void OnSendResponse(string payload)
        {
            if (_isValid)
                _logs.ForEach((l) => { l.OnSendResponse(_context, payload, _framework); });
        }

        public void OnFinalize()
        {
            if (_isValid)
                _logs.ForEach((l) => { l.OnFinalize(_context, _framework); });
        }
    }
}

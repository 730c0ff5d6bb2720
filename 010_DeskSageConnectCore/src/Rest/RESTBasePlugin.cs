/*
 * Base class for REST route plugins built on Grapevine. Init must run first, because every other
 * member reads the context, route, framework and loggers it stores. Authenticate loads all REST
 * customers once per Mandant into a static cache that every plugin instance shares. It then
 * matches the Basic Authorization header against that cache and sets the current user.
 * CheckMaximumRequests depends on that user, and the SendError overloads write JSON error
 * responses through the stored context.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Desk.SageConnect.Core.Rest
{
    public abstract class RESTBasePlugin : ISageConnectRESTServicePlugin
    {
        protected IHttpContext _context;
        protected IFramework _framework;
        protected RouteBase2 _route;
        protected ILogProvider _log;
        protected ISageConnectRESTEventLogContainer _eventLog;
        protected ISageConnectRESTUserAuthentication _currentUser;

        public abstract Guid Id { get; }
        public abstract string Key { get; }
        public abstract bool Execute();
        public virtual string Name { get { return Key; } }

        public virtual void Init(IHttpContext context, RouteBase2 route, IFramework framework, ILogProvider log, ISageConnectRESTEventLogContainer eventLogger)
        {
            _framework = framework;
            _log = log;
            _route = route;
            _eventLog = eventLogger;
            _context = context;
        }

        /// <summary>
        /// Customer lists keyed by Mandant, shared across all instances and filled lazily under the
        /// lock below. Once a Mandant is loaded, it is not reloaded here.
        /// </summary>
        private static Dictionary<short, List<RESTCustomer>> _basiccustomer;
        private static readonly object _basiccustomerLock = new object();

        /// <summary>
        /// Defaults to GET only. Each call returns a new list.
        /// </summary>
        public virtual List<Grapevine.Shared.HttpMethod> AllowedMethods { get { return new List<Grapevine.Shared.HttpMethod>() { Grapevine.Shared.HttpMethod.GET }; } }
        public ISageConnectRESTUserAuthentication CurrentUser { get { return _currentUser; } }
        protected short _mandant { get { return _framework.MandantId; } }

        public virtual bool Authenticate()
        {
            lock (_basiccustomerLock)
            {
                if(_basiccustomer == null)
                    _basiccustomer = new Dictionary<short, List<RESTCustomer>>();
                // Each Mandant's customers are read from the database only the first time any
                // plugin authenticates for it.
                if (!_basiccustomer.ContainsKey(_framework.MandantId))
                {
                    RestDatabaseProvider store = new RestDatabaseProvider(_framework);
                    _basiccustomer.Add(_framework.MandantId, store.GetAllCustomers());
                }
            }
            var users = GetCustomer();
            // Null means the credentials parsed but matched no customer. A missing or malformed
            // header yields an "Unknown" placeholder instead, which still goes through the checks
            // below.
            if (users == null)
                return false;
            _currentUser = new DefaultSageConnectRESTUserAuthentication(users);
            // Passes only if the customer is active and allowed on this route's Id.
            return _currentUser != null && _currentUser.Active && _currentUser.RouteAllowed(_route.Id);
        }

        private RESTCustomer GetCustomer()
        {
            try
            {
                if (_context == null) return new RESTCustomer() { Designation = "Unknown" };
                if (_context.Request == null) return new RESTCustomer() { Designation = "Unknown" };
                if (_context.Request.Headers == null) return new RESTCustomer() { Designation = "Unknown" };
                if (!_context.Request.Headers.HasKeys()) return new RESTCustomer() { Designation = "Unknown" };
                if (!_context.Request.Headers.AllKeys.Any(k => string.Equals(k, "Authorization", StringComparison.OrdinalIgnoreCase))) return new RESTCustomer() { Designation = "Unknown" };
                var auth = _context.Request.Headers["Authorization"];
                if (string.IsNullOrWhiteSpace(auth)) return new RESTCustomer() { Designation = "Unknown" };
                // The scheme prefix is case-sensitive and must be followed by exactly one space.
                if (!auth.StartsWith("Basic ")) return new RESTCustomer() { Designation = "Unknown" };
                auth = auth.Replace("Basic ", "");
                // The decoded text has the form "user:pw".
                var userdata = System.Text.Encoding.ASCII.GetString(Convert.FromBase64String(auth));
                // The user is the text before the first colon and the password the text after the
                // last colon. Without a colon, both are the whole string.
                var user = userdata.Split(':').First();
                var pw = userdata.Split(':').Last();
                if (string.IsNullOrWhiteSpace(user)) return new RESTCustomer() { Designation = "Unknown" };
                if (string.IsNullOrWhiteSpace(pw)) return new RESTCustomer() { Designation = "Unknown" };
                if (!_basiccustomer.ContainsKey(_mandant)) return new RESTCustomer() { Designation = "Unknown" };
                // Both fields are compared exactly and case-sensitively. No match returns null.
                var search = _basiccustomer[_mandant].FirstOrDefault(u => u.UserName == user && u.Password == pw);
                return search;
            }
            catch (Exception ex)
            {
                // Bad Base64 throws here. The error is logged and reported, and the "Unknown"
                // placeholder is returned.
                _log.Error(ex);
                _eventLog.OnError(ex);
                return new RESTCustomer() { Designation = "Unknown" };
            }
        }

        /// <summary>
        /// Leaves the rate decision to RestCustomerRequestCounter for the user set by Authenticate,
        /// so call it only after Authenticate.
        /// </summary>
        public virtual bool CheckMaximumRequests(int maxrequests)
        {
            if (!RestCustomerRequestCounter.IstAllowed(_currentUser, maxrequests))
            {
                return false;
            }
            return true;
        }

        public virtual void SendError()
        {
            SendError("Internal Server Error");
        }
        public virtual void SendError(string message)
        {
            SendError(Grapevine.Shared.HttpStatusCode.InternalServerError, message);
        }
        /// <summary>
        /// Sends a JSON error body with the given status, reusing the request's encoding for the
        /// response, and passes the body to the event log.
        /// </summary>
        public virtual void SendError(Grapevine.Shared.HttpStatusCode code, string message)
        {
            _context.Response.StatusCode = code;
            _context.Response.ContentType = Grapevine.Shared.ContentType.JSON;
            _context.Response.ContentEncoding = _context.Request.ContentEncoding;
            var json = new RestDefaultError((int)code, message).SerializeJson();
            _context.Response.SendResponse(json, _context.Request.ContentEncoding);
            _eventLog.OnSendResponse(json);
        }
    }
}

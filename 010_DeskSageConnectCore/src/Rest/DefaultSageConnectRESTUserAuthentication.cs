/*
 * Wraps a RESTCustomer as an ISageConnectRESTUserAuthentication. A null or inactive customer gives
 * false for Active, HasRoutes and every RouteAllowed call, and null names become empty strings.
 */
using Desk.SageConnect.Core.Contracts;
using Newtonsoft.Json;
using System;
using System.Linq;

namespace Desk.SageConnect.Core.Rest
{
    public class DefaultSageConnectRESTUserAuthentication : ISageConnectRESTUserAuthentication
    {
        private RESTCustomer _user;

        public DefaultSageConnectRESTUserAuthentication(RESTCustomer user)
        {
            _user = user;
        }

        public RESTCustomer User => _user;
        public bool Active => _user?.Active ?? false;

        public bool HasRoutes
        {
            get
            {
                if (!Active)
                {
                    return false;
                }

                return _user.SettingsAllowed != null && _user.SettingsAllowed.Count > 0;
            }
        }

        public string UserName => _user?.UserName ?? "";
        public string Designation => _user?.Designation ?? "";

        /// <summary>
        /// Allowed only when the user is active and SettingsAllowed contains routeId. For example,
        /// with SettingsAllowed [1, 7], route 7 passes and route 3 does not.
        /// </summary>
        public bool RouteAllowed(int routeId)
        {
            if ((!Active) || _user.SettingsAllowed == null)
            {
                return false;
            }
            return _user.SettingsAllowed.Contains(routeId);
        }
    }
}

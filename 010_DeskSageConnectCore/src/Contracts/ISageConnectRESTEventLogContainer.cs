/*
 * Per-request REST event hooks: logging start, successful authentication, route match, plugin
 * choice, custom actions, errors, response and finalize. Only StartLogging takes the HTTP context
 * and framework; the later hooks receive neither.
 */
using Desk.SageConnect.Core.Rest;
using Grapevine.Interfaces.Server;
using System;
using System.Dynamic;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRESTEventLogContainer
    {
        void StartLogging(IHttpContext context, IFramework framework);
        void AfterValidAuth(ISageConnectRESTUserAuthentication user);
        void AfterRouteFound(RouteBase2 route);
        void OnPluginSelected(Guid? plugin);

        void OnCustomAction(object data);

        void OnError(Exception exception);
        void OnSendResponse(string payload);
        void OnFinalize();
    }
}

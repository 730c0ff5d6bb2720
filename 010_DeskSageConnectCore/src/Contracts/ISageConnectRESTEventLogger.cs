/*
 * REST event hooks in which each method receives the HTTP context and framework together with its
 * event data, unlike the container contract, where only StartLogging gets them. The hooks cover
 * request start, successful authentication, route match, plugin selection, custom actions, errors,
 * the outgoing payload and finalization.
 */
using System;
using Grapevine.Interfaces.Server;
using Desk.SageConnect.Core.Rest;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRESTEventLogger
    {
        void StartLogging(IHttpContext context, IFramework framework);
        void AfterValidAuth(IHttpContext context, ISageConnectRESTUserAuthentication user, IFramework framework);
        void AfterRouteFound(IHttpContext context, RouteBase2 route, IFramework framework);
        
        

        void OnPluginSelected(IHttpContext context, Guid? plugin, IFramework framework);

        void OnCustomAction(IHttpContext context, object data, IFramework framework);

        void OnError(IHttpContext context, Exception exception, IFramework framework);

        void OnSendResponse(IHttpContext context, string payload, IFramework framework);

        void OnFinalize(IHttpContext context, IFramework framework);
    }
}

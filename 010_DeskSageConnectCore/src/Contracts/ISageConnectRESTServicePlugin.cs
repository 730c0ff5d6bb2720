/*
 * Server-side REST route handler. Init hands over the HTTP context, matched route, framework, log
 * and event logger. Authenticate, CheckMaximumRequests and Execute return success flags, and the
 * SendError overloads answer with an optional message and status code. CurrentUser exposes the
 * authenticated caller.
 */
using System;
using System.Collections.Generic;
using Grapevine.Interfaces.Server;
using Grapevine.Shared;
using Desk.SageConnect.Core.Rest;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRESTServicePlugin
    {
        Guid Id { get; }
        string Name { get; }

        String Key { get; }
        List<HttpMethod> AllowedMethods { get; }
        ISageConnectRESTUserAuthentication CurrentUser { get; }
        void Init(IHttpContext context, RouteBase2 route, IFramework framework, ILogProvider log, ISageConnectRESTEventLogContainer eventLogger);
        bool Authenticate();
        bool CheckMaximumRequests(int maxrequests);
        bool Execute();
        void SendError();
        void SendError(string message);
        void SendError(HttpStatusCode code, string message);
	}
}

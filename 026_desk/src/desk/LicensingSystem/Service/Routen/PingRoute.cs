/*
 * Two liveness endpoints under the api base path: GET /ping answers with the plain text pong and
 * GET /pong with ping :-), and neither reads the request or touches licensing state.
 */
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;

namespace desk.LicensingSystem.Service.Routen;

[RestResource(BasePath = "api")]
public class PingRoute : RestResource
{
    [RestRoute(HttpMethod = Grapevine.Shared.HttpMethod.GET, PathInfo = "/ping")]
    public IHttpContext Ping(IHttpContext context)
    {
        context.Response.SendResponse("pong");
        return context;
    }

    [RestRoute(HttpMethod = Grapevine.Shared.HttpMethod.GET, PathInfo = "/pong")]
    public IHttpContext Pong(IHttpContext context)
    {
        context.Response.SendResponse("ping :-)");
        return context;
    }
}

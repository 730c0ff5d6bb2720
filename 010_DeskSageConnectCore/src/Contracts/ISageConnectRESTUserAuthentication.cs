/*
 * Authenticated REST caller: customer record, active flag, names, and a permission check by route
 * id.
 */
using Desk.SageConnect.Core.Rest;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRESTUserAuthentication
    {

        RESTCustomer User { get; }
        bool Active { get;  }

        bool HasRoutes { get; }
        string UserName { get;  }

        string Designation { get;  }
        bool RouteAllowed(int routeId);


    }
}

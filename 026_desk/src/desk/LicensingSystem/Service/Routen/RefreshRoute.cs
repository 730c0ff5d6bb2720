/*
 * Refreshes the service's license state. /refresh and /renew fetch license data through Soap,
 * write it with LizenzRegistryProvider and reload ProductCaching.ProductCache, while /reset only
 * reloads the cache.
 */
using System;
using desk.LicensingSystem.Core.Provider;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;

namespace desk.LicensingSystem.Service.Routen;

[RestResource(BasePath = "api")]
public class RefreshRoute : RestRoute
{
    [RestRoute(HttpMethod = Grapevine.Shared.HttpMethod.GET, PathInfo = "/refresh")]
    [RestRoute(HttpMethod = Grapevine.Shared.HttpMethod.GET, PathInfo = "/renew")]
    public IHttpContext RefreshLicenses(IHttpContext context)
    {
        // Stays 0 when fetching or writing throws, so the reply then reports 0 licenses.
        var i = 0;

        try
        {
            var lizens = new Soap(LicensingHost.ServiceProgram.Context).ReadLicenseData();
            new LizenzRegistryProvider(LicensingHost.ServiceProgram.Context).WriteLicenses(lizens);
            i = lizens.Count;
        }
        catch (Exception e)
        {
            LicensingHost.ServiceProgram.Context.Log.Error(e);
        }

        // Runs even after a failure, so the cache is reloaded in every case.
        ProductCaching.ProductCache.Reload();

        context.Response.SendResponse($"{i} Lizenzen erneuert!");
        return context;
    }

    [RestRoute(HttpMethod = Grapevine.Shared.HttpMethod.GET, PathInfo = "/reset")]
    public IHttpContext ResetCash(IHttpContext context)
    {
        ProductCaching.ProductCache.Reload();
        context.Response.SendResponse("Cash geleert");
        return context;
    }
}

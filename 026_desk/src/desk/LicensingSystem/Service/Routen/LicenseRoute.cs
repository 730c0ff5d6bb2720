/*
 * Serves license information as JSON under the api base path, selected by the query parameters
 * applicationname and computername. Every endpoint first calls GetLicenseData, which looks the
 * product up in ProductCaching.ProductCache and substitutes an invalid placeholder when nothing
 * matches or no application name is given. It then marks an expired license invalid and, with
 * purge=true, returns a reduced copy instead. The endpoints serialize the whole product, only the
 * validity flag, the feature list or the parameters as a name-to-value map, and fall back to empty
 * JSON collections when the license is not valid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Desk.Essentials;
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Models;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;
using Grapevine.Shared;

namespace desk.LicensingSystem.Service.Routen;

[RestResource(BasePath = "api")]
public class LicenseRoute : RestRoute
{
    /// <summary>
    /// Resolved from the host's static context on each access.
    /// </summary>
    private ILogger Logger => LicensingHost.ServiceProgram.Context.Log;

    [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/license")]
    public IHttpContext GetLicense(IHttpContext context)
    {
        context.Response.ContentType = ContentType.JSON;
        // Serializes the whole ProductData, including a placeholder when no product matched.
        context.Response.SendResponse(this.GetLicenseData(context).SerializeJson(), Encoding.UTF8);
        return context;
    }

    [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/valid")]
    public IHttpContext IsValid(IHttpContext context)
    {
        context.Response.ContentType = ContentType.JSON;
        var r = this.GetLicenseData(context);
        // The body is only the serialized boolean, not an object.
        context.Response.SendResponse(r.License.Valid.SerializeJson(), Encoding.UTF8);
        return context;
    }

    [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/features")]
    public IHttpContext GetFeatures(IHttpContext context)
    {
        ProductData r = this.GetLicenseData(context);

        // Features are sent only for a valid license with at least one feature. Every other case,
        // including a null list, yields an empty JSON array.
        if (r.License.Valid && r.License.Features != null && r.License.Features.Any())
        {
            context.Response.ContentType = ContentType.JSON;
            context.Response.SendResponse(r.License.Features.SerializeJson(), Encoding.UTF8);
        }
        else
        {
            context.Response.ContentType = ContentType.JSON;
            context.Response.SendResponse(new List<string>().SerializeJson(), Encoding.UTF8);
        }

        return context;
    }

    [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/allfeatures")]
    public IHttpContext GetAllFeatures(IHttpContext context)
    {
        ProductData r = this.GetLicenseData(context);

        // Same conditions and output as the /features endpoint.
        if (r.License.Valid && r.License.Features != null && r.License.Features.Any())
        {
            context.Response.ContentType = ContentType.JSON;
            context.Response.SendResponse(r.License.Features.SerializeJson(), Encoding.UTF8);
        }
        else
        {
            context.Response.ContentType = ContentType.JSON;
            context.Response.SendResponse(new List<string>().SerializeJson(), Encoding.UTF8);
        }

        return context;
    }

    [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/parameter")]
    public IHttpContext GetParameter(IHttpContext context)
    {
        ProductData r = this.GetLicenseData(context);
        Dictionary<string, string> parameter = new Dictionary<string, string>();

        // An invalid license or an empty parameter list leaves the map empty, so the response is
        // an empty JSON object.
        if (r.License.Valid && r.License.Parameter != null && r.License.Parameter.Any())
        {
            foreach ((string name, string value) c in r.License.Parameter)
            {
                // When a name repeats, the first value wins: ("a","1"),("a","2") becomes
                // {"a":"1"}. The ContainsKey check keeps Add from throwing on the duplicate.
                if (!parameter.ContainsKey(c.name))
                    parameter.Add(c.name, c.value);
            }
        }

        context.Response.ContentType = ContentType.JSON;
        context.Response.SendResponse(parameter.SerializeJson(), Encoding.UTF8);
        return context;
    }

    /// <summary>
    /// Runs the lookup, then the expiry check, then the optional purge copy. The two early returns
    /// for unmatched or missing applications skip the later steps, so their placeholders are always
    /// invalid and never reduced.
    /// </summary>
    private ProductData GetLicenseData(IHttpContext context)
    {
         ProductData? output = null;

        if (context.Request.QueryString is { Count: > 0 })
        {
            if (context.Request.QueryString.AllKeys.Any(n => n.ToLower() == "applicationname"))
            {
                var appName = context.Request.QueryString.Get("applicationname")?.ToString();
                // computername is optional; when it is absent, the lookup receives null for it.
                var service = context.Request.QueryString.Get("computername")?.ToString();
                this.Logger.Info("licenseroute: " + appName + " - " + service);

                var i = ProductCaching.ProductCache.FindProduct(appName, service);

                // A product found with a blank Title counts as no match.
                if (i != null && !string.IsNullOrWhiteSpace(i.Title))
                {
                    this.Logger.Info("licenseroute lizenz: " + i.Title + " - " + i.License.Key);
                    output = i;
                }
                else
                {
                    this.Logger.Warn("licenseroute: " + appName + " - kein Ergebnis!");
                    // The unmatched placeholder carries the requested name as Title and Name, with
                    // Valid set to false.
                    return new ProductData()
                    {
                        Title = appName,
                        Name = appName,
                        License = new LicenseData()
                        {
                            Valid = false
                        }
                    };
                }
            }
        }

        // Reached when the query string is empty or has no applicationname key; this placeholder
        // has empty names.
        if (output == null)
        {
            this.Logger.Error("Keine lizenz im Request!");
            return new ProductData()
            {
                Title = string.Empty,
                Name = string.Empty,
                License = new LicenseData()
                {
                    Valid = false
                }
            };
        }

        // Only dates are compared, so a license whose expiry date is today stays valid and one
        // that expired yesterday turns invalid. The flag is changed on the object FindProduct
        // returned.
        if (output is { License: not null })
        {
            if (output.License.Valid)
            {
                if (output.License.ExpiriDate.HasValue)
                {
                    if (output.License.ExpiriDate.HasValue)
                    {
                        if (output.License.ExpiriDate.Value.Date < DateTime.Now.Date)
                        {
                            this.Logger.Warn("Lizenz abgelaufen " + output.License.ExpiriDate.Value.Date.ToString() + "!");
                            this.Logger.Warn("fixme: datum ist immer heute");
                            output.License.Valid = false;
                        }
                    }
                }
            }
        }

        if (context.Request.QueryString is { Count: > 0 })
        {
            if (context.Request.QueryString.AllKeys.Any(n => n.ToLower() == "purge"))
            {
                // The value is lowercased, so purge=TRUE also triggers the reduced copy. Any other
                // value returns the full product.
                var s = context.Request.QueryString.Get("purge")?.ToString().ToLower();

                if (s == "true")
                {
                    // Builds a new ProductData holding only the fields assigned below. Other
                    // LicenseData members, such as Key and ExpiriDate, keep their defaults in the
                    // copy.
                    var obfuscatedOutput = new ProductData();
                    obfuscatedOutput.Title = output.Title;
                    obfuscatedOutput.Name = output.Name;
                    obfuscatedOutput.License = new LicenseData();
                    obfuscatedOutput.License.Valid = output.License.Valid;

                    if (output.License.Features != null && output.License.Features.Any())
                    {
                        // Features, Parameter and Values are each copied into new lists only when
                        // the source has items. Otherwise the copy's member stays at its default.
                        obfuscatedOutput.License.Features = output.License.Features?.Select(c => c).ToList();
                    }

                    if (output.License.Parameter != null && output.License.Parameter.Any())
                    {
                        obfuscatedOutput.License.Parameter =
                            output.License.Parameter.Select(c => new ValueTuple<string, string>(c.Item1, c.Item2)).ToList();
                    }

                    if (output.License.Values != null && output.License.Values.Any())
                    {
                        obfuscatedOutput.License.Values =
                            output.License.Values.Select(c => new ValueTuple<string, string>(c.Item1, c.Item2)).ToList();
                    }

                    obfuscatedOutput.License.Customer2 = output.License.Customer2;
                    obfuscatedOutput.License.Enterprise = output.License.Enterprise;
                    obfuscatedOutput.License.Checksum = output.License.Checksum;
                    obfuscatedOutput.License.Offline = output.License.Offline;

                    return obfuscatedOutput;
                }
            }
        }

        return output;
    }
}

/*
 * Dispatches every HTTP request to the first active route from the database whose method and path
 * match. For each request it creates a new plugin instance. The request then passes through
 * method, authentication, license and rate checks before the plugin executes. Every step is
 * reported to a per-request event logger, which is finalized in all cases.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.Rest;
using Desk.SageConnect.Service.Provider;
using Grapevine.Interfaces.Server;
using Grapevine.Server.Attributes;
using Grapevine.Shared;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Desk.SageConnect.RESTService
{
    /// <summary>
    /// Nimmt jede Anfrage an und gibt sie an die eingerichtete Route (DDGSC_RESTServiceSettings,
    /// je Mandant) mit gleicher Methode und gleichem Pfad weiter: deren Plugin meldet an, zählt
    /// die Anfragen, führt aus oder sendet den Fehler. Ohne passende Route antwortet der Server
    /// mit 404.
    /// </summary>
    [RestResource]
    public class RestRouteProvider
    {
        #region Member

        /// <summary>
        /// These static fields are filled by RestServiceHost.Start before the server starts. All
        /// requests share them.
        /// </summary>
        internal static ServiceSettings Config;
        internal static ILogProvider Log;
        internal static List<IFramework> Frameworks = new List<IFramework>();
        /// <summary>
        /// Die REST-Plugins; jede Anfrage bekommt eine eigene Instanz.
        /// </summary>
        internal static List<ISageConnectRESTServicePlugin> Plugins = new List<ISageConnectRESTServicePlugin>();

        #endregion Member

        #region Methods

        [RestRoute]
        public IHttpContext Route(IHttpContext context)
        {
            // Removes the query string and any trailing slash, so "/api/orders/?x=1" becomes
            // "/api/orders".
            string path = context.Request.RawUrl.Split('?').First().TrimEnd('/');

            foreach (IFramework framework in Frameworks)
            {
                // Routes are reread from the database on every request, separately for each
                // client. The method must match exactly, while the path is compared
                // case-insensitively after trimming the trailing slash. A null route counts as "".
                RouteBase2 route = new RestDatabaseProvider(framework).GetAllRouten()
                    .FirstOrDefault(r => r.Active && r.Method == context.Request.HttpMethod && string.Equals((r.Route ?? "").TrimEnd('/'), path, StringComparison.OrdinalIgnoreCase));

                if (route != null)
                {
                    Execute(context, route, framework);
                    // The first client with a matching route handles the request, and the later
                    // ones are not asked.
                    break;
                }
            }

            // The context comes back unchanged whether or not a route matched; nothing is sent
            // here when no route matches.
            return context;
        }

        /// <summary>
        /// Checks run in a fixed order, and each stops on failure. A missing plugin gets 500, a
        /// disallowed method 405, failed authentication 401, then a missing license, then too many
        /// requests 429. Finally Execute runs, and if it returns false, SendError() is sent.
        /// </summary>
        private void Execute(IHttpContext context, RouteBase2 route, IFramework framework)
        {
            ISageConnectRESTEventLogContainer eventLog = DefaultRestEventLogger.Create(Log);
            ISageConnectRESTServicePlugin plugin = null;
            try
            {
                eventLog.StartLogging(context, framework);
                eventLog.AfterRouteFound(route);

                ISageConnectRESTServicePlugin found = Plugins.FirstOrDefault(p => p.Id == route.PluginId);
                eventLog.OnPluginSelected(found?.Id);
                if (found == null)
                {
                    Log.Error($"[{framework.MandantId}] Für die Route '{route}' wurde das Plugin '{route.PluginId}' nicht gefunden.");
                    context.Response.SendResponse(HttpStatusCode.InternalServerError);
                    return;
                }

                // The listed plugin serves only as a type template. Activator needs a
                // parameterless constructor and gives each request its own state.
                plugin = (ISageConnectRESTServicePlugin)Activator.CreateInstance(found.GetType());
                plugin.Init(context, route, framework, Log, eventLog);

                if (!plugin.AllowedMethods.Contains(context.Request.HttpMethod))
                {
                    plugin.SendError(HttpStatusCode.MethodNotAllowed, $"Die Methode {context.Request.HttpMethod} ist nicht erlaubt.");
                    return;
                }

                bool valid = plugin.Authenticate();
                // The authentication result is logged together with the current user before it is
                // checked, so failed attempts are recorded too.
                eventLog.AfterValidAuth(plugin.CurrentUser);
                if (!valid)
                {
                    plugin.SendError(HttpStatusCode.Unauthorized, "Nicht autorisiert.");
                    return;
                }

                // REST-GET und REST-POST prüft der LicenseProvider als REST-Export und REST-Import.
                if (!LicenseProvider.IsAllowed("REST-" + context.Request.HttpMethod))
                {
                    plugin.SendError($"Keine Lizenz für REST-{context.Request.HttpMethod}.");
                    return;
                }

                // The limit is the MaxUserRequestPerSecond value from Configuration.json.
                if (!plugin.CheckMaximumRequests(Config.MaxUserRequestPerSecond))
                {
                    plugin.SendError(HttpStatusCode.TooManyRequests, "Zu viele Anfragen.");
                    return;
                }

                if (!plugin.Execute())
                    plugin.SendError();
            }
            catch (Exception ex)
            {
                // The exception is logged first, so it is kept even if reporting it to the event
                // log or the client fails as well.
                Log.Error(ex);
                try
                {
                    eventLog.OnError(ex);
                    // plugin stays null only if the failure happened before Activator returned; in
                    // that case no plugin can send the error.
                    if (plugin != null)
                        plugin.SendError(ex.Message);
                    else
                        context.Response.SendResponse(HttpStatusCode.InternalServerError);
                }
                catch (Exception inner)
                {
                    // A second failure is only logged, so it doesn't escape to the server, which
                    // has throwing exceptions enabled.
                    Log.Error(inner);
                }
            }
            finally
            {
                try
                {
                    // Runs after every outcome, including each early return above.
                    eventLog.OnFinalize();
                }
                catch (Exception ex)
                {
                    Log.Error(ex);
                }
            }
        }

        #endregion Methods
    }
}

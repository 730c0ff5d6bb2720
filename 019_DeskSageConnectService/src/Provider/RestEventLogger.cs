/*
 * Records each REST request as one row in a SQL Server table, keyed by request id and Mandant.
 * StartLogging inserts the row with the request details. The later hooks (route, plugin, error,
 * response, finalize) find that row through GetId and update their own columns. Every public hook
 * first passes through Valid, which ends the hook silently on a null context or framework and
 * otherwise makes sure the table exists for that Mandant. If a hook runs before any row exists,
 * GetId inserts one itself, so the update hooks still find a row when StartLogging was never
 * called for the request.
 */
using Desk.Essentials;
using Grapevine.Interfaces.Server;
using System;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Rest;
using System.Data;
using System.Collections.Generic;

namespace Desk.SageConnect.Service.Provider
{
    public class RestEventLogger : ISageConnectRESTEventLogger
    {

        /// <summary>
        /// Static per-Mandant cache of whether the table check has succeeded, shared by all
        /// instances and guarded by _tableLock. Values only ever change from false to true, so once
        /// a Mandant's table is confirmed, no further existence query is made for it.
        /// </summary>
        private static Dictionary<short, bool> _tableCreated = new Dictionary<short, bool>();

        private static readonly object _tableLock = new object();

        /// <summary>
        /// Table name used in every statement. It is put into the SQL text rather than passed as a
        /// parameter, because identifiers cannot be SQL parameters.
        /// </summary>
        private const string TABLE = "DDGSC_REST_Logging";

        /// <summary>
        /// Inserts the initial row, with Start taken from the database clock (CURRENT_TIMESTAMP)
        /// rather than the service's clock. It does not look for an existing row first, so two
        /// calls for one request id leave two rows, and GetId then uses TOP 1 without ordering.
        /// </summary>
        public void StartLogging(IHttpContext context, IFramework framework)
        {
            if (!Valid(context, framework))
                return;


            using var con = framework.CreateConnection();
            Dictionary<string, object> parameters = new Dictionary<string, object>();
            parameters.Add("@Mandant", framework.MandantId);
            parameters.Add("@RequestId", context.Request.Id);
            parameters.Add("@ContentType", context.Request.ContentType.ToString());
            parameters.Add("@HttpMethod", context.Request.HttpMethod.ToString());
            parameters.Add("@ContentEncoding", context.Request.ContentEncoding?.ToString());
            parameters.Add("@ContentLength64", context.Request.ContentLength64);
            // The URL is cut to fit the nvarchar(250) column: a 300-character URL keeps its first
            // 250 characters. A null URL stays null, because ?.Length yields null and the
            // comparison is then false.
            parameters.Add("@RawUrl", context.Request.RawUrl?.Length > 250 ? context.Request.RawUrl.Substring(0, 250) : context.Request.RawUrl);
            parameters.Add("@UserAgent", context.Request.UserAgent);
            parameters.Add("@UserHostAddress", context.Request.UserHostAddress);
            parameters.Add("@UserHostname", context.Request.UserHostname);
            // A null, empty or whitespace-only payload is passed as null for the Request column.
            if (!string.IsNullOrWhiteSpace(context.Request.Payload))
                parameters.Add("@Request", context.Request.Payload);
            else
                parameters.Add("@Request", null);

            con.ExecuteSQL($@"INSERT INTO [{TABLE}] ([Mandant], [Start], [RequestId], [RequestContentType], [RequestHttpMethod], [RequestContentEncoding], [RequestContentLength64], [RequestRawUrl], 
                                                          [RequestUserAgent], [RequestUserHostAddress], [RequestUserHostname], [Request]) 
                                                  VALUES (@Mandant, CURRENT_TIMESTAMP, @RequestId, @ContentType, @HttpMethod, @ContentEncoding, @ContentLength64, @RawUrl, 
                                                          @UserAgent, @UserHostAddress, @UserHostname, @Request)", parameters);
        }

        /// <summary>
        /// Writes nothing when the user is usable. For a missing, inactive or route-less user, the
        /// first failing check in that order is recorded through OnError, which sets only the Error
        /// column. The request itself is not stopped here.
        /// </summary>
        public void AfterValidAuth(IHttpContext context, ISageConnectRESTUserAuthentication user, IFramework framework)
        {
            if (!Valid(context, framework))
                return;

            if (user == null || !user.Active || !user.HasRoutes)
            {
                if (user == null)
                    OnError(context, new Exception("Benutzer wurde nicht gefunden."), framework);
                else if (!user.Active)
                    OnError(context, new Exception($"Benutzer '{user.Designation}' ist nicht aktiv."), framework);
                else if (!user.HasRoutes)
                  OnError(context, new Exception($"Benutzer '{user.Designation}' hat keine Freigaben."), framework);

                return;
            }
        }

        /// <summary>
        /// Stores the route's ToString text, or null when route is null. Like the other update
        /// hooks, it does nothing when no row can be found or created.
        /// </summary>
        public void AfterRouteFound(IHttpContext context, RouteBase2 route, IFramework framework)
        {
            if (!Valid(context, framework))
                return;

            using var con = framework.CreateConnection();
            int? id = GetId(con, context, framework);
            if (id.HasValue)
                con.ExecuteSQL($"UPDATE [{TABLE}] SET [Route] = @Route WHERE [Id] = @Id", 
                    new Dictionary<string, object>() { { "@Id", id.Value },
                                                       { "@Route", route?.ToString() } } );
        }

        /// <summary>
        /// The plugin id is passed through as given, so a null id is written as the parameter value
        /// without a check.
        /// </summary>
        public void OnPluginSelected(IHttpContext context, Guid? plugin, IFramework framework)
        {
            if (!Valid(context, framework))
                return;

            using var con = framework.CreateConnection();
            int? id = GetId(con, context, framework);
            if (id.HasValue)
                con.ExecuteSQL($"UPDATE [{TABLE}] SET [PluginId] = @Plugin WHERE [Id] = @Id",
                    new Dictionary<string, object>() { { "@Id", id.Value },
                                                       { "@Plugin", plugin } } );
        }

        /// <summary>
        /// Only runs Valid, which still creates the table for the Mandant if needed. The data
        /// argument is not stored.
        /// </summary>
        public void OnCustomAction(IHttpContext context, object data, IFramework framework)
        {
            if (!Valid(context, framework))
                return;
        }

        /// <summary>
        /// Each call overwrites the Error column, so when a request reports several errors only the
        /// last one remains.
        /// </summary>
        public void OnError(IHttpContext context, Exception exception, IFramework framework)
        {
            if (!Valid(context, framework))
                return;


            // A null exception is replaced with a generic one, so the column still receives text.
            if (exception == null)
                exception = new Exception("Unbekannter Fehler");

            using var con = framework.CreateConnection();
            int? id = GetId(con, context, framework);
            if (id.HasValue)
                con.ExecuteSQL($"UPDATE [{TABLE}] SET [Error] = @Error WHERE [Id] = @Id",
                    new Dictionary<string, object>() { { "@Id", id.Value },
                                                       { "@Error", exception.ToString() } } );
        }

        /// <summary>
        /// Fills all response columns in a single update from the live response object. As with the
        /// request, a blank payload is written as null. The status code is cast to int to match the
        /// int column.
        /// </summary>
        public void OnSendResponse(IHttpContext context, string payload, IFramework framework)
        {
            if (!Valid(context, framework))
                return;


            using var con = framework.CreateConnection();
            int? id = GetId(con, context, framework);
            if (id.HasValue)
                con.ExecuteSQL($@"UPDATE [{TABLE}] SET [ResponseContentEncoding] = @ContentEncoding,
                           [ResponseContentLength64] = @ContentLength64,
                           [ResponseContentType] = @ContentType,
                           [ResponseStatusCode] = @StatusCode,
                           [ResponseStatusDescription] = @StatusDescription, 
                           [Response] = @Response
                           WHERE [Id] = @Id",
                    new Dictionary<string, object>() { { "@Id", id.Value },
                                                       { "@ContentEncoding", context.Response.ContentEncoding?.ToString() },
                                                       { "@ContentLength64", context.Response.ContentLength64 },
                                                       { "@ContentType", context.Response.ContentType.ToString() },
                                                       { "@StatusCode", (int)context.Response.StatusCode },
                                                       { "@StatusDescription", context.Response.StatusDescription },
                                                       { "@Response", string.IsNullOrWhiteSpace(payload) ? null : payload } });
        }

        /// <summary>
        /// Ende uses the database clock like Start, so Ende minus Start is the request duration
        /// measured on the server's clock.
        /// </summary>
        public void OnFinalize(IHttpContext context, IFramework framework)
        {
            if (!Valid(context, framework))
                return;


            using var con = framework.CreateConnection();
            int? id = GetId(con, context, framework);
            if (id.HasValue)
                con.ExecuteSQL($"UPDATE [{TABLE}] SET [Ende] = CURRENT_TIMESTAMP WHERE [Id] = @Id",
                    new Dictionary<string, object>() { { "@Id", id.Value } } );
        }

        /// <summary>
        /// Gate for every public hook. The table check happens here, so even OnCustomAction creates
        /// the table.
        /// </summary>
        private bool Valid(IHttpContext context, IFramework framework)
        {
            if (framework == null)
                return false;

            if (context == null)
                return false;

            EnsureTableCreated(framework);
            return true;
        }
        /// <summary>
        /// Looks up the row for this request and Mandant. When none exists, it inserts one through
        /// StartLogging and then calls itself again to read the new id.
        /// </summary>
        private int? GetId(IDbConnection con, IHttpContext context, IFramework framework)
        {
            // TOP 1 returns a single id even when several rows share the request id. An empty
            // result comes back without a value and leads to the insert path below.
            int? id = con.ExecuteScalar<int?>($"SELECT TOP 1 [Id] FROM [{TABLE}] WHERE [RequestId] = @RequestId AND [Mandant] = @Mandant", 
                new Dictionary<string, object>() { { "@Mandant", framework.MandantId } , { "@RequestId", context.Request.Id } });

            if (!id.HasValue)
            {
                // Möglicherweise nicht über Request gestartet
                StartLogging(context, framework);
                id = GetId(con, context, framework);
            }

            return id;
        }

        /// <summary>
        /// The whole method runs under _tableLock, so concurrent first requests for one Mandant do
        /// not both run the existence check and CREATE.
        /// </summary>
        private void EnsureTableCreated(IFramework framework)
        {
            lock (_tableLock)
            {
            // Re-creates the dictionary if it is null, even though the static initializer already
            // sets it.
            if (_tableCreated == null)
                _tableCreated = new Dictionary<short, bool>();

            if (!_tableCreated.ContainsKey(framework.MandantId))
                _tableCreated.Add(framework.MandantId, false);

            if (!_tableCreated[framework.MandantId])
            {
                using var con = framework.CreateConnection();
                if (!con.TableExists($"{TABLE}"))
                {
                    // The script checks again on the server (IF NOT EXISTS on sys.objects for a
                    // user table) before CREATE. Timestamp is a SQL Server rowversion column that
                    // the server fills on each insert and update.
                    con.ExecuteSQL($"IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[{TABLE}]') AND type in (N'U'))\r\n" +
                                 $"BEGIN\r\n" +
                                 $"CREATE TABLE [dbo].[{TABLE}](\r\n" +
                                 $"\t[Id] [int] IDENTITY(1,1) NOT NULL,\r\n" +
                                 $"\t[Mandant] [smallint] NOT NULL,\r\n" +
                                 $"\t[Start] [datetime] NOT NULL,\r\n" +
                                 $"\t[RequestId] [nvarchar](50) NOT NULL,\r\n" +
                                 $"\t[Request] [nvarchar](max) NULL,\r\n" +
                                 $"\t[RequestContentType] [nvarchar](100) NOT NULL,\r\n" +
                                 $"\t[RequestContentEncoding] [nvarchar](100) NULL,\r\n" +
                                 $"\t[RequestContentLength64] [bigint] NULL,\r\n" +
                                 $"\t[RequestHttpMethod] [nvarchar](100) NULL,\r\n" +
                                 $"\t[RequestRawUrl] [nvarchar](250) NULL,\r\n" +
                                 $"\t[RequestUserAgent] [nvarchar](250) NULL,\r\n" +
                                 $"\t[RequestUserHostAddress] [nvarchar](250) NULL,\r\n" +
                                 $"\t[RequestUserHostname] [nvarchar](250) NULL,\r\n" +
                                 $"\t[Route] [nvarchar](250) NULL,\r\n" +
                                 $"\t[PluginId] [uniqueidentifier] NULL,\r\n" +
                                 $"\t[Response] [nvarchar](max) NULL,\r\n" +
                                 $"\t[ResponseContentType] [nvarchar](100) NULL,\r\n" +
                                 $"\t[ResponseContentEncoding] [nvarchar](100) NULL,\r\n" +
                                 $"\t[ResponseContentLength64] [bigint] NULL,\r\n" +
                                 $"\t[ResponseStatusCode] [int] NULL,\r\n" +
                                 $"\t[ResponseStatusDescription] [nvarchar](100) NULL,\r\n" +
                                 $"\t[Error] [nvarchar](max) NULL,\r\n" +
                                 $"\t[Ende] [datetime] NULL,\r\n" +
                                 $"\t[Timestamp] [timestamp] NOT NULL,\r\n" +
                                 $" CONSTRAINT [PK_{TABLE}] PRIMARY KEY CLUSTERED \r\n" +
                                 $"(\r\n" +
                                 $"\t[Id] ASC\r\n" +
                                 $")WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n" +
                                 $") ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n" +
                                 $"END");
                }

                // Set to true whether the table already existed or was just created. If
                // TableExists or the CREATE throws, the flag stays false, and the next hook for
                // that Mandant tries again.
                _tableCreated[framework.MandantId] = true;
            }
            }
        }

    }
}

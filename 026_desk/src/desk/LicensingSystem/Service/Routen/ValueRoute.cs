/*
 * Reads and writes single per-user values for a product via GET and PUT on api/value, delegating
 * storage to RegistryValueHelper. Both handlers require username, userkey and productname in the
 * query string and answer 204 No Content when any is missing or blank. Any exception inside a
 * handler is logged and turned into a 500 response.
 */
using desk.LicensingSystem.Core.Contracts;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;
using Grapevine.Shared;
using LicensingHost;
using RegistryAccess;
using System;
using System.Text;

namespace desk.LicensingSystem.Service.Routen
{
    [RestResource(BasePath = "api")]
    public class ValueRoute : RestRoute
    {
        /// <summary>
        /// Resolved from the service's global context on each access rather than cached.
        /// </summary>
        private ILogger Log => ServiceProgram.Context.Log;

        /// <summary>
        /// Get value
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>        
        [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/value")]
        public IHttpContext GetValue(IHttpContext context)
        {

            try
            {

                string USERNAME = context.Request.QueryString["username"]?.ToString();
                string USERKEY = context.Request.QueryString["userkey"]?.ToString();
                string PRODUCTNAME = context.Request.QueryString["productname"]?.ToString();

                // The checks run in order and each returns at once, so the response does not say
                // which parameter was missing.
                if (string.IsNullOrWhiteSpace(USERNAME)) {
                    return NoContent(context);
                }
                if (string.IsNullOrWhiteSpace(USERKEY)) { 
                    return NoContent(context);
                }
                if (string.IsNullOrWhiteSpace(PRODUCTNAME)) { 
                    return NoContent(context);

                }


                Log.Debug("GET => " + USERNAME + "/" + USERKEY + "/" + PRODUCTNAME);

                // A null result from the helper becomes an empty string. A missing value is
                // therefore sent as an empty text body rather than as 204.
                string value = new RegistryValueHelper().GetValue2(USERNAME, USERKEY, PRODUCTNAME) ?? string.Empty;
                Log.Debug("GET => VALUE " + value);

                context.Response.ContentType = ContentType.TEXT;
                context.Response.SendResponse(value, Encoding.UTF8);


                return context;

            }
            catch (Exception exc)
            {
                // The exception is logged and then a bare 500 is sent, so the client receives no
                // error details.
                Log.Error(exc);

                context.Response.SendResponse(HttpStatusCode.InternalServerError);

                return context;
            }

        }

        /// <summary>
        /// Sends 204 and returns the context, so callers can return its result directly.
        /// </summary>
        private IHttpContext NoContent(IHttpContext context) {

            context.Response.SendResponse(HttpStatusCode.NoContent);

            return context;

        }



        /// <summary>
        /// Set value
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>        
        [RestRoute(HttpMethod = HttpMethod.PUT, PathInfo = "/value")]
        public IHttpContext PutValue(IHttpContext context)
        {

            try
            {

                // Null-conditional access makes a missing parameter read as null instead of
                // throwing.
                string USERNAME = context?.Request?.QueryString["username"]?.ToString();
                string USERKEY = context?.Request?.QueryString["userkey"]?.ToString();
                string PRODUCTNAME = context?.Request?.QueryString["productname"]?.ToString();
                // VALUE is not checked like the other three: a missing value is passed to
                // WriteValue as null.
                string VALUE = context?.Request?.QueryString["value"]?.ToString();

                if (string.IsNullOrWhiteSpace(USERNAME))
                {
                    return NoContent(context);
                }
                if (string.IsNullOrWhiteSpace(USERKEY))
                {
                    return NoContent(context);
                }
                if (string.IsNullOrWhiteSpace(PRODUCTNAME))
                {
                    return NoContent(context);

                }


                Log.Debug("PUT => " + USERNAME + "/" + USERKEY + "/" + PRODUCTNAME + "/" + VALUE);

                new RegistryValueHelper().WriteValue(USERNAME, USERKEY, PRODUCTNAME, VALUE);
                Log.Debug("PUT => VALUE " + VALUE);


                context.Response.ContentType = ContentType.TEXT;
                // Success is reported by status 200 alone; no body is sent.
                context.Response.SendResponse(HttpStatusCode.OK);

                return context;

            }
            catch (Exception exc)
            {
                Log.Error(exc);

                context.Response.SendResponse(HttpStatusCode.InternalServerError);

                return context;
            }

        }


    }
}

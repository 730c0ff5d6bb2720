/*
 * Exposes login, logout and user-listing endpoints under the api base path of a Grapevine REST
 * server. Login and Logout read username, password and productname from the query string and pass
 * them to a UserSessionService created for that user. The outcome goes through Response, which
 * writes a JSON object with success, name and logintime. GetAll serializes whatever LoadSummaries
 * returns.
 */
using desk.LicensingSystem.Service.Models;
using Desk.Essentials;
using Grapevine.Interfaces.Server;
using Grapevine.Server;
using Grapevine.Server.Attributes;
using Grapevine.Shared;
using Licensing;
using System;
using System.Text;

namespace desk.LicensingSystem.Service.Routen
{
    [RestResource(BasePath = "api")]
    public class UserRoute : RestRoute
    {

        /// <summary>
        /// Login
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>        
        [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/login")]
        public IHttpContext Login(IHttpContext context)
        {

            string pUsername = context.Request.QueryString["username"]?.ToString();
            string pPassword = context.Request.QueryString["password"]?.ToString();
            string pProductname = context.Request.QueryString["productname"]?.ToString();

            // Any missing or blank parameter returns at once with success false and an empty name,
            // and no service is created.
            if (string.IsNullOrWhiteSpace(pUsername) || string.IsNullOrWhiteSpace(pPassword) || string.IsNullOrWhiteSpace(pProductname))
            {
                return Response(context, (false, string.Empty, DateTime.Now));
            }

            // The service receives the user name at construction and the password and product per
            // call. Its result tuple is sent unchanged.
            UserSessionService provider = new UserSessionService(pUsername);
            (bool, string, DateTime) login = provider.TryAcquireSession(pPassword, pProductname);

            return Response(context, login);

        }

        /// <summary>
        /// Logout
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>        
        [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/logout")]
        public IHttpContext Logout(IHttpContext context)
        {

            string pUsername = context.Request.QueryString["username"]?.ToString();
            string pPassword = context.Request.QueryString["password"]?.ToString();
            string pProductname = context.Request.QueryString["productname"]?.ToString();

            if (string.IsNullOrWhiteSpace(pUsername) || string.IsNullOrWhiteSpace(pPassword) || string.IsNullOrWhiteSpace(pProductname))
            {
                return Response(context, (false, string.Empty, DateTime.Now));
            }

            UserSessionService provider = new UserSessionService(pUsername);


            // Logout reports the current time as logintime and echoes the product name as name,
            // whatever the outcome.
            bool success = provider.ReleaseSession(pPassword, pProductname);

            return Response(context, (success, pProductname, DateTime.Now));

        }

        /// <summary>
        /// No status code is set here, so failures show only as success being false in the body.
        /// The time is formatted to the minute, which drops seconds.
        /// </summary>
        private IHttpContext Response(IHttpContext context, (bool, string, DateTime) response)
        {

            context.Response.ContentType = ContentType.JSON;
            var success = response.Item1;
            var name = response.Item2;
            var logintime = response.Item3.ToString("yyyy-MM-dd HH:mm");

            context.Response.SendResponse(new { success, name, logintime }.SerializeJson(), Encoding.UTF8);
            return context;

        }
        /// <summary>
        /// Get all users
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>        
        [RestRoute(HttpMethod = HttpMethod.GET, PathInfo = "/all")]
        public IHttpContext GetAll(IHttpContext context)
        {
            // Uses the parameterless constructor; this endpoint reads no query parameters.
            UserSessionService provider = new UserSessionService();
            var users = provider.LoadSummaries();
            context.Response.ContentType = ContentType.JSON;
            context.Response.SendResponse(users.SerializeJson(), Encoding.UTF8);

            return context;


        }


    }
}

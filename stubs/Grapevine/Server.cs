// Stands in for the Grapevine REST library: RestServer over System.Net.HttpListener, routing by the RestResource/RestRoute attributes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Grapevine.Interfaces.Server;
using Grapevine.Interfaces.Shared;
using Grapevine.Server.Attributes;

namespace Grapevine.Server.Attributes
{
    /// <summary>
    /// Marks a class whose RestRoute methods the server offers; BasePath goes before each PathInfo.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class RestResource : Attribute
    {
        public string BasePath { get; set; }
    }

    /// <summary>
    /// Marks a method <c>IHttpContext M(IHttpContext)</c> as the handler of a method and path (by default ALL and every path).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class RestRoute : Attribute
    {
        public Grapevine.Shared.HttpMethod HttpMethod { get; set; }
        public string PathInfo { get; set; }
    }
}

namespace Grapevine.Server
{
    public class ServerSettings
    {
        public bool EnableThrowingExceptions { get; set; }
        /// <summary>
        /// Unlike Grapevine's own ServerSettings, which start with Host "localhost" and Port
        /// "1234", this stub has no defaults. Host and Port must therefore be set before
        /// RestServer.Start builds its listener prefix from them.
        /// </summary>
        public string Host { get; set; }
        public IGrapevineLogger Logger { get; set; }
        public string Port { get; set; }
    }

    /// <summary>
    /// The routes of all RestResource classes in the loaded assemblies, found at the server's start.
    /// </summary>
    public class Router
    {
        private class Route
        {
            public Grapevine.Shared.HttpMethod HttpMethod;
            public string Path;
            public MethodInfo Method;
        }

        private List<Route> _routes;

        public IGrapevineLogger Logger { get; set; }

        internal void Scan()
        {
            _routes = new List<Route>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract))
                {
                    var resource = type.GetCustomAttributes(typeof(RestResource), false).OfType<RestResource>().FirstOrDefault();
                    if (resource == null)
                    {
                        continue;
                    }
                    foreach (var method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
                    {
                        foreach (RestRoute route in method.GetCustomAttributes(typeof(RestRoute), false))
                        {
                            var path = "/" + (resource.BasePath ?? string.Empty).Trim('/') + "/" + (route.PathInfo ?? string.Empty).Trim('/');
                            // Without a PathInfo the route takes every path (Path null).
                            _routes.Add(new Route { HttpMethod = route.HttpMethod, Path = string.IsNullOrEmpty(route.PathInfo) ? null : path.Replace("//", "/").TrimEnd('/'), Method = method });
                            Logger?.Trace($"Route {route.HttpMethod} {path} -> {type.FullName}.{method.Name}");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the routes of the request's method and path in turn until one has responded;
        /// without one: 404, on an error: 500.
        /// </summary>
        internal void Handle(HttpListenerContext listenerContext)
        {
            HttpContext context = null;
            try
            {
                // A request the listener already answered itself (e.g. 411) has a closed response.
                context = new HttpContext(listenerContext);
                var path = listenerContext.Request.Url.AbsolutePath.TrimEnd('/');
                // Routes here match only a whole path, ignoring case. Grapevine itself also
                // accepts PathInfo patterns, such as bracketed parameters and regular expressions
                // starting with "^", which this stub compares as plain text and so never matches.
                foreach (var route in _routes.Where(r => (r.HttpMethod == Grapevine.Shared.HttpMethod.ALL || r.HttpMethod == context.Request.HttpMethod)
                    && (r.Path == null || string.Equals(r.Path, path, StringComparison.OrdinalIgnoreCase))))
                {
                    route.Method.Invoke(Activator.CreateInstance(route.Method.DeclaringType), new object[] { context });
                    if (context.WasRespondedTo)
                    {
                        return;
                    }
                }
                Logger?.Info($"Route not found: {listenerContext.Request.HttpMethod} {listenerContext.Request.RawUrl}");
                listenerContext.Response.StatusCode = 404;
                ((HttpResponse)context.Response).Send(Encoding.UTF8.GetBytes("Not Found"));
            }
            catch (Exception ex)
            {
                var error = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Logger?.Error($"{listenerContext.Request.HttpMethod} {listenerContext.Request.RawUrl}", error);
                if (context != null && !context.WasRespondedTo)
                {
                    try
                    {
                        listenerContext.Response.StatusCode = 500;
                        ((HttpResponse)context.Response).Send(Encoding.UTF8.GetBytes(error.Message));
                    }
                    catch (Exception)
                    {
                        // The client is gone.
                    }
                }
            }
        }
    }

    public class RestServer : IDisposable
    {
        private readonly ServerSettings _settings;
        private HttpListener _listener;

        public RestServer(ServerSettings settings)
        {
            _settings = settings;
            Router = new Router { Logger = settings.Logger };
        }

        public Router Router { get; }

        /// <summary>
        /// Listens on http://Host:Port/ and answers each request on a pool thread; returns at once.
        /// </summary>
        public void Start()
        {
            Router.Scan();
            _listener = new HttpListener();
            _listener.Prefixes.Add($"http://{_settings.Host}:{_settings.Port}/");
            _listener.Start();
            var listener = _listener;
            new Thread(() => Listen(listener)) { IsBackground = true, Name = "RestServer" }.Start();
            _settings.Logger?.Info($"Listening on http://{_settings.Host}:{_settings.Port}/");
        }

        private void Listen(HttpListener listener)
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    // Stopped.
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Router.Handle(context));
            }
        }

        public void Stop()
        {
            if (_listener != null && _listener.IsListening)
            {
                _listener.Stop();
            }
        }

        public void Dispose()
        {
            Stop();
            _listener?.Close();
            _listener = null;
        }
    }
}

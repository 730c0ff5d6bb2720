// Stands in for the Grapevine REST library: request, response and context of one HTTP call, over System.Net.HttpListener.
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using Grapevine.Shared;
using HttpStatusCode = Grapevine.Shared.HttpStatusCode;

namespace Grapevine.Interfaces.Server
{
    /// <summary>
    /// This interface carries only Request and Response, while Grapevine's IHttpContext also
    /// exposes WasRespondedTo, which this stub keeps internal on HttpContext.
    /// </summary>
    public interface IHttpContext
    {
        IHttpRequest Request { get; }
        IHttpResponse Response { get; }
    }

    public interface IHttpRequest
    {
        string Id { get; }
        ContentType ContentType { get; }
        HttpMethod HttpMethod { get; }
        Encoding ContentEncoding { get; }
        long ContentLength64 { get; }
        string RawUrl { get; }
        string UserAgent { get; }
        string UserHostAddress { get; }
        string UserHostname { get; }
        string Payload { get; }
        NameValueCollection Headers { get; }
        NameValueCollection QueryString { get; }
    }

    public interface IHttpResponse
    {
        HttpStatusCode StatusCode { get; set; }
        ContentType ContentType { get; set; }
        Encoding ContentEncoding { get; set; }
        long ContentLength64 { get; }
        string StatusDescription { get; }
        void SendResponse(string response);
        void SendResponse(string response, Encoding encoding);
        void SendResponse(HttpStatusCode statusCode);
    }

    internal class HttpContext : IHttpContext
    {
        internal HttpContext(HttpListenerContext context)
        {
            Request = new HttpRequest(context.Request);
            Response = new HttpResponse(context.Response);
        }

        public IHttpRequest Request { get; }
        public IHttpResponse Response { get; }
        internal bool WasRespondedTo => ((HttpResponse)Response).Sent;
    }

    internal class HttpRequest : IHttpRequest
    {
        private readonly HttpListenerRequest _request;
        private string _payload;

        internal HttpRequest(HttpListenerRequest request)
        {
            _request = request;
        }

        /// <summary>
        /// Unique per request.
        /// </summary>
        public string Id { get; } = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Any content type containing "json" maps to JSON and every other one to TEXT in this
        /// stub, while Grapevine's ContentType enum has members for many more MIME types.
        /// </summary>
        public ContentType ContentType =>
            (_request.ContentType ?? string.Empty).IndexOf("json", StringComparison.OrdinalIgnoreCase) >= 0 ? ContentType.JSON : ContentType.TEXT;

        /// <summary>
        /// A method without a member here gives 0.
        /// </summary>
        public HttpMethod HttpMethod =>
            Enum.TryParse(_request.HttpMethod, true, out HttpMethod method) ? method : default;

        public Encoding ContentEncoding => _request.ContentEncoding;
        public long ContentLength64 => _request.ContentLength64;
        public string RawUrl => _request.RawUrl;
        public string UserAgent => _request.UserAgent;
        public string UserHostAddress => _request.UserHostAddress;
        public string UserHostname => _request.UserHostName;
        public NameValueCollection Headers => _request.Headers;
        public NameValueCollection QueryString => _request.QueryString;

        /// <summary>
        /// The body, read once.
        /// </summary>
        public string Payload
        {
            get
            {
                if (_payload == null)
                {
                    using (var reader = new StreamReader(_request.InputStream, _request.ContentEncoding ?? Encoding.UTF8))
                    {
                        _payload = reader.ReadToEnd();
                    }
                }
                return _payload;
            }
        }
    }

    internal class HttpResponse : IHttpResponse
    {
        private readonly HttpListenerResponse _response;
        private ContentType _contentType;

        internal HttpResponse(HttpListenerResponse response)
        {
            _response = response;
            ContentType = ContentType.TEXT;
        }

        internal bool Sent { get; private set; }

        public HttpStatusCode StatusCode
        {
            get => (HttpStatusCode)_response.StatusCode;
            set => _response.StatusCode = (int)value;
        }

        public ContentType ContentType
        {
            get => _contentType;
            set
            {
                _contentType = value;
                _response.ContentType = value == ContentType.JSON ? "application/json" : "text/plain";
            }
        }

        public Encoding ContentEncoding
        {
            get => _response.ContentEncoding;
            set => _response.ContentEncoding = value;
        }

        public long ContentLength64 => _response.ContentLength64;
        public string StatusDescription => _response.StatusDescription;

        public void SendResponse(string response)
        {
            SendResponse(response, ContentEncoding ?? Encoding.UTF8);
        }

        public void SendResponse(string response, Encoding encoding)
        {
            encoding = encoding ?? Encoding.UTF8;
            ContentEncoding = encoding;
            _response.ContentType += "; charset=" + encoding.WebName;
            Send(encoding.GetBytes(response ?? string.Empty));
        }

        /// <summary>
        /// Answers with the status alone, without a body.
        /// </summary>
        public void SendResponse(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
            Send(new byte[0]);
        }

        internal void Send(byte[] body)
        {
            _response.ContentLength64 = body.Length;
            if (body.Length > 0)
            {
                _response.OutputStream.Write(body, 0, body.Length);
            }
            _response.OutputStream.Close();
            Sent = true;
        }
    }
}

// Stands in for the Grapevine REST library: the shared enums (HTTP method, status code, content type) and the logger contract.
using System;

namespace Grapevine.Shared
{
    /// <summary>
    /// Numbers are stored in the route settings (GET = 4 for export routes, POST = 10 for import routes).
    /// </summary>
    public enum HttpMethod
    {
        ALL = 0,
        GET = 4,
        POST = 10,
        PUT = 13
    }

    /// <summary>
    /// The HTTP status numbers.
    /// </summary>
    public enum HttpStatusCode
    {
        OK = 200,
        NoContent = 204,
        Unauthorized = 401,
        MethodNotAllowed = 405,
        TooManyRequests = 429,
        InternalServerError = 500
    }

    public enum ContentType
    {
        TEXT,
        JSON
    }
}

namespace Grapevine.Interfaces.Shared
{
    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warn,
        Error,
        Fatal
    }

    public class LogEvent
    {
        public DateTime DateTime { get; set; }
        public Exception Exception { get; set; }
        public string Message { get; set; }
        public LogLevel Level { get; set; }
    }

    public interface IGrapevineLogger
    {
        LogLevel Level { get; }
        void Log(LogEvent evt);
        void Trace(object obj);
        void Trace(string message);
        void Trace(string message, Exception ex);
        void Debug(object obj);
        void Debug(string message);
        void Debug(string message, Exception ex);
        void Info(object obj);
        void Info(string message);
        void Info(string message, Exception ex);
        void Warn(object obj);
        void Warn(string message);
        void Warn(string message, Exception ex);
        void Error(object obj);
        void Error(string message);
        void Error(string message, Exception ex);
        void Fatal(object obj);
        void Fatal(string message);
        void Fatal(string message, Exception ex);
    }
}

namespace desk.LicensingSystem
{
    /// <summary>
    /// Address of the licensing service (host and port of its REST API).
    /// </summary>
    public class HostedSettings
    {
        public HostedSettings(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }

        public int Port { get; }

        /// <summary>
        /// Base address of the REST API, e.g. "http://localhost:4025/api/".
        /// </summary>
        public string BaseUrl => "http://" + Host + ":" + Port + "/api/";
    }
}

/*
 * Runs a RestServiceHost as a Windows service and forwards start and stop to it.
 */
using System.ServiceProcess;

namespace Desk.SageConnect.RESTService
{
    /// <summary>
    /// Dienst-Hülle für RestServiceHost (Desk.SageConnect.RESTService.&lt;Key&gt;).
    /// </summary>
    class RestWindowsService : ServiceBase
    {
        readonly RestServiceHost _host;

        public RestWindowsService(RestServiceHost host, string serviceKey)
        {
            _host = host;
            // This is the same name the console mode uses as its window title, built from the key
            // in Configuration.json.
            this.ServiceName = "Desk.SageConnect.RESTService." + serviceKey;
        }

        protected override void OnStart(string[] args)
        {
            _host.Start();
        }

        protected override void OnStop()
        {
            _host.Stop();
        }
    }
}

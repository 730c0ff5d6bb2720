using Desk.SageConnect.Service.Services;
using System.ServiceProcess;

namespace Desk.SageConnect.Service
{
    /// <summary>
    /// Dienst-Hülle für WinService; der Name ist der, unter dem das Liveupdate die Instanz
    /// installiert (Desk.SageConnect.Service.&lt;Key&gt;).
    /// </summary>
    class WindowsService : ServiceBase
    {
        readonly WinService _service;

        public WindowsService(WinService service, string serviceKey)
        {
            _service = service;
            this.ServiceName = "Desk.SageConnect.Service." + serviceKey;
        }

        protected override void OnStart(string[] args)
        {
            _service.OnStart(args);
        }

        protected override void OnStop()
        {
            _service.OnStopSync();
        }
    }
}

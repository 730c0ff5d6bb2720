/*
 * Service host that forwards start and stop requests from the service control manager to one
 * Worker created with the service. The constructor already needs App.Context, because the Worker
 * constructor logs through it, so Main creates the context before ServiceBase.Run. Start arguments
 * are only logged.
 */
using System.Linq;
using System.ServiceProcess;

namespace Desk.AutomatischerRechnungslauf.Service
{
    class WindowsService : ServiceBase
    {
        readonly Worker _worker;
        private System.ComponentModel.IContainer components;

        public WindowsService()
        {
            InitializeComponent();
            _worker = new Worker();
        }

        protected override void OnStart(string[] args)
        {
            if (args != null && args.Any())
            {
                App.Context?.Log?.Debug("OnStart(" + string.Join(", ", args) + ")");
            }
            else
            {
                App.Context?.Log?.Debug("OnStart()");
            }
            _worker.Start();
        }

        protected override void OnStop()
        {
            App.Context?.Log?.Debug("OnStop()");
            _worker.Stop();
        }

        private void InitializeComponent()
        {
            this.ServiceName = "Desk.AutomatischerRechnungslauf.Service";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

/*
 * Sets up the service installers with the default name given to the constructor, running as
 * LocalSystem with delayed automatic start. Before installing and before uninstalling, a non-blank
 * /name= parameter replaces both the service name and the display name. This way a named instance
 * is removed under the same name it was installed with.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Desk.SageConnect.Service
{
    /// <summary>
    /// Installiert eine Dienst-Instanz. Der Name kommt aus dem Parameter /name= (das Liveupdate
    /// übergibt Desk.SageConnect.Service.&lt;Key&gt;), sonst die Default-Instanz.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;

        public ProjectInstaller()
            : this("Desk.SageConnect.Service.Default")
        {
        }

        /// <summary>
        /// Der REST-Dienst installiert sich ebenso, mit seiner eigenen Default-Instanz.
        /// </summary>
        protected ProjectInstaller(string defaultName)
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceInstaller = new ServiceInstaller();
            // With LocalSystem no credentials are needed, which is why user name and password are
            // cleared.
            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            this.serviceInstaller.DelayedAutoStart = true;
            this.serviceInstaller.Description = "Desk.SageConnect";
            this.serviceInstaller.DisplayName = defaultName;
            this.serviceInstaller.ServiceName = defaultName;
            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller, this.serviceInstaller });
        }

        protected override void OnBeforeInstall(IDictionary savedState)
        {
            SetServiceName();
            base.OnBeforeInstall(savedState);
        }

        protected override void OnBeforeUninstall(IDictionary savedState)
        {
            SetServiceName();
            base.OnBeforeUninstall(savedState);
        }

        private void SetServiceName()
        {
            // The value comes from the installer command line. If it is missing or blank, the name
            // set in the constructor stays in place.
            string name = Context.Parameters["name"];
            if (!string.IsNullOrWhiteSpace(name))
            {
                this.serviceInstaller.ServiceName = name;
                this.serviceInstaller.DisplayName = name;
            }
        }
    }
}

/*
 * Describes how the service is registered: a LocalSystem service named LicensingService that
 * starts automatically and depends on RpcSs. Optional servicename and displayname install
 * parameters replace those defaults before both install and uninstall, so an uninstall has to get
 * the same servicename that was used at install.
 */
namespace desk.LicensingSystem.Service
{
    using System.ComponentModel;
    using System.Configuration.Install;
    using System.ServiceProcess;

    /// <summary>
    /// RunInstaller(true) lets the installer tools find and run this class from the assembly.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private IContainer components;
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;

        public ProjectInstaller()
        {
            this.InitializeComponent();
        }

        private void ApplyContextParameters()
        {
            // Keys are looked up exactly as given; a key that is absent leaves the default set in
            // InitializeComponent.
            if (Context.Parameters.ContainsKey("servicename"))
            {
                serviceInstaller.ServiceName = Context.Parameters["servicename"];
            }

            if (Context.Parameters.ContainsKey("displayname"))
            {
                serviceInstaller.DisplayName = Context.Parameters["displayname"];
            }
        }

        protected override void OnBeforeInstall(System.Collections.IDictionary savedState)
        {
            ApplyContextParameters();
            base.OnBeforeInstall(savedState);
        }

        protected override void OnBeforeUninstall(System.Collections.IDictionary savedState)
        {
            ApplyContextParameters();
            base.OnBeforeUninstall(savedState);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceInstaller = new ServiceInstaller();
            // 
            // serviceProcessInstaller
            // 
            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;
            // 
            // serviceInstaller
            // 
            this.serviceInstaller.Description = "LicensingService";
            this.serviceInstaller.DisplayName = "LicensingService";
            this.serviceInstaller.ServiceName = "LicensingService";
            this.serviceInstaller.ServicesDependedOn = new string[] { "RpcSs" };
            this.serviceInstaller.StartType = ServiceStartMode.Automatic;
            // 
            // ProjectInstaller
            // 
            this.Installers.AddRange(new Installer[] {
            this.serviceProcessInstaller,
            this.serviceInstaller});
        }
    }
}

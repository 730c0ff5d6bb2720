using System.ComponentModel;

namespace Desk.SageConnect.RESTService
{
    /// <summary>
    /// Installiert eine REST-Dienst-Instanz. Der Name kommt aus dem Parameter /name= (das Liveupdate
    /// übergibt Desk.SageConnect.RESTService.&lt;Key&gt;), sonst die Default-Instanz.
    /// </summary>
    [RunInstaller(true)]
    public class ProjectInstaller : Desk.SageConnect.Service.ProjectInstaller
    {
        public ProjectInstaller()
            : base("Desk.SageConnect.RESTService.Default")
        {
        }
    }
}

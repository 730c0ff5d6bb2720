using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.Service.Services
{
    /// <summary>
    /// Aufgabe aus DDGSC_Tasks mit ausgelesenem Zeitplan (TaskData), wie der Dienst sie plant.
    /// </summary>
    public class DDGSC_TaskSettings : DDGSC_TaskBasic
    {
        public DDGSC_TaskSettings(DDGSC_TaskSQL task)
        {
            SetTask(task);
        }
    }
}

using System;

namespace Desk.SageConnect.Service.Models
{
    /// <summary>
    /// Meldung eines WorkService, dass ein Task ausgeführt wurde.
    /// </summary>
    public class TaskFinishedEvent : EventArgs
    {
        /// <summary>
        /// Id des ausgeführten Tasks
        /// </summary>
        public int TaskId { get; set; }
    }
}

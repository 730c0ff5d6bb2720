namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Aufgabe mit ausgelesenem Zeitplan; Basis der Einstellungs-Wrapper der Plugins.
    /// </summary>
    public class DDGSC_TaskBasic : DDGSC_TaskSQL
    {
        /// <summary>
        /// Zeitplan der Aufgabe
        /// </summary>
        public TaskSettings TaskData { get; set; }

        /// <summary>
        /// Zeitplan als JSON; wird aus TaskData gebildet, damit Änderungen am Zeitplan gespeichert werden.
        /// </summary>
        public override string Task
        {
            get { return TaskData?.ToString(); }
            set { TaskData = TaskSettings.FromString(value); }
        }

        /// <summary>
        /// Übernimmt die Daten einer gelesenen Aufgabe.
        /// </summary>
        public void SetTask(DDGSC_TaskSQL task)
        {
            Id = task.Id;
            PluginId = task.PluginId;
            Active = task.Active;
            Key = task.Key;
            Name = task.Name;
            Mandant = task.Mandant;
            Memo = task.Memo;
            Task = task.Task;
            Settings = task.Settings;
        }
    }
}

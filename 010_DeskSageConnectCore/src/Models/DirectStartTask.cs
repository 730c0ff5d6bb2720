namespace Desk.SageConnect.Core.Models
{
    /// <summary>
    /// Aufgabe in der Liste des Direktstarts
    /// </summary>
    public class DirectStartTask
    {
        /// <summary>
        /// Instanziert die Klasse aus einer gelesenen Aufgabe.
        /// </summary>
        public DirectStartTask(DDGSC_TaskSQL task)
        {
            Id = task.Id;
            Active = task.Active;
            Name = task.Name;
            Key = task.Key;
            Memo = task.Memo;
        }

        /// <summary>
        /// Zum Start ausgewählt?
        /// </summary>
        public bool Start { get; set; }
        /// <summary>
        /// Id der Aufgabe
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Aufgabe aktiv?
        /// </summary>
        public bool Active { get; set; }
        /// <summary>
        /// Bezeichnung
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Schlüssel (Dienst)
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// Notiz
        /// </summary>
        public string Memo { get; set; }
    }
}

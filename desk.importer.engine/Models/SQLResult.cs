namespace desk.importer.engine.Models
{
    /// <summary>
    /// Result ist Constanten.OKVALUE bei Erfolg, sonst der Fehlertext.
    /// </summary>
    public class SQLResult
    {
        public string Result { get; set; }
    }
}

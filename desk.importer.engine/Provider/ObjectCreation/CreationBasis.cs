using desk.importer.engine.Models;

namespace desk.importer.engine.Provider.ObjectCreation
{
    /// <summary>
    /// Ergebnis von SaveObject: Result.Result = Constanten.OKVALUE bei Erfolg, Info ist die
    /// Zusammenfassung des angelegten Objekts.
    /// </summary>
    public class CreationBasis
    {
        public CreationBasis(SQLResult result)
        {
            Result = result;
        }

        public CreationBasis(SQLResult result, string info) : this(result)
        {
            Info = info;
        }

        public SQLResult Result { get; }
        public string Info { get; }
    }
}

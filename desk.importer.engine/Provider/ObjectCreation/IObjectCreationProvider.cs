using desk.importer.engine.Models;
using System.Collections.Generic;

namespace desk.importer.engine.Provider.ObjectCreation
{
    /// <summary>
    /// Legt die Importdatensätze an: je Lauf ExecuteAction(OnBeforeImport), je Datensatz
    /// LoadTemplate und SaveObject.
    /// </summary>
    public interface IObjectCreationProvider
    {
        DataClass LoadTemplate(Dictionary<string, object> primary);
        void ExecuteAction(ActionType type, DataClass obj);
        CreationBasis SaveObject(DataClass import);
    }
}

namespace desk.importer.engine.Provider.ObjectCreation
{
    public enum ActionType
    {
        /// <summary>
        /// Vor dem ersten Datensatz eines Imports.
        /// </summary>
        OnBeforeImport
    }
}

namespace desk.importer.engine
{
    /// <summary>
    /// Datentyp eines Feldes, auf den die Importwerte umgewandelt werden.
    /// </summary>
    public enum DataType
    {
        String,
        Int32,
        Decimal
    }
}

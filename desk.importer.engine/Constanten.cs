namespace desk.importer.engine
{
    public static class Constanten
    {
        /// <summary>
        /// Lizenzschlüssel (Feature) der Import-PlugIns der zweiten Stufe.
        /// </summary>
        public const string LICENSEKEY2 = "desk.importer.2";

        /// <summary>
        /// SQLResult.Result eines erfolgreich angelegten Objekts; jeder andere Wert ist ein Fehlertext.
        /// </summary>
        public const string OKVALUE = "OK";
    }
}

namespace Desk.SageConnect.Core
{
    /// <summary>
    /// Globale Ceonstanten
    /// </summary>
    public class Constanten
    {
        /// <summary>
        /// SageID
        /// </summary>
        public const string SAGEID = "YOUR_SAGE_ID";

        /// <summary>
        /// DBVERSION
        /// </summary>
        public const int DBVERSION = 1000001;
    }
}

using Sagede.OfficeLine.Engine;

namespace Desk.Buchungsimport.ClearingBasic
{
    /// <summary>
    /// Bindet die Clearing-Funktionen an den angemeldeten Mandanten (bei jeder Anmeldung).
    /// </summary>
    public class BasicTools
    {
        public Mandant Mandant { get; }

        public BasicTools(Mandant mandant)
        {
            Mandant = mandant;
            ClearingBuchungsautomat.Init(mandant);
        }
    }
}

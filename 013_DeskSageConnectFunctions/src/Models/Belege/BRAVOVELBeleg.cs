/*
 * Bundles one document's header, customer, three addresses, line items and surcharges into one
 * object that callers fill and read.
 */
using System.Collections.Generic;

namespace Desk.SageConnect.Functions.Models.Belege
{
    public class BRAVOVELBeleg
    {
        public BRAVOVELBeleg()
        {
            Positionen = new List<BelegPosition>();
        }

        public Beleg Beleg { get; set; }

        public Kunde Kunde { get; set; }

        public Anschrift Anschrift { get; set; }

        public Anschrift LieferAnschrift { get; set; }

        public Anschrift RechnungsAnschrift { get; set; }

        public List<BelegPosition> Positionen { get; set; }

        /// <summary>
        /// The constructor initializes only Positionen, so this stays null until a caller assigns a
        /// list.
        /// </summary>
        public List<BelegZuschlag> Zuschlaege { get; set; }
    }
}

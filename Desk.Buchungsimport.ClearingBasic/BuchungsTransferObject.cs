/*
 * Carries one booking row as loaded by ClearingBuchungsautomat.LoadeBuchungenBySitzungsID, where
 * SQL aliases map table columns onto these property names.
 */
using System;

namespace Desk.Buchungsimport.ClearingBasic
{
    /// <summary>
    /// Eine Zeile aus BRAVOVELBuchungsautomat, wie sie das Buchungsgrid zeigt (Spalten unter den
    /// Namen des Grids).
    /// </summary>
    public class BuchungsTransferObject
    {
        public int ID { get; set; }
        public int? Sitzung { get; set; }
        public int? Periode { get; set; }
        public string KontoSoll { get; set; }
        public short? KontoSollTyp { get; set; }
        public string KontoHaben { get; set; }
        public short? KontoHabenTyp { get; set; }
        public DateTime? Belegdatum { get; set; }
        public string Belegnummer { get; set; }
        public string Buchungstext { get; set; }
        public string Buchungsmemo { get; set; }
        /// <summary>
        /// Betrag is the booking amount and BetragEW the amount in home currency, per the column
        /// aliases.
        /// </summary>
        public decimal? Betrag { get; set; }
        public decimal? BetragEW { get; set; }
        public int? Adresse { get; set; }
        /// <summary>
        /// Holds "Zahlungskondition / Inkassoart"; a missing part becomes empty, so if both are
        /// missing the value is " / ".
        /// </summary>
        public string OPZahlungskonditionInkassoart { get; set; }
        public decimal? OPBetrag { get; set; }
        /// <summary>
        /// BucheBuchungen overwrites this with the exception message when booking the row fails.
        /// </summary>
        public string error { get; set; }
    }
}

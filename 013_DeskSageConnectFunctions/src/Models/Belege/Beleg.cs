/*
 * Header data for one document: tenant, task, document type code, dates, currency, references,
 * payment and discount terms, cost allocation, totals, status, free texts and a list of user
 * fields. Nullable dates, amounts and the Brutto flag let a caller leave a value unset instead of
 * sending zero or false.
 */
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Functions.Models.Belege
{
    public class Beleg
    {
        public Beleg()
        {
            // Userfields starts as an empty list, so callers can add entries without a null check.
            Userfields = new List<Userfield>();
        }

        public int ID { get; set; }

        public short Mandant { get; set; }
        public int TaskId { get; set; }

        public string Kennzeichen { get; set; }

        public int Erfassungsart { get; set; }


        public DateTime? Belegdatum { get; set; }

        public DateTime? Liefertermin { get; set; }

        public string Memo { get; set; }
        public string WKz { get; set; }
        public string Referenzzeichen { get; set; }
        public string Referenznummer { get; set; }

        public string Zahlungskondition { get; set; }

        /// <summary>
        /// First of three discount levels, paired by number with Rabatttext, Rabatttext2 and
        /// Rabatttext3; null means no value was supplied.
        /// </summary>
        public decimal? Belegrabatt { get; set; }

        public decimal? Belegrabatt2 { get; set; }

        public decimal? Belegrabatt3 { get; set; }

        public string Rabatttext { get; set; }

        public string Rabatttext2 { get; set; }

        public string Rabatttext3 { get; set; }

        public string Kostenstelle { get; set; }

        public string Kostentraeger { get; set; }

        /// <summary>
        /// Null leaves open whether the amounts are gross or net; the three totals below are
        /// nullable for the same reason.
        /// </summary>
        public bool? Brutto { get; set; }

        public decimal? BruttoBetrag { get; set; }

        public decimal? NettoBetrag { get; set; }
        public decimal? SteuerBetrag { get; set; }

        public int Status { get; set; }

        public string StatusText { get; set; }

        public DateTime? AnlageDatum { get; set; }

        public DateTime? Faelligkeitsdatum { get; set; }

        public string BelegMatchcode { get; set; }


        public string VorgangsMatchcode { get; set; }

        public string Versand { get; set; }
        public string Lieferbedingung { get; set; }
        public string Sprache { get; set; }
        public string ExterneID { get; set; }
        public string Kopftext { get; set; }
        public string Fusstext { get; set; }

        public List<Userfield> Userfields { get; set; }
    }
}

/*
 * Wraps one imported Buchung row, passing 0 and the column dictionary to the KVPObject base, and
 * maps each property to the column of the same name through GetValue and SetValue. Seriennummern
 * is the only property that converts, between one comma-separated string in the row and a list.
 */
using desk.importer.engine;
using desk.importer.engine.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace desk.importer.plugins.Lagerbewegungen.Models
{
    internal class MovementContainer : KVPObject<int>
    {
        public MovementContainer(Dictionary<string, object> data) : base(0, data)
        {
        }

        public string Artikelnummer 
        {
            // The ! only silences the nullable warning; a missing value still comes back as null,
            // which SaveObject checks with IsNullOrWhiteSpace.
            get { return GetValue<string>("Artikelnummer")!; }
            set { SetValue("Artikelnummer", value); }
        }

        public int? AuspraegungID 
        {
            get { return GetValue<int?>("AuspraegungID"); }
            set { SetValue("AuspraegungID", value); }
        }

        public string Bewegungsart 
        {
            get { return GetValue<string>("Bewegungsart")!; }
            set { SetValue("Bewegungsart", value); }
        }

        public decimal? Menge 
        {
            get { return GetValue<decimal?>("Menge"); }
            set { SetValue("Menge", value); }
        }

        public decimal? Preis 
        {
            get { return GetValue<decimal?>("Preis"); }
            set { SetValue("Preis", value); }
        }

        public int? JobID 
        {
            get { return GetValue<int?>("JobID"); }
            set { SetValue("JobID", value); }
        }

        public int? PlatzID 
        {
            get { return GetValue<int?>("PlatzID"); }
            set { SetValue("PlatzID", value); }
        }

        public string Referenz 
        {
            get { return GetValue<string>("Referenz")!; }
            set { SetValue("Referenz", value); }
        }

        public string Memo 
        {
            get { return GetValue<string>("Memo")!; }
            set { SetValue("Memo", value); }
        }

        public string Charge 
        {
            get { return GetValue<string>("Charge")!; }
            set { SetValue("Charge", value); }
        }

        public List<string> Seriennummern 
        {
            get 
            {
                var protoResult = GetValue<string>("Seriennummern");
                // Each read splits the stored string again: "S1, S2,S3" gives [S1, S2, S3], a null
                // value gives an empty list, and an empty string gives one empty entry.
                return protoResult?.Split(',').Select(x => x.Trim()).ToList() ?? new List<string>();
            }
            set 
            {
                // A null or empty list stores null rather than an empty string, so the getter
                // returns an empty list again; other lists are joined with ", ", which Trim
                // removes on the next read.
                if(value == null || value.Count() == 0)
                {
                    SetValue<string>("Seriennummern", null!);
                    return;
                }
                SetValue("Seriennummern", string.Join(", ", value));
            }
        }
    }
}

/*
 * Plain data models for a document line item and its attached name/value pairs. A position carries
 * quantity and unit, pricing, texts, cost and tax codes, ordering numbers and a delivery date;
 * nullable members can stay unset.
 */
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Functions.Models.Belege
{
    public class BelegPosition
    {
        public BelegPosition()
        {
            // Starts with an empty list so fields can be added to a new position without a null
            // check.
            this.Userfields = new List<Userfield>();
        }

        public int ID { get; set; }
        public int OrderID { get; set; }
        public short Mandant { get; set; }
        public string Artikelnummer { get; set; }
        public decimal Menge { get; set; }
        public string Mengeneinheit { get; set; }
        public decimal Einzelpreis { get; set; } // Unit Price
        public bool? EinzelpreisAutomatisch { get; set; } // Recalculate Unit Price
        public decimal Rabatt { get; set; }
        public bool? RabattAutomatisch { get; set; } // Recalculate Discount
        /// <summary>
        /// Nullable, unlike Einzelpreis and Rabatt, which read 0 when unset.
        /// </summary>
        public decimal? Gesamtpreis { get; set; } // Total
        public string Bezeichnung1 { get; set; } // ShortText
        public string Bezeichnung2 { get; set; } // DescriptionText
        public string Dimensionstext { get; set; } // Dimension
        public string Langtext { get; set; } // Description
        public string Kostenstelle { get; set; } // CostCenter
        public string Kostentraeger { get; set; } // Costbearer
        public short? Steuercode { get; set; } // TaxID
        public int? Position { get; set; }
        public int? Index { get; set; }
        public DateTime? Liefertermin { get; set; }
        public List<Userfield> Userfields { get; set; }
    }

    /// <summary>
    /// Both name and value are kept as strings.
    /// </summary>
    public class Userfield
    {
        public string Field { get; set; }
        public string Value { get; set; }
    }
}

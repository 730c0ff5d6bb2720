/*
 * Customer data attached to an order: tenant, external and account references, EU VAT ID and
 * country, and contact channels. The properties are plain and have no validation.
 */
namespace Desk.SageConnect.Functions.Models.Belege
{
    public class Kunde
    {
        public int ID { get; set; }          
        public int OrderID { get; set; }     
        public short Mandant { get; set; }  
        public string ExterneID { get; set; }
        public string SageKto { get; set; }  
        public string EUUstID { get; set; }  
        public string EULand { get; set; }  
        public string EMail { get; set; }
        public string Telefon { get; set; }
        public string Telefax { get; set; }
        public string Mobilfunk { get; set; }

    }
}

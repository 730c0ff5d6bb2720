/*
 * One surcharge on an order: an optional surcharge reference and an optional price.
 */
namespace Desk.SageConnect.Functions.Models.Belege
{
    public class BelegZuschlag
    {
        public int ID { get; set; }          
        public int OrderID { get; set; }

        public int? ZuschlagID { get; set; }

        public decimal? Price { get; set; }
    }
}

/*
 * Data holder for one postal and contact address. It carries an OrderID and Mandant alongside
 * name, street, postcode, city, country, phone and email. BRAVOVELBeleg holds three of these:
 * main, delivery and invoice address.
 */
namespace Desk.SageConnect.Functions.Models.Belege
{
    public class Anschrift
    {
        public int ID { get; set; }
        public int OrderID { get; set; }
        public short Mandant { get; set; }
        public string Anrede { get; set; }
        public string Name1 { get; set; }
        public string Name2 { get; set; }
        public string Zusatz { get; set; }
        public string Ansprechpartner { get; set; }
        public string Strasse { get; set; }
        public string PLZ { get; set; }
        public string Ort { get; set; }
        public string Land { get; set; }
        public string Telefon { get; set; }
        public string Mobilfunk { get; set; }
        public string EMail { get; set; }
    }
}

/*
 * Carries one product record as settable properties with no logic: Artikelnummer and
 * AuspraegungId, the Mandant it belongs to, its texts, EANNumber, manufacturer data and group. The
 * empty constructor leaves strings null and numbers zero.
 */
namespace Desk.SageConnect.Core.Models
{
    public class ProductData
    {
        public string Artikelnummer { get; set; }
        public int AuspraegungId { get; set; }
        public short Mandant { get; set; }
        public string Matchcode { get; set; }
        public string Bezeichnung1 { get; set; }
        public string Bezeichnung2 { get; set; }
        public string EANNumber { get; set; }
        public string HArtikelnummer { get; set; }
        public string Hersteller { get; set; }
        public string Artikelgruppe { get; set; }
        public string ArtikelgruppenBezeichnung { get; set; }


        public ProductData()
        {

        }
    }
}

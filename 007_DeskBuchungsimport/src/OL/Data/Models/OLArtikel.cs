/*
 * Derives from ArtikelItem without adding any members or behaviour.
 */
using Sagede.OfficeLine.Data.Entities.Main;

namespace Desk.Buchungsimport.OL.Data.Models
{
    public class OLArtikel : ArtikelItem
    {

    }

}

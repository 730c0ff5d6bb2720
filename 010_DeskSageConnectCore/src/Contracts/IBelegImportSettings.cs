/*
 * Import settings for mapping article numbers and Sage customer numbers through lookup tables;
 * each mapping has a switch, a table, a search field and a result field.
 */
namespace Desk.SageConnect.Core.Contracts
{
	public interface IBelegImportSettings
    {
        bool ArtikelnummerMatching { get; set; }
        string ArtikelnummerMatchingTabelle { get; set; }

        string ArtikelnummerMatchingFeldSuche { get; set; }
        string ArtikelnummerMatchingFeldErgebnis { get; set; }

        bool SageKundennummerMatching { get; set; }
        string SageKundennummerMatchingTabelle { get; set; }

        string SageKundennummerMatchingFeldSuche { get; set; }
        string SageKundennummerMatchingFeldErgebnis { get; set; }
    }
}

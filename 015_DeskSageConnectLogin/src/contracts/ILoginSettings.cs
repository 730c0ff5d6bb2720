/*
 * Contract that LoginProvider.Login consumes; Password is plain text here, and LoginSettings maps
 * it to encrypted storage.
 */
namespace Desk.SageConnect.Login.contracts {
    public interface ILoginSettings {
        string Database { get; set; }
        bool DomainLogin { get; set; }
        string Mandant { get; set; }
        short MandantId { get; set; }
        string Password { get; set; }
        bool ThirdParty { get; set; }
        string User { get; set; }
    }
}

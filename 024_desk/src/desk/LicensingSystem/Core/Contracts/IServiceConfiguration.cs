/*
 * Declares the service settings contract, plus two enums: LogLevel, which ILoggerConfiguration
 * uses, and PrimitivCommands.
 */
namespace desk.LicensingSystem.Core.Contracts
{
    public interface IServiceConfiguration
    {
        string Customer { get; set; }
        string CustomerId { get; set; }
        int LocalPort { get; set; }
        string LocalHost { get; set; }
        string System { get; set; }
        string SystemName { get; set; }
        string LicensingURL { get; set; }
        bool DisableOnlineService { get; set; }
        /// <summary>
        /// IsFilled is the only read-only member, so each implementer decides how it is computed.
        /// </summary>
        bool IsFilled { get; }
    }
    public enum LogLevel
    {
        /// <summary>
        /// The numeric values rise with severity, from None at 0 to Error at 4.
        /// </summary>
        None = 0,
        Debug = 1,
        Info = 2,
        Warn = 3,
        Error = 4
    }
    public enum PrimitivCommands
    {
        None = 0,
        Clear = 1
    }
}

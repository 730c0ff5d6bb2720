/*
 * Declares the settings contract for two log targets, a message queue and a file, each with its
 * own LogLevel.
 */
namespace desk.LicensingSystem.Core.Contracts
{
    public interface ILoggerConfiguration
    {
        string MessageQueue { get; set; }

        LogLevel MessageLogging { get; set; }

        string Filename { get; set; }

        LogLevel FileLogging { get; set; }
    }
}

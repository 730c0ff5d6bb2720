/*
 * Holds the log levels and targets for file logging and message-queue logging.
 */
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Models;

public class LoggerConfiguration : ILoggerConfiguration
{
	public LogLevel FileLogging { get; set; }

	public string? Filename { get; set; }

	public LogLevel MessageLogging { get; set; }

	public string? MessageQueue { get; set; }

	/// <summary>
	/// Each access builds a new instance, so changing it never alters later defaults.
	/// </summary>
	public static LoggerConfiguration Default => new LoggerConfiguration
	{
		FileLogging = LogLevel.Info,
		MessageLogging = LogLevel.Debug,
		Filename = ApplicationData.AppName,
		MessageQueue = ApplicationData.AppName
	};
}

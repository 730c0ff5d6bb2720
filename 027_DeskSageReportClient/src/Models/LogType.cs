namespace Desk.SageReportClient.Models
{
    /// <summary>
    /// Represents the enumarable for the logger type besides the file to write the log into
    /// </summary>
    public enum LogType
    {
		/// <summary>
		/// The debug
		/// </summary>
		DEBUG,
        /// <summary>
        /// The information
        /// </summary>
        INFO,
        /// <summary>
        /// The warn
        /// </summary>
        WARN,
        /// <summary>
        /// The error
        /// </summary>
        ERROR,

        // The names the callers in Desk.SageConnect.Functions use.
        Debug = DEBUG,
        Info = INFO,
        Warning = WARN,
        Error = ERROR
    }
}

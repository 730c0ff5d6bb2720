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
		Debug,
        /// <summary>
        /// The information
        /// </summary>
        Info,
        /// <summary>
        /// The warn
        /// </summary>
        Warning,
        /// <summary>
        /// The error
        /// </summary>
        Error
    }
}

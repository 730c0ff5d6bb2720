namespace Desk.Essentials.Contracts
{
    /// <summary>
    /// Levels of the <see cref="Logging.SimpleLogger"/>, lowest first.
    /// </summary>
    public enum SimpleLogLevel
    {
        Debug = 0,
        Info = 1,
        Warn = 2,
        Error = 3
    }
}

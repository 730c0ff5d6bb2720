namespace Desk.SageConnect.Metadata.Core.Contracts
{
    /// <summary>
    /// Dateiformat einer Mapping-Definition; bestimmt den Parser für Import und Export.
    /// </summary>
    public enum FormatType
    {
        XML = 0,
        JSON = 1
    }
}

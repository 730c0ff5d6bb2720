namespace Desk.Essentials
{
    /// <summary>
    /// Text format for <see cref="SerializeExtensions.Deserialize{T}(string, SerializationFormat)"/>.
    /// </summary>
    public enum SerializationFormat
    {
        Json = 0
    }
}

// Stands in for the ERP SDK: shared types (login tokens, server configuration).
namespace Sagede.OfficeLine.Shared
{
    /// <summary>
    /// The kind of application a session is opened for.
    /// </summary>
    public enum ApplicationToken
    {
        Abf,
        Rewe,
        AddOn
    }
}

namespace Sagede.OfficeLine.Shared.ServerConfiguration
{
    public class ServerEndpoint
    {
        public string Address { get; set; }
    }

    /// <summary>
    /// The stand-in has no server configuration: the endpoint carries no address.
    /// </summary>
    public static class ServerConfigurationProxy
    {
        public static ServerEndpoint GetSDataHttpsEndpoint()
        {
            return new ServerEndpoint();
        }
    }
}

namespace Sagede.Shared.ServiceModel
{
    // Imported by the code without using a type of it.
    internal static class NamespacePlaceholder
    {
    }
}

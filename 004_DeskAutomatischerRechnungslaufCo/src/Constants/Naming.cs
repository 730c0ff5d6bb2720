/*
 * Holds the connector class name and an assembly name prefix as compile-time string constants.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Sage.Constants;

public class Naming
{
    public const string SAGECONNECTOR_CLASS_NAME = "SageConnector";
    public const string SAGECONNECTOR_ASSEMBLY_PREFIX = "Desk.AutomatischerRechnungslauf.SageConnector";
}

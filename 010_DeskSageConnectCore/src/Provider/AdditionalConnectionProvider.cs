/*
 * Binds the AdditionalData storage base to AdditionalConnection entries under the key
 * "Connections". Both constructors pass the framework, and optionally a log provider, straight to
 * the base.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Models;

namespace Desk.SageConnect.Core.Provider
{
    /// <summary>
    /// Speichert die Verbindungsdaten als AdditionalData
    /// </summary>
    public sealed class AdditionalConnectionProvider : AdditionalDataProvider<AdditionalConnection>
    {
        public override string Key => "Connections";

        public AdditionalConnectionProvider(IFramework framework) : base(framework)
        {
        }

        public AdditionalConnectionProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
        }
    }
}

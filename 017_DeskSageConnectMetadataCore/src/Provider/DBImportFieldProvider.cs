using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Metadata.Core.Provider
{
    /// <summary>
    /// Kept so callers under the old name compile; everything is inherited from the new type.
    /// </summary>
    [Obsolete("Umgezogen nach Desk.SageConnect.Core.Provider.DBImportFieldProvider")]
    public class DBImportFieldProvider : Desk.SageConnect.Core.Provider.DBImportFieldProvider
    {
        public DBImportFieldProvider(IFramework framework, ILogProvider log)
            : base(framework, log)
        {
        }
    }
}

/*
 * Background task plugin; Execute runs one task id and returns whether it succeeded.
 */
using System;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectServicePlugin
    {
        Guid Id { get; }
        string Name { get; }

        bool Execute(int taskId, IFramework _framework, ILogProvider _log);
    }
}

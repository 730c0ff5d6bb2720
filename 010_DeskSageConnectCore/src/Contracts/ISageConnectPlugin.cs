/*
 * Plugin contract: identity, an assignable log, its menu items and a factory for its control.
 */
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectPlugin
    {
        Guid Id { get; }
        string Name { get; }
        ILogProvider Log { get; set; }
        

        IEnumerable<ISageConnectMenuItem> MenuItems { get; }
        ISageConnectPluginControl CreateControl();
    }
}

/*
 * Control a plugin creates: Init with framework and log, load per menu item, save, and a
 * cancellable close.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectPluginControl
    {
        void Init(IFramework framework, ILogProvider log);

        void LoadData(ISageConnectMenuItem menuItem);

        void BeforeClose(CancelEventArgs e);

        void SaveData();
    }
}

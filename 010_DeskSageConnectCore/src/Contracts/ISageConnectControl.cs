/*
 * Settings control contract: Init supplies framework and log, data loads and saves by id and name,
 * and closing can be cancelled.
 */
using System.ComponentModel;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectControl
    {
	    void Init(IFramework framework, ILogProvider log);

	    void LoadData(int id, string name);

	    void SaveData(int id, string name);

	    void BeforeClose(CancelEventArgs e);
    }
}

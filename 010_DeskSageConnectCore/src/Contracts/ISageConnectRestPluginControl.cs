/*
 * Route settings control that exchanges its configuration as a string per route id.
 */
namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRestPluginControl
    {
        void Init(IFramework framework, ILogProvider log);

        void SetData(int routeId, string data);

        string GetData();

        void AfterSave(int routeId);
	}
	
	
}

/*
 * Authentication settings control for a route: Init with framework and log, then fill from, save
 * into and run after saving a RouteBase2.
 */
using Desk.SageConnect.Core.Rest;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectRESTAuthenticationControl
    {
        void Init(IFramework framework, ILogProvider log);

        void SetData(RouteBase2 route);

        void SaveData(RouteBase2 route);

        void AfterSave(RouteBase2 route);
    }
}

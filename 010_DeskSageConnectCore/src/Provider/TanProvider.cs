/*
 * Fetches numbers (TANs) for a key from the framework's Mandant. GetTan(key) requests an increment
 * of 1, while the other overload passes the caller's increment straight through.
 */
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Logging;

namespace Desk.SageConnect.Core.Provider
{
    public class TanProvider : FrameworkProvider
    {
        public TanProvider(IFramework framework) : base(framework)
        {
        }

        public TanProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
        }

        public int GetTan(string key)
        {
            return GetTan(key, 1);
        }

        public int GetTan(string key, short increment)
        {
            return Framework.Mandant.GetTan(key, increment);
        }
    }
}

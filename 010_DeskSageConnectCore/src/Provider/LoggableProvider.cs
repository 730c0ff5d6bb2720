/*
 * Common base that stores the given logger and exposes it to subclasses as Log.
 */
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public abstract class LoggableProvider
    {

        protected LoggableProvider(ILogProvider log)
        {
            Log = log;
        }


        protected ILogProvider Log { get; private set; }
    }
}

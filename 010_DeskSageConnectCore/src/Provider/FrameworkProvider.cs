/*
 * Base for providers that work for the framework's current client. It adds the IFramework handle
 * to the inherited logger and builds stored-procedure parameter sets keyed to that client.
 */
using Desk.SageConnect.Core.Contracts;
using System.Collections.Generic;

namespace Desk.SageConnect.Core.Provider
{
    public abstract class FrameworkProvider : LoggableProvider
    {
        #region Construction
        protected FrameworkProvider(IFramework framework) : base(Logging.LogProvider.DefaultLogger)
        {
            Framework = framework;
        }

        protected FrameworkProvider(IFramework framework, ILogProvider log) : base(log)
        {
            Framework = framework;
        }
        #endregion Construction

        #region Properties
        protected IFramework Framework { get; private set; }

        /// <summary>
        /// Mandanten Identifikation (Sagecom-Id)
        /// </summary>
        protected short ClientId => Framework.Mandant?.Id ?? 0;
        #endregion Properties


        #region StoredProcedure-Params
        /// <summary>
        /// Enthält immer @Mandant
        /// </summary>
        protected Dictionary<string, object> GetBaseParams()
        {
            // A new dictionary per call lets callers add their own parameters without touching
            // other sets; @Mandant is the client id read at call time, or 0 when there is no
            // client.
            return new Dictionary<string, object>
            {
                { "@Mandant", ClientId }
            };
        } 
        #endregion StoredProcedure-Params
    }
}

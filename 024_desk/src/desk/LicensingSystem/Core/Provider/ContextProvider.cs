/*
 * Base for providers that keep the ApplicationContext given at construction and pass its logger to
 * subclasses through the Log property.
 */
using desk.LicensingSystem.Core.Contracts;

namespace desk.LicensingSystem.Core.Provider
{
    public class ContextProvider
    {
        protected ILogger Log 
        { 
            get
            {
                return this.Context.Log;
            }
        }

        protected ApplicationContext Context
        {
            get; private set;
        }

        public ContextProvider(ApplicationContext context)
        {
            this.Context = context;
        }
    }
}

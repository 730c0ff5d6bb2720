using desk.importer.engine.Contracts;
using desk.importer.engine.Models;
using System.Collections.Generic;

namespace desk.importer.engine.Provider.ObjectCreation
{
    public abstract class ObjectCreationProvider : IObjectCreationProvider
    {
        protected Settings _settings;
        protected IFramework _framework;

        protected ObjectCreationProvider(Settings settings, IFramework framework)
        {
            _settings = settings;
            _framework = framework;
        }

        protected DataClass CreateBaseObject()
        {
            return new DataClass();
        }

        public virtual DataClass LoadTemplate(Dictionary<string, object> primary)
        {
            return CreateBaseObject();
        }

        public virtual void ExecuteAction(ActionType type, DataClass obj)
        {
        }

        public abstract CreationBasis SaveObject(DataClass import);
    }
}

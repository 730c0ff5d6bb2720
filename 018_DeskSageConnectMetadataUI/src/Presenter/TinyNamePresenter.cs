/*
 * Connects the tiny name editor view to its TinyNameModel. The three-argument constructor copies
 * the name, the three derived names, the provider and the region from a MetadataContainer into the
 * model. The two-argument constructor leaves the model as given. Load raises DataChanged so the
 * view shows the model's values.
 */
using DevExpress.XtraBars;
using Desk.SageConnect.Core.Models;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.Core.UI.Models;
using Desk.SageConnect.Metadata.UI.Models;

namespace Desk.SageConnect.Metadata.UI.Presenter;
internal class TinyNamePresenter
{
    Views.TinyNameEditor _view;
    TinyNameModel _model;

    public TinyNamePresenter(Views.TinyNameEditor view, TinyNameModel model, Core.Models.MetadataContainer container)
    {
        _view = view;
        _model = model;

        _model.Name = container.Name;
        _model.NameInABC = container.NameAlphabetical;
        _model.NameInProvider = container.NameInProvider;
        _model.NameInRegion = container.NameInRegion;
        _model.Provider = container.Provider;
        _model.Region = container.Region;
    }


    public TinyNamePresenter(Views.TinyNameEditor view, TinyNameModel model)
    {
        _view = view;
        _model = model;
    }

    public void Load()
    {
        _model.RaiseDataChanged();

    }


    public void NameChanged()
    {
    }

    public void RegionChanged()
    {
    }


    public void ProviderChanged()
    {
    }

}

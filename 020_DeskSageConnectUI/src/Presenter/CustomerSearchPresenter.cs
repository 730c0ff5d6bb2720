/*
 * Runs a customer search for the view and stores the hits in the model, which the view reads again
 * when DataChanged fires. Search shows the wait overlay and passes the search text, together with
 * the filter fixed at construction, to CustomerSearchProvider. Errors are logged and shown.
 */
using System;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Core.Provider;
using Desk.SageConnect.Core.UI;
using Desk.SageConnect.UI.Models;
using Desk.SageConnect.UI.Search;

namespace Desk.SageConnect.UI.Presenter
{
    /// <summary>
    /// Presenter of the customer search: searches the debtors of the Mandant and hands the hits to
    /// the model.
    /// </summary>
    public class CustomerSearchPresenter : BasePresenter
    {
        #region MEMBERS

        private CustomerSearch _view;
        private CustomerSearchModel _model;
        private string _filter;

        #endregion

        #region CTOR

        /// <summary>
        /// With this constructor the filter stays null and is passed to SearchCustomer as null.
        /// </summary>
        public CustomerSearchPresenter(CustomerSearch view, IFramework framework, ILogProvider log, CustomerSearchModel model)
            : this(view, null, framework, log, model)
        {
        }

        public CustomerSearchPresenter(CustomerSearch view, string filter, IFramework framework, ILogProvider log, CustomerSearchModel model)
            : base(framework, log)
        {
            _view = view;
            _filter = filter;
            _model = model;
        }

        #endregion

        #region METHODS

        public void Search(string searchfor)
        {
            ShowWaiter(_view);
            try
            {
                _log.Debug($"CustomerSearchPresenter: Search({searchfor})");
                _model.Data = CustomerSearchProvider.Create(_framework, _log).SearchCustomer(searchfor, _filter);
            }
            catch (Exception e)
            {
                _log.Error(e);
                MessageboxProvider.ShowError(e);
            }
            finally
            {
                // DataChanged is raised even after an error, when Data still holds the previous
                // hits, and the waiter is hidden in every case.
                _model.RaiseDataChanged();
                HideWaiter();
            }
        }

        #endregion
    }
}

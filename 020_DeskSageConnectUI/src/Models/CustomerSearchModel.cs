namespace Desk.SageConnect.UI.Models
{
    /// <summary>
    /// Representation model of the customer search: the hits of the last search.
    /// </summary>
    public class CustomerSearchModel : BaseViewModel
    {
        #region PROPERTIES

        public object Data { get; set; }

        #endregion
    }
}

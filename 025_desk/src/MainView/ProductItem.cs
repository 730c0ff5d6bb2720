using desk.LicensingSystem.Core.Models;
using LicenseViewModels;
using System.ComponentModel;

namespace MainView
{
    /// <summary>
    /// Grid row of the main window: the licence row model with its product data as Data.
    /// </summary>
    internal class ProductItem : LicenseViewModel
    {
        public ProductItem(ProductData productData)
            : base(productData)
        {
        }

        [Bindable(false)]
        [Browsable(false)]
        public ProductData Data => ProductData;
    }
}

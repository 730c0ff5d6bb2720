/*
 * Keeps a process-wide cache of registry products whose name and license ActiveFor are both
 * non-blank, and answers lookups by product name and station. Before each lookup the cache is
 * reloaded under a lock if it is empty, has never been loaded, or is not newer than the registry's
 * last update.
 */
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using LicensingHost;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProductCaching
{
    internal class ProductCache
    {
        private static DateTime? _lastUpdate = null;
        private static List<ProductData> _productdataList;
        private static object _sync = new object();
        internal static void Reload()
        {
            lock (_sync)
            {
                var provider = new LizenzRegistryProvider(ServiceProgram.Context);
                _productdataList = provider.GetAllProducts().Where(c => c.License != null && !String.IsNullOrWhiteSpace(c.License.ActiveFor) && !String.IsNullOrWhiteSpace(c.Name)).ToList();
                // Truncated to the whole minute. For example, a reload at 10:15:42 stores
                // 10:15:00, so a registry LastUpdate of 10:15:30 still triggers a reload.
                _lastUpdate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, DateTime.Now.Minute, 0);
            }
        }
        private static void DoCacheAutoRefresh()
        {

            if (_productdataList == null || _productdataList.Count == 0)
            {
                Reload();
                return;
            }
            if (_lastUpdate == null)
            {
                Reload();
                return;
            }
            var update2 = (new LizenzRegistryProvider(ServiceProgram.Context)).LastUpdate;
            // A registry with no recorded update time causes a reload on every lookup.
            if (update2 == null)
            {
                Reload();
                return;
            }
            if (update2 >= _lastUpdate)
            {
                Reload();
                return;
            }
        }
        internal static ProductData FindProduct(string productName, string stationName)
        {
            DoCacheAutoRefresh();
            var products = _productdataList.Where(c => c.Name.ToLower() == productName.ToLower());//product
            // A product bound to the given station wins over a wildcard one. Failing both, an
            // invalid license carrying the requested name is returned instead of null.
            if (!String.IsNullOrWhiteSpace(stationName)) // special station restriction
            {
                if (products.Any(p => p.License.ActiveFor == stationName)) // exists product restricted to the station
                {
                    return products.First(p => p.License.ActiveFor == stationName);
                }
            }
            if (products.Any(a => a.License.ActiveFor == "*"))
            {
                return products.First(a => a.License.ActiveFor == "*");
            }
            return new ProductData { Name = productName, License = new LicenseData { Valid = false } };
        }
    }
}

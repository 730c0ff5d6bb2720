/*
 * Passes reads and writes through to the registry value provider. Each call builds a new
 * LizenzValueRegistryProvider from the shared service context and returns the provider's string
 * result unchanged.
 */
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Core.Contracts;
using LicensingHost;

namespace RegistryAccess
{
    internal class RegistryValueHelper
    {
        internal string GetValue2(string sectionNameParent, string sectionName, string key)
        {
            var provider = new LizenzValueRegistryProvider(ServiceProgram.Context);
            return provider.GetValue(sectionNameParent, sectionName, key);
        }

        internal string WriteValue(string sectionNameParent, string sectionName, string key, string value)
        {
            var provider = new LizenzValueRegistryProvider(ServiceProgram.Context);
            return provider.SetValue(sectionNameParent, sectionName, key, value);
        }
    }
}

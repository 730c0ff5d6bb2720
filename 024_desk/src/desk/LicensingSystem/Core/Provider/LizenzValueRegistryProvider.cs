/*
 * Reads and writes per-license string values in the registry under a path built from a fixed
 * prefix, the lowercased product and the license, with value names passed through EncryptString.
 */
using Desk.Essentials;
using desk.LicensingSystem.Core.Models;
using System;

namespace desk.LicensingSystem.Core.Provider
{
    public class LizenzValueRegistryProvider : RegistryProvider
    {
        public LizenzValueRegistryProvider(ApplicationContext context)
            : base(context)
        {

        }
        public string GetValue(string product, string license, string key)
        {
            // GetValue and SetValue build this path the same way, which lets a value written by
            // one be found by the other.
            var path = "REGISTRY_PREFIX\\" + product.ToLower() + "\\" + license;
            return ReadValue<string>(path, key.EncryptString());
        }

        public string SetValue(string product, string license, string key, string value)
        {
            var path = "REGISTRY_PREFIX\\" + product.ToLower() + "\\" + license;
            WriteValue(path, key.EncryptString(), value);
            // Returns the input value, not a read-back.
            return value;
        }
    }
}

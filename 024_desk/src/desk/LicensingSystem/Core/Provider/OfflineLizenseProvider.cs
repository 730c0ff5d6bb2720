/*
 * Serves as the public entry point for offline licenses and passes each request to a new
 * OfflineLicenseProcessor built on the stored context. That covers reading and checking a file,
 * converting a checked license to LizenzData, and producing its summary text. No state besides the
 * context is kept between calls.
 */
using desk.LicensingSystem.Core.Models;
using desk.LicensingSystem.Core.Properties;
using Desk.Essentials;
using OfflineLicenseParsing;
using System;
using System.Collections.Generic;
using System.Text;

namespace desk.LicensingSystem.Core.Provider
{
    #region Provider

    public class OfflineLizenseProvider
    {
        private readonly ApplicationContext Context;

        public OfflineLizenseProvider(ApplicationContext context)
        {
            Context = context;
        }

        public OfflineLicense ReadOfflineLicenseFromFile(string filename, List<string> errors)
        {
            var provider = new OfflineLicenseProcessor(Context);
            return provider.ReadLicenseFile(filename, errors);
        }

        /// <summary>
        /// Conversion and text generation parse the expiry without checks, so pass a non-null
        /// license returned by ReadOfflineLicenseFromFile.
        /// </summary>
        public LizenzData Convert(OfflineLicense offline)
        {
            var provider = new OfflineLicenseProcessor(Context);
            return provider.ConvertOfflineToLizenzData(offline);
        }

        public StringBuilder GenerateLicenseText(OfflineLicense offline)
        {
            var provider = new OfflineLicenseProcessor(Context);
            var sb = provider.BuildLicenseText(offline);

            return sb;
        }
    }
    #endregion
}

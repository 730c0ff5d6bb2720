/*
 * Builds one app-server API client per instance in the constructor and exposes three search
 * methods that each pass the search text straight to that client's matching autocomplete call and
 * return its list of string pairs unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Desk.SageConnect.Core.Contracts;

namespace Desk.SageConnect.Core.Provider
{
    public class SageStammdatenProvider : FrameworkProvider
    {
        private readonly Desk.Sage.AppServer.Communication.API API;

        public static SageStammdatenProvider Create(IFramework framework, ILogProvider log)
        {
            SageStammdatenProvider provider = new SageStammdatenProvider(framework, log);
            return provider;
        }

        public SageStammdatenProvider(IFramework framework, ILogProvider log) : base(framework, log)
        {
            // Only the part of the mandant's DatasetName before the first ';' is passed on, so
            // "A;B" gives "A" and a name without ';' is used whole.
            API = new Desk.Sage.AppServer.Communication.API(framework.Mandant.DatasetName.Split(';').First(), this.ClientId);
        }
        public List<(string, string)> Artikelsuche(string searchString)
        {
            return API.AutoCompleteArtikel(searchString);
        }

        public List<(string, string)> Kundensuche(string searchString)
        {
            return API.AutoCompleteKunden(searchString);
        }

        public List<(string, string)> Lieferantensuche(string searchString)
        {
            return API.AutoCompleteLieferanten(searchString);
        }
    }
}

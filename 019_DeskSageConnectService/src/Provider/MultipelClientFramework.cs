/*
 * Logs in one new Framework per connection setting through LoginProvider and collects the results
 * in Frameworks, which Dispose later releases and empties.
 */
using System.Collections.Generic;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Login;
using Desk.SageConnect.Login.contracts;
using System;
using System.Linq;

namespace Desk.SageConnect.Service.Provider
{
    internal class MultipelClientFramework
    {
        private ILogProvider _log;
        public List<IFramework> Frameworks { get; set; } = new List<IFramework>();
        public MultipelClientFramework(ILogProvider log)
        {
            _log = log;
        }
        /// <summary>
        /// Each framework is appended to the existing list, and the else branch disposes every
        /// framework gathered so far, clears the list and returns false. The method returns true
        /// only when the list count equals the number of settings, so a list that already holds
        /// frameworks from an earlier call makes it return false.
        /// </summary>
        public bool LoginConnections(IEnumerable<ILoginSettings> connections)
        {
            foreach (var connection in connections)
            {
                var fw = new Framework();
                LoginProvider.Login(fw, connection,_log);
                if (fw != null)
                    Frameworks.Add(fw);
                else
                {
                    foreach (var element in Frameworks)
                        element.Dispose();
                    Frameworks.Clear();
                    return false;
                }
            }
            return Frameworks.Count == connections.Count();
        }

        /// <summary>
        /// Once the list has been emptied, calling this again does nothing.
        /// </summary>
        public void Dispose()
        {
            if (Frameworks != null && Frameworks.Any())
            {
                foreach (var element in Frameworks)
                    element.Dispose();
                Frameworks.Clear();
            }
        }
    }
}

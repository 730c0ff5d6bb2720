/*
 * Turns login settings into a logged-in Framework: it picks credentials, chooses an application
 * token, opens the Session and the Mandant, and then compares the licence serial number with the
 * configured customer number. A ThirdParty login uses AddOn and gets no retry. Any other login
 * tries Abf and, on any exception, retries once with Rewe, rethrowing if that fails too.
 * SessionData is written right after each successful CreateSession.
 */
using System;

using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Login.contracts;

using Sagede.OfficeLine.Engine;
using Sagede.OfficeLine.Shared;
using Sagede.Core.Tools;

namespace Desk.SageConnect.Login {
    public class LoginProvider {
        public static IFramework Login(ILogProvider log) {
            return Login(LoginSettings.Load(), log);
        }
        /// <summary>
        /// Constructs a Framework, which reads the customer number, and then logs it in.
        /// </summary>
        internal static IFramework Login(ILoginSettings settings, ILogProvider log) {
            var result = new Framework();
            Login(result, settings, log);
            return result;
        }

        /// <summary>
        /// Fills the given framework in place; on a serial mismatch it throws after Session and
        /// Mandant are already assigned.
        /// </summary>
        public static void Login(Framework framework, ILoginSettings settings, ILogProvider log) {
            NamePasswordCredential? cred = null;
            // Domain login, or an empty User, falls back to the parameterless credential;
            // otherwise the log shows the user name with the password masked.
            if (settings.DomainLogin) {
                log.Debug($"Creating domain credentials");
                cred = new NamePasswordCredential();
            } else {
                log.Debug($"Creating named credentials ({settings.User}:*****)");
                if (!String.IsNullOrEmpty(settings.User)) {
                    cred = new NamePasswordCredential(settings.User, settings.Password);
                } else {
                    cred = new NamePasswordCredential();
                }
            }
            var token = settings.ThirdParty ? ApplicationToken.AddOn : ApplicationToken.Abf;

            log.Debug($"Creating session: {settings.Database} - {token}");
            // The AddOn path has no fallback, so a failure in CreateSession or CreateMandant
            // propagates to the caller.
            if (token == ApplicationToken.AddOn) {
                framework.Session = ApplicationEngine.CreateSession(settings.Database, token, null, cred);
                framework.SessionData = (settings.Database, token, cred);
                log.Debug("Creating client: " + settings.MandantId);
                framework.Mandant = framework.Session.CreateMandant(settings.MandantId);
            } else {
                try {
                    framework.Session = ApplicationEngine.CreateSession(settings.Database, token, null, cred);
                    framework.SessionData = (settings.Database, token, cred);
                    log.Debug("Creating client: " + settings.MandantId);
                    framework.Mandant = framework.Session.CreateMandant(settings.MandantId);
                } catch (System.Exception av) {
                    log.Warning("Login mit token=Abf nicht möglich:");
                    log.Warning(av);
                    log.Warning("Versuche Login mit token=Rewe");
                    try {
                        framework.Session = ApplicationEngine.CreateSession(settings.Database, ApplicationToken.Rewe, null, cred);
                        framework.SessionData = (settings.Database, ApplicationToken.Rewe, cred);
                        log.Debug("Creating client: " + settings.MandantId);
                        framework.Mandant = framework.Session.CreateMandant(settings.MandantId);
                    } catch(Exception av1) {
                        log.Error("Login mit token=Rewe nicht möglich:");
                        // Only the Rewe exception reaches the caller; the Abf exception is just
                        // logged.
                        throw av1;
                    }
                }

            }
            // Exact string comparison: a serial of 12345 passes only if SageCustomerId is exactly
            // "12345", with no trimming. The error message shows settings.Mandant, not MandantId.
            if (framework.Mandant.License.SerialNumber.ToString() != framework.SageCustomerId) {
                throw new Exception($"Die Seriennummer des Mandanten {settings.Mandant} ({framework.Mandant.License.SerialNumber}) passt nicht zu Ihrer hinterlegten Seriennummer ({framework.SageCustomerId})");
            }
        }
    }

}

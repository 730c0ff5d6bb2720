/*
 * Holds one logged-in engine Session, the Mandant opened on it, and the customer number that the
 * constructor reads from the live-update config. CreateConnection clones the Mandant's main device
 * connection and tracks every clone, so Mandant must be assigned first, by LoginProvider or Clone.
 * SessionData keeps the database, token and credentials of the successful login so Clone can open
 * an equivalent independent session. Dispose tears down in the order Mandant, Session, then the
 * tracked connections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

using Desk.Essentials;
using Desk.SageConnect.Core;
using Desk.SageConnect.Core.Contracts;
using Desk.SageConnect.Login.Models;

using Sagede.OfficeLine.Engine;

namespace Desk.SageConnect.Login {
    public class Framework : IFramework, IDisposable {
        /// <summary>
        /// The setter is internal so that only this assembly (LoginProvider and Clone) attaches a
        /// session.
        /// </summary>
        internal Session? Session { get; set; }
        public String SageCustomerId { get; set; }
        public Mandant? Mandant { get; internal set; }
        /// <summary>
        /// Yields -1 while no Mandant is attached.
        /// </summary>
        public Int16 MandantId => Mandant?.Id ?? (-1);
        /// <summary>
        /// Created on the first CreateConnection call and holds every connection handed out,
        /// including the UI one, so that Dispose can destroy them all.
        /// </summary>
        private List<IDbConnection>? _additionalConnections = null;
        private IDbConnection? _mainUIConnection = null;
        /// <summary>
        /// Created once on first access and then reused; it also sits in the tracked list, so it is
        /// destroyed with the others.
        /// </summary>
        public IDbConnection? UIConnection {
            get {
                if (_mainUIConnection == null) {
                    _mainUIConnection = CreateConnection();
                }
                return _mainUIConnection;
            }
        }

        public IDbConnection? CreateConnection() {
            if (_additionalConnections == null) { _additionalConnections = new List<IDbConnection>(); }
            // Each call returns a new cloned connection; a null result is returned but not
            // tracked.
            var conn = this.Mandant.MainDevice.ConnectionAdoNet.CloneRealConnection();
            if (conn != null) {
                _additionalConnections.Add(conn);
            }
            return conn;
        }
        /// <summary>
        /// LoginProvider writes the token that actually succeeded, so after an Abf failure this
        /// holds Rewe and Clone repeats the Rewe login.
        /// </summary>
        public (String db, Sagede.OfficeLine.Shared.ApplicationToken type, Sagede.Core.Tools.NamePasswordCredential credentials) SessionData { get; set; }

        /// <summary>
        /// Every instance, including each clone, needs this config file: it throws when the file is
        /// missing or its CustomerNumber is blank.
        /// </summary>
        public Framework() {
            var fn = Path.Combine(ApplicationData.AppPath, "Desk.liveupdate.client.config");
            if (File.Exists(fn)) {
                var settings = fn.DeserializeFileJson<LiveupdateSettings>();
                var customerId = settings.CustomerNumber;
                SageCustomerId = customerId;
                if (String.IsNullOrWhiteSpace(SageCustomerId)) { 
                    throw new Exception("Sage-Kundennummer nicht gefunden"); 
                }
            } else {

                throw new Exception("Die Sage-Kundennummer konnte nicht ausgelesen werden.\r\nBitte führen Sie das Liveupdate aus.");
            }
        }

        /// <summary>
        /// Any failure, such as the constructor throwing, session creation failing or no Mandant on
        /// this instance, returns null instead of throwing; the clone starts with no connections of
        /// its own.
        /// </summary>
        public IFramework? Clone() {
            try {
                // The Mandant is opened on the clone's own new Session, not on this one.
                var clone = new Framework() {
                    SageCustomerId = this.SageCustomerId,
                    SessionData = this.SessionData,
                    Session = ApplicationEngine.CreateSession(SessionData.db, SessionData.type, null, SessionData.credentials)
                };
                clone.Mandant = clone.Session.CreateMandant(Mandant.Id);
                return clone;
            }catch(Exception) {
                return null;
            }
        }

        #region IDisposable Support
        private bool disposedValue = false; // So ermitteln Sie überflüssige Aufrufe

        /// <summary>
        /// The disposing flag guards managed cleanup, and disposedValue makes repeated Dispose
        /// calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            if (!disposedValue) {
                if (disposing) {
                    if (Mandant != null) {
                        Mandant.Dispose();
                    }
                    if (Session != null) {
                        Session.Close();
                    }
                    if (Session != null) {
                        Session.Dispose();
                    }
                    if (_additionalConnections != null && _additionalConnections.Any()) {
                        // The loop takes the head item until the list is empty; null entries are
                        // removed without a Destroy call.
                        do {
                            var item = _additionalConnections.First();
                            if (item != null) { item.Destroy(); }
                            _additionalConnections.RemoveAt(0);
                        } while (_additionalConnections.Any());
                        _additionalConnections = null;
                    }
                }

                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose() {
            // Ändern Sie diesen Code nicht. Fügen Sie Bereinigungscode in Dispose(bool disposing) weiter oben ein.
            Dispose(true);
        }
        #endregion
    }
}

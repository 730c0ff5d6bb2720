/*
 * Tracks which station each user holds a session on. Each call loads the LicenseStore entry list,
 * changes it and saves it again, so the object keeps no state beyond the prefix it gives the
 * store. TryAcquireSession grants or refreshes a claim, ReleaseSession drops it, and LoadSummaries
 * reports usage across products. A console logger defined alongside writes colored, timestamped
 * lines.
 */
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Service.Models;
using LicenseFileStorage;
using LicensingHost;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Licensing
{
    internal class UserSessionService
    {
        /// <summary>
        /// Passed to each LicenseStore built by the acquire and release calls. The parameterless
        /// constructor leaves it null.
        /// </summary>
        private string _userPrefix;

        internal UserSessionService()
        {
        }

        internal UserSessionService(string userPrefix)
        {
            this._userPrefix = userPrefix;
        }

        /// <summary>
        /// There are four outcomes. A user with no entry gets one for this station. An entry for
        /// the same station has its time refreshed. An entry for another station older than 60
        /// seconds is taken over. Otherwise the request is refused, returning managed false with
        /// the holder's station and time. For example, if user A holds station S1 since 10:00:00, a
        /// request from S2 at 10:00:45 is refused, but one at 10:01:05 moves A to S2.
        /// </summary>
        internal (bool managed, string station, DateTime date) TryAcquireSession(string user, string station)
        {
            var userName = user;
            var provider = new LicenseStore(this._userPrefix);
            var userEntries = provider.LoadEntries();
            // Matching on the user name is exact and case-sensitive, and only the first matching
            // entry is considered.
            var userEntry = userEntries.FirstOrDefault(e => e.User == userName);
            if (userEntry == null)// user not found in probing list => mark and set station
            {
                ServiceProgram.Context.Log.Info($"{userName} is not yet probed in station {station} => mark lock in {_userPrefix}");
                var entry = new UserEntry() { User = userName, Station = station, Date = DateTime.Now, Timestamp = DateTime.Now.Ticks };
                userEntries.Add(entry);
                provider.SaveEntries(userEntries);
                return (managed: true, station: station, date: entry.Date);
            }
            if (userEntry.Station == station) // user in list with same station
            {
                ServiceProgram.Context.Log.Info($"{userName} is already probed in station {station} => update lock time {_userPrefix}");
                userEntry.Date = DateTime.Now;
                userEntry.Timestamp = DateTime.Now.Ticks;
                provider.SaveEntries(userEntries);
                return (managed: true, station: station, date: userEntry.Date);
            }
            // user in list AND not the same station AND older than 60s!
            if (((DateTime.Now) - (userEntry.Date)).TotalSeconds > 60)
            {
                ServiceProgram.Context.Log.Info($"{userName} is already probed in station {userEntry.Station} BUT not for 60s => update lock time {_userPrefix}");
                ServiceProgram.Context.Log.Info($"{userName} is already probed in another station BUT not for 60s => update station to {station} in {_userPrefix}");
                userEntry.Station = station;
                userEntry.Date = DateTime.Now;
                userEntry.Timestamp = DateTime.Now.Ticks;
                provider.SaveEntries(userEntries);
                return (managed: true, station: station, date: userEntry.Date);
            }
            //NOT OK
            return (managed: false, station: userEntry.Station, date: userEntry.Date);
        }

        internal bool ReleaseSession(string user, string stationName)
        {
            var userName = user;
            var provider = new LicenseStore(this._userPrefix);
            var userEntries = provider.LoadEntries();
            // Only entries matching both user and station are removed, so a release from a station
            // that has lost the session leaves the newer claim in place. The store is rewritten
            // only when something was removed.
            var found = userEntries.RemoveAll(e => e.User == userName && e.Station == stationName) > 0;
            if (found)
            {
                provider.SaveEntries(userEntries);
            }
            return found;
        }

        internal List<(string user, string station, string status, DateTime? date)> LoadSummaries()
        {
            // Created without the user prefix, unlike in the acquire and release paths.
            var provider = new LicenseStore();
            return provider.GetAllProductUsage();
        }
    }
}

namespace ConsoleLogging
{
    /// <summary>
    /// Writes each message as one console line: a general date-time timestamp, a five-character
    /// level label in gray, then the message in the level's color.
    /// </summary>
    internal class ConsoleLogger : ILogger, IDisposable
    {
        private string _name;
        private bool _disposed;

        public ConsoleLogger()
        {
            this._name = "ConsoleLogger";
        }

        public string Name { get => this._name; set => this._name = value; }
        private void Log(ConsoleColor colorLevel, string level, string message)
        {
            // Resetting first and last keeps colors set by earlier console output from bleeding
            // into this line, and this line's colors from bleeding into later output.
            Console.ResetColor();
            Console.Write(DateTime.Now.ToString("G"));
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.Write($" {level} ");
            Console.ForegroundColor = colorLevel;
            Console.WriteLine(message);
            Console.ResetColor();
        }
        #region levels
        public void Debug(string message)
        {
            this.Log(ConsoleColor.Gray, "debug", message);
        }

        public void Info(string message)
        {
            // Labels are padded to five characters so that the messages line up after them.
            this.Log(ConsoleColor.White, "info ", message);
        }

        public void Warn(string message)
        {
            this.Log(ConsoleColor.Yellow, "warn ", message);
        }

        public void Error(string message)
        {
            this.Log(ConsoleColor.Red, "error", message);
        }

        /// <summary>
        /// Only the exception's Message is written, not its type or stack trace.
        /// </summary>
        public void Error(Exception ex)
        {
            this.Log(ConsoleColor.Red, "error", ex.Message);
        }
        #endregion
        #region manage dispose
        protected virtual void Dispose(bool disposing)
        {
            if (!this._disposed)
            {
                this._disposed = true;
            }
        }

        public void Dispose()
        {
        }
        #endregion
    }
}

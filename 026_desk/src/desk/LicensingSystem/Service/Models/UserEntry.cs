/*
 * Holds one user's usage record: user name, station, date and a numeric timestamp. Equality is
 * defined by user and station only.
 */
using System;
using System.Collections.Generic;

namespace desk.LicensingSystem.Service.Models
{
    public class UserEntry
    {
        private string _user;
        private string _station;
        private DateTime _date;
        private long _timestamp = 0;
        public UserEntry()
        {

        }
        public string User { get => _user; set => _user = value; }
        public string Station { get => _station; set => _station = value; }
        public DateTime Date { get => _date; set => _date = value; }
        public long Timestamp { get => _timestamp; set => _timestamp = value; }

        public override string ToString()
        {
            return $"{User} - {Station} - {Date}";
        }
        /// <summary>
        /// Date and Timestamp are ignored, so two records of the same user on the same station
        /// compare equal whatever their times. A null argument or an object of another type gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            UserEntry entry = obj as UserEntry;
            return entry != null &&
                   User == entry.User &&
                   Station == entry.Station;
        }
        /// <summary>
        /// Combines exactly the fields that Equals compares, so equal entries hash alike. A null
        /// User or Station contributes zero through the default comparer.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -6093655;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(User);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Station);
            return hashCode;
        }

    }


}

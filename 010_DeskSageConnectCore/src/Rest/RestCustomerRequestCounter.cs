/*
 * Limits each user to a number of requests per calendar second. It keeps a static dictionary,
 * keyed by user name, that stores the second of the last request and a count for that second. One
 * lock guards all access, so concurrent callers see consistent counts.
 */
using Desk.SageConnect.Core.Contracts;
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Core.Rest
{
    public class RestCustomerRequestCounter
    {
        static Dictionary<string, (DateTime, int)> _dates = new Dictionary<string, (DateTime, int)>();
        static object _lock = new object();

        /// <summary>
        /// With maxrequests set to 2, three calls in the same second return true, true and false.
        /// The first call in the next second finds a different timestamp, resets the count to 1 and
        /// returns true. A null user is always refused.
        /// </summary>
        public static bool IstAllowed(ISageConnectRESTUserAuthentication user, int maxrequests)
        {
            lock (_lock)
            {
                if (user == null)
                {
                    return false;
                }

                DateTime now = DateTime.Now;
                // Timestamps are compared as text cut to whole seconds, so any two calls in the
                // same local second share a counter.
                string n = now.ToString("yyyy.MM.dd HH:mm:ss");
                if (user != null)
                {
                    if (!_dates.ContainsKey(user.UserName))
                    {
                        _dates.Add(user.UserName, (now, 1));
                    }
                    else
                    {
                        var w = _dates[user.UserName];
                        if (w.Item1.ToString("yyyy.MM.dd HH:mm:ss") != n)
                        {
                            _dates[user.UserName] = (now, 1);
                        }
                        else if (w.Item1.ToString("yyyy.MM.dd HH:mm:ss") == n && w.Item2 >= maxrequests)
                        {
                            return false;
                        }
                        else
                        {
                            _dates[user.UserName] = (now, w.Item2 + 1);
                        }
                    }
                }
                return true;
            }
        }
    }
}

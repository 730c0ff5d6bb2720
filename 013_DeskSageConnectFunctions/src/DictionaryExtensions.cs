/*
 * Extension helpers that read and write a String-to-Object dictionary by key, used here for
 * records that map column names to values. The Set overloads only change keys that are already
 * present, and the Add overloads also insert keys that are missing. GetValue returns null for a
 * missing key. The overloads with a flag can append a new value to the old one instead of
 * replacing it.
 */
using System;
using System.Collections.Generic;

namespace Desk.SageConnect.Functions
{
    internal static class DictionaryExtensions
    {
        public static Boolean KeyExists( this Dictionary<String, Object> dict, String key)
        {
            return dict.ContainsKey( key );
        }

        /// <summary>
        /// Does nothing when the key is missing. A three-argument call such as dict.SetValue(k, v)
        /// binds to this overload, not to the one with a default flag.
        /// </summary>
        public static void SetValue(this Dictionary<String, Object> dict, String key, Object value)
        {
            if (KeyExists( dict, key))
            {
                dict[key] = value;
            }
        }

        public static void SetValue(this Dictionary<String, Object> dict, String key, Object value, Boolean first = true)
        {
            if (KeyExists( dict, key))
            {
                if (first == true)
                {
                    dict[key] = value;
                    return;
                }

                // Reached only when first is false, so the values are merged. A null or DBNull old
                // value is replaced. Otherwise the new value is appended as text: old "Haupt" and
                // new "str." give "Hauptstr.". A null or DBNull new value leaves the old one
                // untouched.
                Object oldvalue = dict[key];
                if (oldvalue == null)
                {
                    oldvalue = value;
                }
                else if (oldvalue.Equals(DBNull.Value) == true)
                {
                    oldvalue = value;
                }
                else
                {
                    if (value == null) { return; }
                    if (value.Equals(DBNull.Value) == true) { return; }
                    oldvalue = $"{oldvalue}{value}";
                }
                dict[key] = oldvalue;
            }
        }

        public static void AddValue(this Dictionary<String, Object> dict, String key, Object value)
        {
            if (KeyExists( dict, key) == true)
            {
                dict[key] = value;
            }
            else
            {
                dict.Add(key, value);
            }
        }

        /// <summary>
        /// Inserts a missing key directly. An existing key goes through the flagged SetValue, so
        /// passing first as false merges the values rather than replacing them.
        /// </summary>
        public static void AddValue(this Dictionary<String, Object> dict, String key, Object value, Boolean first = true)
        {
            if(KeyExists(dict, key) == false)
            {
                dict.Add(key, value);
            }
            else
            {
                SetValue(dict, key, value, first);
            }
        }

        /// <summary>
        /// A missing key and a key stored with null both return null, so callers cannot tell the
        /// two apart.
        /// </summary>
        public static Object GetValue(this Dictionary<String, Object> dict, String key)
        {
            if (KeyExists( dict, key))
            {
                return dict[key];
            }
            return null;
        }

    }
}

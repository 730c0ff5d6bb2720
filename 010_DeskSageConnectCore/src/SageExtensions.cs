/*
 * Converts text to a value for a SageDataType, using the given culture or, for "System", the
 * current thread's culture. Whitespace-only text and "null" in any case both become DBNull.Value
 * before the type is checked. When parsing fails, a zero or default value is returned unless
 * throwExOnError is set, in which case an Exception naming the text is thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using Sagede.OfficeLine.Data;
using Sagede.OfficeLine.Engine;

namespace Desk.SageConnect.Core
{
    /// <summary>  
    /// Extension-Methoden zum Verarbeiten von Daten aus/für Sage.
    /// </summary>
    public static class SageExtensions
    {
        /// <summary>
        /// Lowercase words that count as true. They are compared with value.ToLower() without
        /// trimming, so "JA" is true but " ja" is false.
        /// </summary>
        private static List<string> _booleanTrue = new List<string>() { "true", "wahr", "1", "-1", "ja", "yes", "k lol", "joo", "jojo", "yeah", "wenn du meinsch" };

        /// <summary>
        /// Konvertiert einen String in einen gültigen Sage-Datentyp.
        /// </summary>
        /// <param name="value">Der zu konvertierender Text.</param>
        /// <param name="type">Sage-Zieldatentyp.</param>
        /// <param name="culture">Culture für regionale Einstellungen.</param>
        /// <param name="throwExOnError">Exception wenn Fehler.</param>
        /// <returns></returns>
        public static object ToKHKDataType(this string value, SageDataType type, string culture = "System", bool throwExOnError = false)
        {
            string c = culture;
            if (c == "System")
            {
                // The thread culture name, for example "de-DE", is used. Any other name is passed
                // to new CultureInfo in the numeric and date branches, which throws for an unknown
                // culture whatever throwExOnError says.
                c = Thread.CurrentThread.CurrentCulture.ToString();
            }
            if (string.IsNullOrWhiteSpace(value))
            {
                return DBNull.Value;
            }

            if (value.ToLower() == "null")
            {
                return DBNull.Value;
            }

            switch (type)
            {
                case SageDataType.KHKBoolean:
                    // Truth is stored as the short -1 and anything else as 0, so "Ja" gives -1 and
                    // "nein" gives 0.
                    return _booleanTrue.Contains(value.ToLower()) ? (short)-1 : (short)0;
                case SageDataType.KHKInt16:
                    CultureInfo int16Culture = new CultureInfo(c);
                    // NumberStyles.Any allows group separators, currency symbols and signs, so
                    // with de-DE "1.234" parses as 1234. A value out of range, such as 40000,
                    // takes the failure path.
                    NumberStyles int16Style = NumberStyles.Any;
                    if (Int16.TryParse(value, int16Style, int16Culture, out var int16Val))
                    {
                        return int16Val;
                    }
                    else
                    {
                        if (throwExOnError)
                        {
                            throw new Exception("Parsing >" + value + "< to short is not possible.");
                        }
                        // The cast keeps the fallback a short, matching the parsed case.
                        return (short)0;
                    }
                case SageDataType.KHKInt32:
                    CultureInfo int32Culture = new CultureInfo(c);
                    NumberStyles int32Style = NumberStyles.Any;
                    if (Int32.TryParse(value, int32Style, int32Culture, out var int32Val))
                    {
                        return int32Val;
                    }
                    else
                    {
                        if (throwExOnError)
                        {
                            throw new Exception("Parsing >" + value + "< to int is not possible.");
                        }
                        return 0;
                    }

                case SageDataType.KHKMoney:
                    CultureInfo moneyCulture = new CultureInfo(c);
                    NumberStyles moneyStyle = NumberStyles.Any;
                    // With a comma decimal culture and no comma in the text, dots become commas
                    // before parsing, so with de-DE "12.5" is read as 12.5. The
                    // result is rounded to 4 places with Math.Round's default to-even rule, e.g.
                    // 1.23445 gives 1.2344.
                    string moneyText = moneyCulture.NumberFormat.NumberDecimalSeparator == "," && !value.Contains(",") ? value.Replace('.', ',') : value;
                    if (Decimal.TryParse(moneyText, moneyStyle, moneyCulture, out var val))
                    {
                        return Math.Round(val, 4);
                    }
                    if (throwExOnError)
                    {
                        throw new Exception("Parsing >" + value + "< to decimal is not possible.");
                    }
                    return 0;

                case SageDataType.KHKDateTime:
                    CultureInfo dateCulture = new CultureInfo(c);
                    DateTime dt;
                    try
                    {
                        // Day and month order follows the chosen culture.
                        dt = DateTime.Parse(value, dateCulture);
                    }
                    catch (Exception)
                    {
                        if (throwExOnError)
                        {
                            throw new Exception("Parsing >" + value + "< to DateTime is not possible.");
                        }
                        // On failure without throwExOnError the result is DateTime.MinValue.
                        dt = new DateTime();
                    }
                    return dt;

                case SageDataType.KHKString:
                    // Text is returned exactly as given, with no trimming.
                    return value;

                default:
                    // Any other data type gives an empty string, not DBNull.
                    return string.Empty;
            }
        }
    }

}

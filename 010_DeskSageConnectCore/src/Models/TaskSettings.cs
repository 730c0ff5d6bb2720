/*
 * Holds scheduling settings: an ExecuteType and ExecuteDayType, an Intervall of 30 by default, and
 * start, end and single times defaulting to 8:00, 18:00 and 8:00. It also has one flag per
 * weekday, with Monday to Friday set by default. IsChecked looks up a day's flag, and ToString and
 * FromString round-trip the settings as a JSON string.
 */
using Desk.Essentials;
using Desk.SageConnect.Core.Contracts;
using System;

namespace Desk.SageConnect.Core.Models
{
    public class TaskSettings
    {
        public ExecuteType ExecuteType { get; set; } = ExecuteType.Intervall;
        public ExecuteDayType ExecuteDayType { get; set; } = ExecuteDayType.Daily;

        public int Intervall { get; set; } = 30;

        public DateTime TimeStart { get; set; } = new DateTime(2000, 1, 1, 8, 0, 0);
        public DateTime TimeEnd { get; set; } = new DateTime(2000, 1, 1, 18, 0, 0);
        public DateTime Time { get; set; } = new DateTime(2000, 1, 1, 8, 0, 0);

        public bool Monday { get; set; } = true;
        public bool Tuesday { get; set; } = true;
        public bool Wednesday { get; set; } = true;
        public bool Thursday { get; set; } = true;
        public bool Friday { get; set; } = true;
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }

        public bool IsChecked(DayOfWeek day)
        {
            // Each DayOfWeek maps to its own flag; a value outside the enum, such as (DayOfWeek)7,
            // reaches default and counts as not checked.
            switch (day)
            {
                case DayOfWeek.Sunday:
                    return Sunday;
                case DayOfWeek.Monday:
                    return Monday;
                case DayOfWeek.Tuesday:
                    return Tuesday;
                case DayOfWeek.Wednesday:
                    return Wednesday;
                case DayOfWeek.Thursday:
                    return Thursday;
                case DayOfWeek.Friday:
                    return Friday;
                case DayOfWeek.Saturday:
                    return Saturday;
                default:
                    return false;
            }
        }

        public override string ToString()
        {
            return SerializeExtensions.SerializeJson(this);
        }

        public static TaskSettings FromString(string value)
        {
            // Null, empty or whitespace input yields the defaults without a deserialization
            // attempt; any other text must be JSON such as ToString produces.
            if (!string.IsNullOrWhiteSpace(value))
            {
                return SerializeExtensions.DeserializeJson<TaskSettings>(value);
            }
            else
            {
                return new TaskSettings();
            }
        }
    }
}

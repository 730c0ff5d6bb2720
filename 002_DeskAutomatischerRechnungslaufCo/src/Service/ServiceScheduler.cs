/*
 * Decides which active tasks from the tasks table are due today and at the current minute, and
 * runs each due task through a TaskExecutor. GetJobs reads the rows through the Sage connector,
 * and LoadJobs turns them into DatabaseJob entries: every row goes into _jobs, and the rows whose
 * day rule matches today also go into _jobsToday. StartTimedTasks then takes the current minute of
 * the day and skips a call that falls in the same minute as the last one it handled. For the
 * remaining calls it starts each job of today whose fixed time or interval window hits that
 * minute. RunOnce chains these two steps, and every date and time check reads the shared Clock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Desk.AutomatischerRechnungslauf.Core.Context;
using Desk.AutomatischerRechnungslauf.Core.Database;
using Desk.AutomatischerRechnungslauf.Core.Extensions;
using Desk.AutomatischerRechnungslauf.Core.Logging;
using Desk.AutomatischerRechnungslauf.Core.Mail;
using Desk.AutomatischerRechnungslauf.Core.Models;
using Desk.AutomatischerRechnungslauf.Core.Models.Service;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using Desk.AutomatischerRechnungslauf.Core.Sage.Contracts;
using Desk.SageReportClient;

namespace Desk.AutomatischerRechnungslauf.Core.Service
{
    public class ServiceScheduler : IDisposable
    {
        private readonly List<string> _running;
        private readonly ISageConnector _sageConnector;
        private readonly SageReportClient.SageReportClient _sageReportClient;
        private readonly PrintProcessProvider _printProcessProvider;
        private readonly IMail _mailSender;
        private readonly IPrint _printer;
        private readonly ServiceSettings _serviceSettings;
        private readonly ILog _log;
        private bool disposedValue;

        private List<DatabaseJob> _jobs { get; set; }

        /// <summary>
        /// Subset of _jobs whose day rule matched the date at the last LoadJobs call;
        /// StartTimedTasks only looks at this list.
        /// </summary>
        internal List<DatabaseJob> _jobsToday { get; set; }

        /// <summary>
        /// Last minute of the day (0 to 1439) that StartTimedTasks handled; it starts at 0 and is
        /// kept between calls to stop a minute from being handled twice.
        /// </summary>
        private int Minuten { get; set; }

        private Dictionary<string, string> Tage { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Current time for the schedule rules.
        /// </summary>
        internal static Func<DateTime> Clock { get; set; } = () => DateTime.Now;

        /// <summary>
        /// Takes the report client, mail sender, printer and settings from the ServiceContext, so
        /// that context must be available when this constructor runs.
        /// </summary>
        public ServiceScheduler(ILog log, ISageConnector sageConnector)
            : this(log, sageConnector, ServiceContext.Get().SageReportClient, ServiceContext.Get().MailSender, ServiceContext.Get().Printer, ServiceContext.Get().ServiceSettings.Settings)
        {
        }

        /// <summary>
        /// Takes the plug-ins and settings directly instead of from the ServiceContext.
        /// </summary>
        internal ServiceScheduler(ILog log, ISageConnector sageConnector, SageReportClient.SageReportClient sageReportClient, IMail mailSender, IPrint printer, ServiceSettings serviceSettings)
        {
            // Only the log and the connector are required; a null for either throws here.
            _log = log ?? throw new ArgumentNullException(nameof(log));
            _sageConnector = sageConnector ?? throw new ArgumentNullException(nameof(sageConnector));

            // The remaining dependencies are stored without a null check and passed unchanged to
            // every TaskExecutor.
            _sageReportClient = sageReportClient;
            // The print process provider works over the same connector that the scheduler later
            // logs out in Dispose.
            _printProcessProvider = new PrintProcessProvider(_sageConnector);
            _mailSender = mailSender;
            _printer = printer;
            _serviceSettings = serviceSettings;

            _jobs = new List<DatabaseJob>();
            _jobsToday = new List<DatabaseJob>();
            _running = new List<string>();

            Tage.Clear();
            Tage.Add("Monday", "Montag");
            Tage.Add("Tuesday", "Dienstag");
            Tage.Add("Wednesday", "Mittwoch");
            Tage.Add("Thursday", "Donnerstag");
            Tage.Add("Friday", "Freitag");
            Tage.Add("Saturday", "Samstag");
            Tage.Add("Sunday", "Sonntag");
        }

        public void RunOnce()
        {
            // Jobs are reloaded from the database on every call, so changes to the tasks table
            // apply on the next call.
            GetJobs();

            // With no job for today the timed step is skipped, and Minuten keeps its old value.
            if (_jobsToday != null && _jobsToday.Count != 0)
            {
                StartTimedTasks();
            }
        }

        /// <summary>
        /// A value with a colon is a fixed time of day and clears the window bounds. A whole number
        /// is an interval in minutes. Any other value leaves Intervall as it was, which is "0" when
        /// called from LoadJobs.
        /// </summary>
        private static void GetJobIntervall(string intervall, ref DatabaseJob item)
        {
            if (intervall.Contains(":"))
            {
                item.Intervall = intervall;
                item.UhrzeitAb = string.Empty;
                item.UhrzeitBis = string.Empty;
            }
            else if (intervall.IsInt32())
            {
                item.Intervall = intervall;
            }
        }

        /// <summary>
        /// Turns "HH:MM" into minutes since midnight, for example "07:30" gives 7 * 60 + 30 = 450.
        /// Null, a missing colon or a non-number part returns the default.
        /// </summary>
        private static int GetUhrZeitFromString(string value, int @default = 0)
        {
            try
            {
                string[] array = value.Split(':');
                return Convert.ToInt32(60 * Convert.ToInt32(array[0]) + Convert.ToInt32(array[1]));
            }
            catch
            {
                return @default;
            }
        }

        public void StartTask(int taskId)
        {
            _log.Info("Starting task: " + taskId);
            // Each task gets its own executor, which is disposed as soon as Execute returns or
            // throws.
            using (TaskExecutor taskExecutor = new TaskExecutor(_log, _sageConnector, _sageReportClient, _printProcessProvider, _mailSender, _serviceSettings, _printer))
            {
                taskExecutor.Execute(taskId);
            }
        }

        internal void StartTimedTasks()
        {
            // Minute of the day, for example 14:05 gives 14 * 60 + 5 = 845.
            int num = Clock().Hour * 60 + Clock().Minute;
            if (Minuten == num)
            {
                return;
            }

            // Stored before any job runs, so a job that fails or runs long does not make the same
            // minute run again on the next call.
            Minuten = num;
            if (_jobsToday == null || !_jobsToday.Any())
            {
                return;
            }

            // Each job is started in its own try block, so one failing job is logged and the
            // others still run.
            foreach (DatabaseJob item in _jobsToday.Where(j => JobShouldBeActivated(j)))
            {
                try
                {
                    StartTask(item.Id);
                }
                catch (Exception ex)
                {
                    _log.Error($"Fehler in Job {item.Id}:");
                    _log.Error(ex);
                }
            }
        }

        /// <summary>
        /// Returns false and logs the error when evaluating a job throws, so a bad row never stops
        /// the loop in StartTimedTasks.
        /// </summary>
        private bool JobShouldBeActivated(DatabaseJob job)
        {
            bool result;
            try
            {
                if (!job.Intervall.IsInt32() && job.Intervall.Contains(":"))
                {
                    // The default 1441 lies outside 0 to 1439, so a fixed time that cannot be
                    // parsed never matches.
                    result = GetUhrZeitFromString(job.Intervall, 1441) == Minuten;
                }
                else
                {
                    // The defaults 0 and 1439 make a missing or unreadable bound cover the whole
                    // day.
                    var uhrZeitAb = GetUhrZeitFromString(job.UhrzeitAb, 0);
                    var uhrzeitBis = GetUhrZeitFromString(job.UhrzeitBis, 1439);
                    var intervall = job.Intervall.ToInt32();

                    // Runs at the window start and every interval minutes after it, up to the
                    // window end. Example: 08:00 to 17:00 every 30 gives 480, 510 and so on, while
                    // 525 fails because 45 % 30 = 15. An interval of "0" makes the modulo throw,
                    // and the catch turns this into false.
                    result = Minuten >= uhrZeitAb && Minuten <= uhrzeitBis && (Minuten - uhrZeitAb) >= 0 && (Minuten - uhrZeitAb) % intervall == 0;
                }
            }
            catch (Exception error)
            {
                _log.Error(error);
                result = false;
            }
            return result;
        }

        public void GetJobs()
        {
            // Both lists are cleared before the query, so a failed query leaves no jobs at all
            // rather than those of the previous call.
            _jobs.Clear();
            _jobsToday.Clear();
            try
            {
                // Reads only rows whose Aktiv column equals -1. A missing TageString comes back as
                // an empty string.
                var query = @"SELECT [ID], [Intervall], [UhrzeitAb], [UhrzeitBis], [Tag], ISNULL([TageString], '') AS TageString 
                           FROM [BRAVOVELAutomatischerRechnungslaufTasks] WHERE [Aktiv] = -1 ";

                var param = new Dictionary<string, object>();
                // The result table is disposed once LoadJobs has copied the rows. Any exception in
                // this block is swallowed without logging.
                using (var table = _sageConnector.GetQueryData(query, param))
                {
                    LoadJobs(table);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the jobs and today's jobs from the rows of the tasks table.
        /// </summary>
        internal void LoadJobs(DataTable table)
        {
            // The month and week flags are computed once before the loop, so all rows are judged
            // against the same day.
            bool todayIsLastDayInMonth = _TodayIsLastDayInMonth;
            bool todayIsLastWorkDayInMonth = _TodayIsLastWorkDayInMonth;
            bool todayIsPreLastDayInMonth = _TodayIsPreLastDayInMonth;
            bool todayIsPreLastWorkDayInMonth = _TodayIsPreLastWorkDayInMonth;
            bool todayIs2Week = _TodayIs2Week;
            {
                {
                    // A null table adds no jobs. The lists were already cleared by GetJobs.
                    if (table == null)
                    {
                        return;
                    }
                    // A row that throws, for example a null ID or an ID outside the Int16 range,
                    // is skipped silently.
                    foreach (DataRow item in table.AsEnumerable())
                    {
                        try
                        {
                            // Missing window bounds become the full day "00:00" to "23:59", and
                            // Intervall starts as "0" until GetJobIntervall replaces it.
                            var entity = new DatabaseJob
                            {
                                Id = Convert.ToInt16(item.Field<int>("ID")),
                                Intervall = "0",
                                Tag = item.Field<int?>("Tag"),
                                UhrzeitAb = item.Field<string>("UhrzeitAb") ?? "00:00",
                                UhrzeitBis = item.Field<string>("UhrzeitBis") ?? "23:59",
                                TageString = item.Field<string>("TageString")
                            };
                            GetJobIntervall(item.Field<string>("Intervall") ?? "", ref entity);
                            // Every readable row is kept in _jobs, whether or not it is due today.
                            _jobs.Add(entity);
                            // The day rules are tried in a fixed order: "200" codes, then "100"
                            // codes, then the "400" date, then the Tag bitmask. Only the first
                            // rule that applies is used.
                            if (!string.IsNullOrWhiteSpace(entity.TageString) && entity.TageString.Split(';').Any(a => a.StartsWith("200")))
                            {
                                //alle 2 Wochen Montag, Dienstag ...
                                int dayOfWeek = (int)Clock().DayOfWeek;
                                // DayOfWeek counts Sunday as 0, so it is moved to 7 to give Monday
                                // = 1 through Sunday = 7.
                                if (dayOfWeek == 0)
                                    dayOfWeek = 7;
                                // Codes 20001 to 20007 mean that weekday in even ISO weeks and
                                // 20008 to 20014 mean it in odd weeks. Example: a Wednesday checks
                                // "20003" in week 10 and "20010" in week 11.
                                var wochentag1 = 20000 + dayOfWeek;
                                var wochentag2 = 20000 + dayOfWeek + 7;
                                if (todayIs2Week && entity.TageString.Split(';').Contains(wochentag1.ToString()))
                                {
                                    _jobsToday.Add(entity);
                                }
                                else if (!todayIs2Week && entity.TageString.Split(';').Contains(wochentag2.ToString()))
                                {
                                    _jobsToday.Add(entity);
                                }
                            }
                            else if (!string.IsNullOrWhiteSpace(entity.TageString) && entity.TageString.Split(';').Any(a => a.StartsWith("100")))
                            {
                                //letzte tag im Monat, ...
                                int currentDay = Clock().Day;
                                int currentDayConfig = currentDay + 10000;
                                // Checks 10033 (last day), 10032 (day before last), 10035 (last
                                // business day) and 10034 (business day before last). Only after
                                // these does it fall back to 10000 plus the day of the month, so
                                // the 15th checks "10015".
                                if (todayIsLastDayInMonth && entity.TageString.Split(';').Contains("10033"))
                                    _jobsToday.Add(entity);
                                else
                                if (todayIsPreLastDayInMonth && entity.TageString.Split(';').Contains("10032"))
                                    _jobsToday.Add(entity);
                                else
                                if (todayIsLastWorkDayInMonth && entity.TageString.Split(';').Contains("10035"))
                                    _jobsToday.Add(entity);
                                else
                                if (todayIsPreLastWorkDayInMonth && entity.TageString.Split(';').Contains("10034"))
                                    _jobsToday.Add(entity);
                                else
                                if (entity.TageString.Split(';').Contains(currentDayConfig.ToString()))
                                    _jobsToday.Add(entity);
                            }
                            else if (!string.IsNullOrWhiteSpace(entity.TageString) && entity.TageString.Split('.').Count() == 3 && entity.TageString.StartsWith("400"))
                            {
                                // Expects three dot-separated parts, with the month in the second
                                // and the day in the third.
                                var monatTag = entity.TageString.Split('.');
                                // Compared as strings against numbers without leading zeros, so
                                // "400.3.5" matches March 5 but "400.03.05" does not.
                                if (monatTag[1] == Clock().Month.ToString())
                                {
                                    if (monatTag[2] == Clock().Day.ToString())
                                        _jobsToday.Add(entity);
                                }
                            }
                            else if (entity.Tag.HasValue && entity.Tag.Value > 0)
                            {
                                // 127 has all seven bits set and means every day.
                                if (entity.Tag.Value == 127)
                                {
                                    _jobsToday.Add(entity);
                                }
                                else
                                {
                                    // Left-padded to seven digits, so the first character is the
                                    // bit worth 64 (Monday) and the last is the bit worth 1
                                    // (Sunday). Example: 5 gives "0000101", which means Friday and
                                    // Sunday.
                                    string text = DecToBin(entity.Tag.Value);
                                    do
                                    {
                                        if (text.Length < 7)
                                        {
                                            text = "0" + text;
                                        }
                                    }
                                    while (text.Length < 7);
                                    if (text[0] == '1' && Clock().DayOfWeek == DayOfWeek.Monday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[1] == '1' && Clock().DayOfWeek == DayOfWeek.Tuesday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[2] == '1' && Clock().DayOfWeek == DayOfWeek.Wednesday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[3] == '1' && Clock().DayOfWeek == DayOfWeek.Thursday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[4] == '1' && Clock().DayOfWeek == DayOfWeek.Friday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[5] == '1' && Clock().DayOfWeek == DayOfWeek.Saturday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                    else if (text[6] == '1' && Clock().DayOfWeek == DayOfWeek.Sunday)
                                    {
                                        _jobsToday.Add(entity);
                                    }
                                }
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        //Zahl aus Binär machen
        public static string DecToBin(double number)
        {
            // Collects the lowest bit first and reverses the list at the end. Because the loop is
            // a do-while, 0 gives "0".
            List<string> list = new List<string>();
            do
            {
                if (number % 2.0 == 0.0)
                {
                    list.Add("0");
                }
                else
                {
                    list.Add("1");
                }

                // Converting to Int64 makes the division an integer halving. Example: 6 gives the
                // digits 0, 1 and 1, which read in reverse as "110".
                number = Convert.ToInt64(number) / 2;
            }
            while (number != 0.0);
            list.Reverse();
            return string.Join("", list.ToArray());
        }

        //Hilfsfunktion um aus Binärstrings ints zu machen
        public static int BinaryStringToInt32(string binString)
        {
            int length = binString.Length;
            int num = 0;
            // The pattern needs exactly length binary digits, so together with the string length
            // it accepts only strings made of 0 and 1. An empty string passes and returns 0, and
            // more than 31 digits throws.
            if (!Regex.IsMatch(binString, $"[01]{{{length}}}") || length > 31)
            {
                throw new ArgumentException("Invalid string (BinaryStringToInt32)");
            }
            for (int i = 0; i <= length - 1; i++)
            {
                if (binString[i] == '1')
                {
                    // Adds the weight of each set bit, counted from the right. Example: "101"
                    // gives 4 + 1 = 5.
                    num += Convert.ToInt32(Math.Pow(2.0, length - 1 - i));
                }
            }
            return num;
        }

        private int GetIso8601WeekOfCurrentYear()
        {
            DateTime d = Clock();
            DayOfWeek dayOfWeek = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(d);
            // Moving Monday to Wednesday three days forward lets GetWeekOfYear with
            // FirstFourDayWeek give the ISO week number, including at the turn of the year.
            if (dayOfWeek >= DayOfWeek.Monday && dayOfWeek <= DayOfWeek.Wednesday)
            {
                d = d.AddDays(3.0);
            }

            return CultureInfo.InvariantCulture.Calendar.GetWeekOfYear(d, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
        }

        private DateTime GetLastBusinessDayOfCurrentMonth()
        {
            // Starts from the last calendar day of the current month. Only Saturday and Sunday are
            // skipped, moving back to Friday.
            DateTime lastBusinessDay = new DateTime(Clock().Year, Clock().Month, DateTime.DaysInMonth(Clock().Year, Clock().Month));
            if (lastBusinessDay.DayOfWeek == DayOfWeek.Sunday)
            {
                lastBusinessDay = lastBusinessDay.AddDays(-2);
            }
            else if (lastBusinessDay.DayOfWeek == DayOfWeek.Saturday)
            {
                lastBusinessDay = lastBusinessDay.AddDays(-1);
            }

            return lastBusinessDay;
        }

        private DateTime GetPreLastBusinessDayOfCurrentMonth()
        {
            DateTime lastBusinessDay = GetLastBusinessDayOfCurrentMonth();
            // From a Monday the step goes back over the weekend to Friday; on any other day it
            // goes back one day.
            return lastBusinessDay.DayOfWeek == DayOfWeek.Monday ? lastBusinessDay.AddDays(-3) : lastBusinessDay.AddDays(-1);
        }

        private bool _TodayIsLastDayInMonth => Clock().Day == DateTime.DaysInMonth(Clock().Year, Clock().Month);
        private bool _TodayIsLastWorkDayInMonth => Clock().Date == GetLastBusinessDayOfCurrentMonth().Date;

        /// <summary>
        /// True on the day before the last calendar day, for example the 29th in a 30-day month.
        /// </summary>
        private bool _TodayIsPreLastDayInMonth => Clock().Day == DateTime.DaysInMonth(Clock().Year, Clock().Month) - 1;

        private bool _TodayIsPreLastWorkDayInMonth => Clock().Date == GetPreLastBusinessDayOfCurrentMonth().Date;

        /// <summary>
        /// An even ISO week selects the 20001 to 20007 codes in LoadJobs, and an odd week selects
        /// 20008 to 20014.
        /// </summary>
        private bool _TodayIs2Week => (GetIso8601WeekOfCurrentYear() % 2) == 0;

        /// <summary>
        /// Logs out the connector passed into the constructor the first time Dispose runs with
        /// disposing set. Later calls do nothing because disposedValue is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue && disposing)
            {
                _sageConnector?.Logout();
            }
            disposedValue = true;
        }

        /// <summary>
        /// No finalizer is declared, so the suppress call only follows the standard dispose
        /// pattern.
        /// </summary>
        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }
}

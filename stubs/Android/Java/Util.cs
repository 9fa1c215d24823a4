// Stands in for Java.Util.Calendar and Java.IO.File of Mono.Android: a calendar is a local
// date and time (months counted from 0, as Java does); a file is a path on this machine.
using System;

namespace Java.Util
{
    public enum CalendarField
    {
        Year = 1,
        Month = 2,
        Date = 5,
        DayOfMonth = 5,
        HourOfDay = 11,
        Minute = 12,
        Second = 13,
        Millisecond = 14
    }

    public class Calendar : Java.Lang.Object
    {
        DateTime time;

        Calendar(DateTime time) => this.time = time;

        public static Calendar Instance => new Calendar(DateTime.Now);

        public long TimeInMillis
        {
            get => new DateTimeOffset(time).ToUnixTimeMilliseconds();
            set => time = DateTimeOffset.FromUnixTimeMilliseconds(value).LocalDateTime;
        }

        public int Get(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Year: return time.Year;
                case CalendarField.Month: return time.Month - 1;
                case CalendarField.Date: return time.Day;
                case CalendarField.HourOfDay: return time.Hour;
                case CalendarField.Minute: return time.Minute;
                case CalendarField.Second: return time.Second;
                case CalendarField.Millisecond: return time.Millisecond;
                default: throw new ArgumentOutOfRangeException(nameof(field));
            }
        }

        public void Set(int year, int month, int date, int hourOfDay, int minute, int second)
            => time = new DateTime(year, 1, 1, hourOfDay, minute, second, DateTimeKind.Local).AddMonths(month).AddDays(date - 1)
                .AddMilliseconds(time.Millisecond);

        /// <summary>
        /// Setting Month on a 31st clamps the day to the new month's last day (31 January to
        /// February gives the 28th or 29th), where Java's lenient Calendar rolls over into March.
        /// </summary>
        public void Set(CalendarField field, int value) => Add(field, value - Get(field));

        public int GetActualMaximum(CalendarField field)
        {
            switch (field)
            {
                case CalendarField.Date: return DateTime.DaysInMonth(time.Year, time.Month);
                case CalendarField.Month: return 11;
                case CalendarField.HourOfDay: return 23;
                case CalendarField.Minute:
                case CalendarField.Second: return 59;
                case CalendarField.Millisecond: return 999;
                default: return int.MaxValue;
            }
        }

        public void Add(CalendarField field, int amount)
        {
            switch (field)
            {
                case CalendarField.Year: time = time.AddYears(amount); break;
                case CalendarField.Month: time = time.AddMonths(amount); break;
                case CalendarField.Date: time = time.AddDays(amount); break;
                case CalendarField.HourOfDay: time = time.AddHours(amount); break;
                case CalendarField.Minute: time = time.AddMinutes(amount); break;
                case CalendarField.Second: time = time.AddSeconds(amount); break;
                default: time = time.AddMilliseconds(amount); break;
            }
        }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string pathname) => Path = pathname;

        public string Path { get; }

        public string AbsolutePath => System.IO.Path.GetFullPath(Path);

        public bool Exists() => System.IO.File.Exists(Path) || System.IO.Directory.Exists(Path);

        public bool SetLastModified(long time)
        {
            if (!System.IO.File.Exists(Path))
                return false;
            System.IO.File.SetLastWriteTimeUtc(Path, DateTimeOffset.FromUnixTimeMilliseconds(time).UtcDateTime);
            return true;
        }
    }

    public class FileNotFoundException : Java.Lang.Exception
    {
        public FileNotFoundException(string message) : base(message)
        {
        }
    }
}

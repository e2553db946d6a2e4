// Working replacement of ThreeTenABP's called members (not served here): the dates are Java
// objects over System.DateTime, equal by value; the formatter writes in the device's language
// (Polish).
using System.Globalization;
using Android.Content;
using Android.Runtime;
using Org.Threeten.BP.Temporal;

namespace Com.Jakewharton.Threetenabp
{
    public static class AndroidThreeTen
    {
        /// <summary>
        /// System.DateTime needs no time-zone data to be loaded.
        /// </summary>
        public static void Init(Context context)
        {
        }
    }
}

namespace Org.Threeten.BP
{
    [Register("org/threeten/bp/Month")]
    public sealed class Month : Java.Lang.Object
    {
        private Month(int value)
        {
            Value = value;
        }

        public int Value { get; }

        /// <summary>
        /// Any int is accepted here, whereas ThreeTen throws DateTimeException for a month outside
        /// 1 to 12.
        /// </summary>
        public static Month Of(int month) => new(month);

        public override bool Equals(object obj) => obj is Month other && other.Value == Value;

        public override int GetHashCode() => Value;
    }

    [Register("org/threeten/bp/DayOfWeek")]
    public sealed class DayOfWeek : Java.Lang.Object
    {
        private static readonly DayOfWeek[] All = Enumerable.Range(1, 7).Select(x => new DayOfWeek(x)).ToArray();

        private DayOfWeek(int value)
        {
            Value = value;
        }

        /// <summary>
        /// 1 for Monday to 7 for Sunday.
        /// </summary>
        public int Value { get; }

        public static DayOfWeek[] Values() => All.ToArray();

        internal static DayOfWeek Of(System.DayOfWeek day) => All[((int)day + 6) % 7];
    }

    [Register("org/threeten/bp/LocalDate")]
    public sealed class LocalDate : Java.Lang.Object, ITemporalAccessor
    {
        private LocalDate(DateTime date)
        {
            Date = date.Date;
        }

        internal DateTime Date { get; }

        public int Year => Date.Year;
        public Month Month => Month.Of(Date.Month);
        public int MonthValue => Date.Month;
        public int DayOfMonth => Date.Day;
        public DayOfWeek DayOfWeek => DayOfWeek.Of(Date.DayOfWeek);

        public static LocalDate Now() => new(DateTime.Now);

        public static LocalDate Of(int year, int month, int dayOfMonth) => new(new DateTime(year, month, dayOfMonth));

        public LocalDate PlusDays(long daysToAdd) => new(Date.AddDays(daysToAdd));

        public override bool Equals(object obj) => obj is LocalDate other && other.Date == Date;

        public override int GetHashCode() => Date.GetHashCode();

        public override string ToString() => Date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
    }

    [Register("org/threeten/bp/YearMonth")]
    public sealed class YearMonth : Java.Lang.Object, ITemporalAccessor
    {
        private YearMonth(int year, int month)
        {
            Year = year;
            MonthValue = month;
        }

        public int Year { get; }
        public int MonthValue { get; }
        public Month Month => Month.Of(MonthValue);

        public static YearMonth Now() => new(DateTime.Now.Year, DateTime.Now.Month);

        /// <summary>
        /// The month is not checked here either, whereas ThreeTen rejects one outside 1 to 12.
        /// </summary>
        public static YearMonth Of(int year, int month) => new(year, month);

        public static YearMonth Of(int year, Month month) => new(year, month.Value);

        public LocalDate AtDay(int dayOfMonth) => LocalDate.Of(Year, MonthValue, dayOfMonth);

        public override bool Equals(object obj) => obj is YearMonth other && other.Year == Year && other.MonthValue == MonthValue;

        public override int GetHashCode() => Year * 12 + MonthValue;

        public override string ToString() => $"{Year:0000}-{MonthValue:00}";
    }
}

namespace Org.Threeten.BP.Temporal
{
    public interface ITemporalAccessor
    {
    }
}

namespace Org.Threeten.BP.Format
{
    public sealed class DateTimeFormatter : Java.Lang.Object
    {
        private static readonly CultureInfo Device = new("pl-PL");
        private string pattern;

        public static DateTimeFormatter OfPattern(string pattern) => new() { pattern = pattern };

        /// <summary>
        /// Patterns are read as .NET custom format strings in pl-PL, not with ThreeTen's pattern
        /// letters and the default locale. A one-letter pattern gets a % prefix so that .NET does
        /// not take it as a standard format; this is done only for YearMonth.
        /// </summary>
        public string Format(ITemporalAccessor temporal) => temporal switch
        {
            LocalDate date => date.Date.ToString(pattern, Device),
            YearMonth month => new DateTime(month.Year, month.MonthValue, 1).ToString(pattern.Length == 1 ? "%" + pattern : pattern, Device),
            _ => throw new ArgumentException(nameof(temporal)),
        };
    }
}

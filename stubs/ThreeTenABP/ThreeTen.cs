// Working replacement of ThreeTenABP's called members (not served here): the dates are Java
// objects over System.DateTime.
using Android.Content;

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
    public class Month : Java.Lang.Object
    {
        private Month(int value)
        {
            Value = value;
        }

        public int Value { get; }

        public static Month Of(int month) => new(month);
    }

    public class LocalDate : Java.Lang.Object
    {
        private readonly DateTime date;

        private LocalDate(DateTime date)
        {
            this.date = date.Date;
        }

        public int Year => date.Year;
        public Month Month => Month.Of(date.Month);
        public int MonthValue => date.Month;
        public int DayOfMonth => date.Day;

        public static LocalDate Of(int year, int month, int dayOfMonth) => new(new DateTime(year, month, dayOfMonth));
    }

    public class YearMonth : Java.Lang.Object
    {
        private YearMonth(int year, int month)
        {
            Year = year;
            MonthValue = month;
        }

        public int Year { get; }
        public int MonthValue { get; }

        public static YearMonth Of(int year, Month month) => new(year, month.Value);
    }
}

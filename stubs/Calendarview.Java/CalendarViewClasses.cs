// Working replacement of the calendar view library's Java classes (not served here), behind the
// Java VM stand-in. The calendar view keeps its month range; its next layout (after setup, or
// after scrolling to a month) shows the month: it inflates the day cell layout it names for each
// day of the month's six weeks, padding days of the months beside included, creates each cell's
// container through the day binder and binds it with its day; then the month scroll listener is
// told. A swipe scrolls months within the range. The notify calls bind the days again at the
// next layout.
using System.Runtime.CompilerServices;
using Android.App;
using Android.Content.Res;
using Android.Views;
using Com.Solvovia.Calendarview.Model;
using Com.Solvovia.Calendarview.UI;
using Java.Interop;
using Kotlin.Jvm.Functions;
using Org.Threeten.BP;

namespace Calendarview.Java;

[JavaClass("com/solvovia/calendarview/CalendarView")]
public class CalendarViewClass : JavaClass
{
    private const int MaxRowCount = 6;
    private readonly ConditionalWeakTable<global::Java.Lang.Object, Calendar> calendars = new();

    private class Calendar
    {
        public YearMonth StartMonth;
        public YearMonth EndMonth;
        public Org.Threeten.BP.DayOfWeek FirstDayOfWeek;
        public IDayBinder DayBinder;
        public IFunction1 MonthScrollListener;
        public YearMonth Month;
        public YearMonth Target;
        public bool IsLayoutRequested;
        public readonly List<(CalendarDay Day, global::Java.Lang.Object Container)> Days = new();
    }

    public override object Invoke(global::Java.Lang.Object self, string member, object[] args)
    {
        var view = (ViewGroup)self;
        var calendar = calendars.GetOrCreateValue(self);
        switch (member.Substring(0, member.IndexOf('.')))
        {
            case "setup":
                (calendar.StartMonth, calendar.EndMonth, calendar.FirstDayOfWeek) = ((YearMonth)args[0], (YearMonth)args[1], (Org.Threeten.BP.DayOfWeek)args[2]);
                RequestLayout(view, calendar, calendar.StartMonth);
                return null;
            case "setDayBinder":
                calendar.DayBinder = (IDayBinder)args[0];
                return null;
            case "getDayBinder":
                return calendar.DayBinder;
            case "setMonthScrollListener":
                calendar.MonthScrollListener = (IFunction1)args[0];
                return null;
            case "getMonthScrollListener":
                return calendar.MonthScrollListener;
            case "getMaxRowCount":
                return MaxRowCount;
            case "getDayViewResource":
                return DayViewResource(view);
            case "scrollToMonth":
                RequestLayout(view, calendar, (YearMonth)args[0]);
                return null;
            case "notifyDateChanged":
                Bind(calendar, x => x.Date.Equals(args[0]) && x.Owner == DayOwner.ThisMonth);
                return null;
            case "notifyDayChanged":
                var changed = (CalendarDay)args[0];
                Bind(calendar, x => x.Date.Equals(changed.Date) && x.Owner == changed.Owner);
                return null;
            case "notifyMonthChanged":
                Bind(calendar, x => x.Date.Year == ((YearMonth)args[0]).Year && x.Date.MonthValue == ((YearMonth)args[0]).MonthValue);
                return null;
            default:
                return null;
        }
    }

    /// <summary>
    /// A swipe scrolls the shown month by pages, within the range given at setup.
    /// </summary>
    public override bool Swipe(global::Java.Lang.Object self, int pages)
    {
        var calendar = calendars.GetOrCreateValue(self);
        if (calendar.Month == null)
            return false;
        var month = Math.Clamp(Index(calendar.Month) + pages, Index(calendar.StartMonth), Index(calendar.EndMonth));
        if (month != Index(calendar.Month))
            RequestLayout((ViewGroup)self, calendar, YearMonth.Of(month / 12, month % 12 + 1));
        return true;
    }

    private static int Index(YearMonth month) => month.Year * 12 + month.MonthValue - 1;

    private static int DayViewResource(View view)
    {
        var layout = view.Attributes?.GetAttributeValue(null, "cv_dayViewResource");
        return layout == null ? 0 : Resources.Instance.GetId("Layout", layout.Substring(layout.IndexOf('/') + 1));
    }

    private void RequestLayout(ViewGroup view, Calendar calendar, YearMonth month)
    {
        calendar.Target = month;
        if (calendar.IsLayoutRequested)
            return;
        calendar.IsLayoutRequested = true;
        AndroidHost.Post(() =>
        {
            calendar.IsLayoutRequested = false;
            Show(view, calendar, calendar.Target);
        });
    }

    private void Show(ViewGroup view, Calendar calendar, YearMonth month)
    {
        calendar.Month = month;
        calendar.Days.Clear();
        view.RemoveAllViews();
        var first = month.AtDay(1);
        var inDays = (first.DayOfWeek.Value - calendar.FirstDayOfWeek.Value + 7) % 7;
        for (var i = 0; i < MaxRowCount * 7; i++)
        {
            var date = first.PlusDays(i - inDays);
            var owner = i < inDays ? DayOwner.PreviousMonth : date.MonthValue == month.MonthValue ? DayOwner.ThisMonth : DayOwner.NextMonth;
            var cell = LayoutInflater.From(view.Context).Inflate(DayViewResource(view), view, false);
            view.AddView(cell);
            var day = (new CalendarDay(date, owner), calendar.DayBinder.Create(cell));
            calendar.Days.Add(day);
            calendar.DayBinder.Bind(day.Item2, day.Item1);
        }

        // The scroll settles after the layout's binding.
        AndroidHost.Post(() => calendar.MonthScrollListener?.Invoke(new CalendarMonth(month)));
    }

    private static void Bind(Calendar calendar, Func<CalendarDay, bool> which) => AndroidHost.Post(() =>
    {
        foreach (var (day, container) in calendar.Days.Where(x => which(x.Day)).ToList())
            calendar.DayBinder.Bind(container, day);
    });
}

[JavaClass("com/solvovia/calendarview/model/CalendarDay")]
public class CalendarDayClass : JavaClass
{
    private readonly ConditionalWeakTable<global::Java.Lang.Object, object[]> days = new();

    public override void Construct(global::Java.Lang.Object self, string signature, object[] args) => days.Add(self, args);

    public override object Invoke(global::Java.Lang.Object self, string member, object[] args)
    {
        var day = days.GetValue(self, x => new object[2]);
        return member.Substring(0, member.IndexOf('.')) switch
        {
            "getDate" => day[0],
            "getDay" => ((LocalDate)day[0]).DayOfMonth,
            "getOwner" => day[1],
            _ => null,
        };
    }
}

[JavaClass("com/solvovia/calendarview/model/CalendarMonth")]
public class CalendarMonthClass : JavaClass
{
    private readonly ConditionalWeakTable<global::Java.Lang.Object, YearMonth> months = new();

    public override void Construct(global::Java.Lang.Object self, string signature, object[] args) => months.Add(self, (YearMonth)args[0]);

    public override object Invoke(global::Java.Lang.Object self, string member, object[] args)
    {
        var month = months.GetValue(self, x => null);
        return member.Substring(0, member.IndexOf('.')) switch
        {
            "getYearMonth" => month,
            "getYear" => month.Year,
            "getMonth" => month.MonthValue,
            _ => null,
        };
    }
}

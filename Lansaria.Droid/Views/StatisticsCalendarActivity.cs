/*
 * Shows a month calendar of level results. Each day is marked with up to four coloured dots by
 * learning type, and the selected day's results are listed below. The activity and its nested cell
 * container, day binder and month scroll listener share static fields: the calendar view, today,
 * the selected date, the header texts and resultsPerDay, which holds one month keyed by day of
 * month. On creation the current month is loaded before the calendar is set up. Scrolling to
 * another month reloads and redraws that month, and clicking a day updates the selection and the
 * list.
 */
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using CheeseBind;
using Google.Android.Material.AppBar;
using MvvmCross.ViewModels;
using Org.Threeten.BP;
using Org.Threeten.BP.Format;
using Org.Threeten.BP.Temporal;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Com.Solvovia.Calendarview.UI;
using Com.Solvovia.Calendarview.Model;
using Kotlin.Jvm.Functions;
using Android.Views;
using AndroidX.AppCompat.Widget;
using Microsoft.Maui.ApplicationModel;
using MvvmCross.DroidX.RecyclerView;
using Lansaria.Services;
using Lansaria.Core.ViewModel;

namespace Lansaria.Droid.Views
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop)]
    public class StatisticsCalendarActivity : BaseActivity<StatisticsCalendarViewModel>
    {
        protected override int ActivityId => Resource.Layout.activity_statistics_calendar;
        #pragma warning disable CS8618
        /// <summary>
        /// Static so the nested classes can reach it without an activity reference; it is
        /// reassigned on every creation once results have loaded.
        /// </summary>
        private static Com.Solvovia.Calendarview.CalendarView calendarView;
        /// <summary>
        /// Set once when the type is first used, not on each creation, so it stays fixed while the
        /// process lives.
        /// </summary>
        private static LocalDate today = LocalDate.Now();
        private static LocalDate selectedDate;
        /// <summary>
        /// Day number followed by the full month name, used for the header while a day is selected.
        /// </summary>
        private static DateTimeFormatter dayMonthTitleFormatter = DateTimeFormatter.OfPattern("d MMMM");
        /// <summary>
        /// Month number only; callers turn it into a name with ToMonthName.
        /// </summary>
        private static DateTimeFormatter monthTitleFormatter = DateTimeFormatter.OfPattern("M");
        [BindView(Resource.Id.recyclerView)]
        private MvxRecyclerView? recyclerView;
        [BindView(Resource.Id.appBarLayout)]
        private AppBarLayout? appBarLayout;
        public static TextView? yearText;
        public static TextView? monthText;
        protected override void OnCreate(Bundle? bundle)
        {
            base.OnCreate(bundle);

            OptimizeRecyclerView(recyclerView!);

            SetToolbar("Kalendarz", true);

            yearText = appBarLayout!.FindViewById<AppCompatTextView>(Resource.Id.exOneYearText);
            monthText = appBarLayout.FindViewById<AppCompatTextView>(Resource.Id.exOneMonthText);

            // Every creation starts with today selected.
            selectedDate = today;
            // Results are awaited before the calendar is set up, so the first binding of day cells
            // already finds the current month in resultsPerDay.
            RunOnUiThread(async () =>
            {
                await SetLevelResults();

                calendarView = FindViewById<Com.Solvovia.Calendarview.CalendarView>(Resource.Id.calendarView)!;

                YearMonth currentMonth = YearMonth.Now();
                DateTime minDate = ViewModel.OldestDate;
                // The calendar spans from the month of the oldest stored result up to the current
                // month.
                YearMonth startMonth = YearMonth.Of(minDate.Year, minDate.Month);
                // The first value of the threeten DayOfWeek enumeration is Monday, so weeks start
                // on Monday.
                Org.Threeten.BP.DayOfWeek firstDayOfWeek = Org.Threeten.BP.DayOfWeek.Values().First();
                calendarView!.Setup(startMonth, currentMonth, firstDayOfWeek);
                calendarView.DayBinder = new DayBinder(this);
                calendarView.MonthScrollListener = new MonthScrollListener(this);

                calendarView.ScrollToMonth(currentMonth);
                // Redraws the selected cell so it shows the selection highlight.
                calendarView.NotifyDateChanged(selectedDate);
            });
        }

        /// <summary>
        /// These are resource ids, not resolved colours, and they switch with the night mode
        /// setting.
        /// </summary>
        public static int PrimaryTextColor => SettingsService.IsNightMode ? Resource.Color.white : Resource.Color.text_color;
        public static int SecondaryTextColor => SettingsService.IsNightMode ? Resource.Color.quantum_grey500 : Resource.Color.quantum_grey300;

        /// <summary>
        /// Holds the views of one calendar cell; Bind stores the cell's day in day before any click
        /// can use it.
        /// </summary>
        public class DayViewContainer : ViewContainer, View.IOnClickListener
        {
            private readonly StatisticsCalendarActivity _activity;
            public CalendarDay? day;
            public TextView? textView;
            public View? blueDotView;
            public View? redDotView;
            public View? greenDotView;
            public View? orangeDotView;
            public DayViewContainer(View view, StatisticsCalendarActivity activity) : base(view)
            {
                _activity = activity;
                textView = view.FindViewById<TextView>(Resource.Id.exOneDayText);
                blueDotView = view.FindViewById<View>(Resource.Id.blueDotView);
                redDotView = view.FindViewById<View>(Resource.Id.redDotView);
                greenDotView = view.FindViewById<View>(Resource.Id.greenDotView);
                orangeDotView = view.FindViewById<View>(Resource.Id.orangeDotView);
                view.SetOnClickListener(this);
            }

            public void OnClick(View? v)
            {
                // Only days of the displayed month react, and only when a different date is
                // chosen. Both the new cell and the previous cell are redrawn so the highlight
                // moves. The list is filled from resultsPerDay, which holds the displayed month.
                if (day!.Owner == DayOwner.ThisMonth && !selectedDate.Equals(day.Date))
                {
                    LocalDate oldDate = selectedDate;
                    selectedDate = day.Date;
                    _activity.SetStatistics(day.Day);
                    calendarView.NotifyDayChanged(day);
                    calendarView.NotifyDateChanged(oldDate);
                    monthText!.Text = dayMonthTitleFormatter.Format(selectedDate);
                }
            }
        }

        private class DayBinder : Java.Lang.Object, IDayBinder
        {
            private readonly StatisticsCalendarActivity _activity;
            public DayBinder(StatisticsCalendarActivity activity)
            {
                _activity = activity;
            }
            /// <summary>
            /// Called for each cell as it is shown. Every branch sets both the text colour and the
            /// background, so nothing from an earlier bind of the same container remains.
            /// </summary>
            public void Bind(Java.Lang.Object container, CalendarDay day)
            {
                if (container is DayViewContainer dayViewContainer)
                {
                    dayViewContainer.day = day;
                    TextView? textView = dayViewContainer.textView;
                    textView!.Text = day.Date.DayOfMonth.ToString();
                    if (day.Owner == DayOwner.ThisMonth)
                    {
                        SetDots(dayViewContainer, day);
                        // Selection is checked before today, so a selected today gets the blue
                        // background, not the red one.
                        if (selectedDate.Equals(day.Date))
                        {
                            textView.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Platform.CurrentActivity, PrimaryTextColor))));
                            textView.SetBackgroundResource(Resource.Drawable.exone_blue_bg);
                        }
                        else if (today.ToString() == day.Date.ToString())
                        {
                            textView.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Platform.CurrentActivity, Resource.Color.white))));
                            textView.SetBackgroundResource(Resource.Drawable.exone_red_bg);
                        }
                        else
                        {
                            textView.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Platform.CurrentActivity, PrimaryTextColor))));
                            textView.Background = null;
                        }
                    }
                    else
                    {
                        textView.SetTextColor(Android.Content.Res.ColorStateList.ValueOf(new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(Platform.CurrentActivity, SecondaryTextColor))));
                        textView.Background = null;
                        ClearDots(dayViewContainer);
                    }
                }
            }
            private static void SetDots(DayViewContainer dayViewContainer, CalendarDay day)
            {
                // Looked up by day of month only, which works because resultsPerDay holds a single
                // month. Each learning type has its own dot: Listen blue, Speech red, Write green
                // and Quiz orange.
                if (resultsPerDay.ContainsKey(day.Day) && resultsPerDay[day.Day].Any())
                {
                    List<LevelResultStatisticModel> results = resultsPerDay[day.Day];

                    dayViewContainer.blueDotView!.Visibility = results.Any(x => x.LearnType.Equals(LearnType.Listen)) ? ViewStates.Visible : ViewStates.Gone;
                    dayViewContainer.redDotView!.Visibility = results.Any(x => x.LearnType.Equals(LearnType.Speech)) ? ViewStates.Visible : ViewStates.Gone;
                    dayViewContainer.greenDotView!.Visibility = results.Any(x => x.LearnType.Equals(LearnType.Write)) ? ViewStates.Visible : ViewStates.Gone;
                    dayViewContainer.orangeDotView!.Visibility = results.Any(x => x.LearnType.Equals(LearnType.Quiz)) ? ViewStates.Visible : ViewStates.Gone;
                }
                else
                {
                    ClearDots(dayViewContainer);
                }
            }

            private static void ClearDots(DayViewContainer dayViewContainer)
            {
                dayViewContainer.blueDotView!.Visibility = dayViewContainer.redDotView!.Visibility =
                            dayViewContainer.greenDotView!.Visibility = dayViewContainer.orangeDotView!.Visibility = ViewStates.Gone;
            }

            public Java.Lang.Object Create(View view)
                => new DayViewContainer(view, _activity);
        }

        /// <summary>
        /// The key, 1 to 31, is the day of month, and SetLevelResults replaces the whole content
        /// with one month at a time.
        /// </summary>
        private static Dictionary<int, List<LevelResultStatisticModel>> resultsPerDay = new();

        private class MonthScrollListener : Java.Lang.Object, IFunction1
        {
            private readonly StatisticsCalendarActivity _activity;
            public MonthScrollListener(StatisticsCalendarActivity activity)
            {
                _activity = activity;
            }
            /// <summary>
            /// The calendar calls this when the visible month changes; Kotlin Function1 needs a
            /// return value, hence Unit.
            /// </summary>
            public Java.Lang.Object? Invoke(Java.Lang.Object? month)
            {
                var calendarMonth = (CalendarMonth)month!;
                // True when the selected date lies in the month scrolled to.
                bool isCurrentMonth = selectedDate.Year == calendarMonth.Year && selectedDate.MonthValue == calendarMonth.Month;

                // Nothing is updated unless the calendar reports a maximum of six rows.
                if (calendarView.MaxRowCount == 6)
                {
                    yearText!.Text = calendarMonth.Year.ToString();
                    // In the selected month the header shows the selected day and month; in any
                    // other month it shows just the month name.
                    monthText!.Text = isCurrentMonth ? dayMonthTitleFormatter.Format(selectedDate) : monthTitleFormatter.Format(calendarMonth.YearMonth).ToMonthName();

                    _activity.RunOnUiThread(async () =>
                    {
                        await _activity.SetLevelResults(calendarMonth);

                        // The month's cells are redrawn once its results are loaded.
                        if (!isCurrentMonth)
                            calendarView.NotifyMonthChanged(calendarMonth.YearMonth);

                        // For the selected month the list is refilled for the selected day. For
                        // other months it is emptied and the empty message hidden, as no day is
                        // selected there.
                        if (isCurrentMonth)
                            _activity.SetStatistics(selectedDate.DayOfMonth);
                        else
                        {
                            _activity.ViewModel.LevelResults = new MvxObservableCollection<LevelResultStatisticModel>();
                            _activity.ViewModel.IsNoAddedItemsVisible = false;
                        }
                    });
                }

                return Kotlin.Unit.Instance;
            }
        }

        /// <summary>
        /// Loads one month of results into resultsPerDay: the month passed in, or the selected
        /// date's month when none is passed.
        /// </summary>
        private async Task SetLevelResults(CalendarMonth? calendarMonth = null)
        {
            // The dictionary is cleared once the month's results have arrived, so results from
            // another month, or from a load that overlapped this one, never mix into it.
            var year = selectedDate.Year;
            var month = selectedDate.MonthValue;

            if (calendarMonth is not null)
            {
                year = calendarMonth.Year;
                month = calendarMonth.Month;
            }

            var result = await ViewModel.GetLevelResultsByYearAndMonth(year, month);
            resultsPerDay.Clear();
            foreach(var levelResult in result)
            {
                // Each result gets a colour from its Result score. Grouping example: results on
                // days 3, 3 and 17 give key 3 with two models and key 17 with one.
                var model = new LevelResultStatisticModel(levelResult, Lansaria.Core.Helpers.GetCalendarProgressColor(levelResult.Result));
                if (!resultsPerDay.ContainsKey(levelResult.Date.Day))
                    resultsPerDay.Add(levelResult.Date.Day, new() { model });
                else
                    resultsPerDay[levelResult.Date.Day].Add(model);
            }
        }

        /// <summary>
        /// Fills the list for a day of the loaded month. An absent day gives an empty list with the
        /// no-items message shown; otherwise the day's results are listed newest first.
        /// </summary>
        private void SetStatistics(int day)
        {
            if (!resultsPerDay.ContainsKey(day))
            {
                ViewModel.LevelResults = new MvxObservableCollection<LevelResultStatisticModel>();
                ViewModel.IsNoAddedItemsVisible = true;
            }
            else
            {
                ViewModel.LevelResults = new MvxObservableCollection<LevelResultStatisticModel>(resultsPerDay[day].OrderByDescending(x => x.Date));
                ViewModel.IsNoAddedItemsVisible = !ViewModel.LevelResults.Any();
            }
        }
    }
}

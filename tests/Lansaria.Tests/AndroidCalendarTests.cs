using Android.App;
using Android.Views;
using Android.Widget;
using Com.Solvovia.Calendarview;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Example;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

/// <summary>
/// The statistics calendar and a past round's answers, through the Android app's start.
/// </summary>
public class AndroidCalendarTests
{
    /// <summary>
    /// The calendar, opened from the statistics tab after two rounds today.
    /// </summary>
    private static async Task<Device> OpenCalendar()
    {
        var device = AndroidStartTests.Start();
        device.Run("click privacyCheckBox");
        device.Run("click continueButton");
        device.Until(() => AndroidHost.Top is MainActivity);
        var results = Mvx.IoCProvider.Resolve<ILevelResultRepository>();
        foreach (var (learnType, correct) in new[] { (LearnType.Quiz, 3), (LearnType.Write, 1) })
            await results.Add(new LevelResultEntity(new LevelResultModel
            {
                SetId = Guid.NewGuid(), SetName = "Warzywa", LearnType = learnType, CorrectAnswers = correct, IncorrectAnswers = 4 - correct, Date = DateTime.UtcNow,
                SerializedProgress = "[{\"IsCorrect\":true,\"Question\":\"Pytanie: pomidor\",\"Answer\":\"Odpowiedź: tomato\"}]",
            }));
        device.Run("click menu_statistics");
        device.Run("menu menu_calendar");
        device.Until(() => AndroidHost.Top is StatisticsCalendarActivity && Texts("resultText").Length == 2);
        return device;
    }

    private static string[] Texts(string id) => Device.All(id).OfType<TextView>().Select(x => x.Text).ToArray();

    /// <summary>
    /// The day cells of the shown month, as (day text, cell) in calendar order.
    /// </summary>
    private static List<View> Cells() => ((ViewGroup)Device.All("calendarView").Single()).Children.ToList();

    private static string[] Dots(View cell) =>
        new[] { "orangeDotView", "blueDotView", "greenDotView", "redDotView" }.Where(x => cell.Tree().Single(v => v.Id == Android.Content.Res.Resources.Instance.GetId("Id", x)).Visibility == ViewStates.Visible).ToArray();

    [Fact]
    public async Task CalendarShowsTodaysResultsAndDotsNoneOnAnotherDayAndNoneOfThisMonthInAPastMonth()
    {
        var device = await OpenCalendar();
        var today = DateTime.Now;
        var todayCell = device.Ui(() => Cells().First(x => ((TextView)x.Tree().ElementAt(1)).Background?.Name == "exone_blue_bg"));
        Assert.Equal(today.Day.ToString(), device.Ui(() => ((TextView)todayCell.Tree().ElementAt(1)).Text));
        Assert.Equal(["orangeDotView", "greenDotView"], device.Ui(() => Dots(todayCell)));
        Assert.Equal(["75%", "25%"], device.Ui(() => Texts("resultText").Order().Reverse().ToArray()));

        var otherDay = device.Ui(() => Cells().IndexOf(todayCell)) + (today.Day > 1 ? 0 : 2);
        device.Run($"click exOneDayText {otherDay}");
        device.Until(() => Texts("resultText").Length == 0 && Device.All("noItemsText").Single().Visibility == ViewStates.Visible);

        var pastMonth = today.AddMonths(-1);
        device.Ui(() =>
        {
            ((CalendarView)Device.All("calendarView").Single()).ScrollToMonth(Org.Threeten.BP.YearMonth.Of(pastMonth.Year, pastMonth.Month));
            return true;
        });
        var first = new DateTime(pastMonth.Year, pastMonth.Month, 1);
        // The past month's results are in once its list is emptied and the message hidden.
        device.Until(() => Texts("exOneYearText").Single() == pastMonth.Year.ToString() && Texts("exOneDayText")[((int)first.DayOfWeek + 6) % 7] == "1"
            && Device.All("noItemsText").Single().Visibility == ViewStates.Gone);
        var day = Math.Min(today.Day, DateTime.DaysInMonth(first.Year, first.Month));
        device.Run($"click exOneDayText {((int)first.DayOfWeek + 6) % 7 + day}");
        device.Until(() => Texts("exOneMonthText").Single().StartsWith(day + " "));
        Assert.Equal((ViewStates.Visible, 0), device.Ui(() => (Device.All("noItemsText").Single().Visibility, Texts("resultText").Length)));
    }

    [Fact]
    public async Task ResultsAnswersOpenForProUsersOnlyWhileOthersGetAToast()
    {
        var device = await OpenCalendar();
        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Toasts.Contains("Aby wyświetlić szczegóły, aktywuj wersję PRO."));
        Assert.IsType<StatisticsCalendarActivity>(AndroidHost.Top);

        SettingsService.IsPro = true;
        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Top is StatisticsAnswersActivity && Texts("answerQuestion").SequenceEqual(["pomidor"]) && Texts("answerGiven").SequenceEqual(["tomato"]));
    }
}

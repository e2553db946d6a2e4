/*
 * Tests the statistics calendar end to end, starting the Android app on its main screen and
 * storing three level results through the repository resolved from Mvx.IoCProvider. Each test then
 * opens the calendar from the statistics tab, drives the UI with Device commands and reads it back
 * inside device.Ui. Cells of the month grid are addressed by number: Cell gives a date's 1-based
 * position in a grid whose weeks start on Monday, and Dots reads which coloured markers are
 * visible in that cell. The free-user test covers today's results, an empty day, the previous
 * month and the locked answers, and the pro test opens a round's answers.
 */
using Android.App;
using Android.Views;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Example;
using Lansaria.Models;
using MvvmCross;
using static Lansaria.Models.Enums;
using static Lansaria.Tests.AndroidStartTests;

namespace Lansaria.Tests;

/// <summary>
/// The statistics calendar and a past round's answers, through the Android app's start.
/// </summary>
public class AndroidCalendarTests
{
    /// <summary>
    /// Both values are fixed once, when the class is first used. AddMonths clamps to the last valid
    /// day, so 31 March gives 28 or 29 February, and the day is still a real cell of that month.
    /// </summary>
    private static readonly DateTime Today = DateTime.Now, LastMonth = Today.AddMonths(-1);

    /// <summary>
    /// The calendar, opened from the statistics tab after two rounds today and one a month ago.
    /// </summary>
    private static async Task<Device> OpenCalendar(bool ownsPro = false)
    {
        var device = StartOnMain(ownsPro);
        var results = Mvx.IoCProvider.Resolve<ILevelResultRepository>();
        // Each round has four answers because IncorrectAnswers is 4 - correct, so the rounds score
        // 3/4 = 75%, 1/4 = 25% and 2/4 = 50%. Today gets the Quiz and Write rounds and LastMonth
        // gets the Speech round.
        foreach (var (learnType, correct, date) in new[] { (LearnType.Quiz, 3, Today), (LearnType.Write, 1, Today), (LearnType.Speech, 2, LastMonth) })
            await results.Add(new LevelResultEntity(new LevelResultModel
            {
                SetId = Guid.NewGuid(), SetName = "Warzywa", LearnType = learnType, CorrectAnswers = correct, IncorrectAnswers = 4 - correct,
                SerializedProgress = "[{\"IsCorrect\":true,\"Question\":\"Pytanie: pomidor\",\"Answer\":\"Odpowiedź: tomato\"}]",
            }) { Date = date });
        device.Run("click menu_statistics");
        device.Run("menu menu_calendar");
        // The calendar counts as ready only when it is on top and lists today's two rounds.
        device.Until(() => AndroidHost.Top is StatisticsCalendarActivity && Texts("resultText").Length == 2);
        return device;
    }

    /// <summary>
    /// The day cell of a date of the shown month (weeks start on Monday).
    /// </summary>
    private static int Cell(DateTime date) => ((int)new DateTime(date.Year, date.Month, 1).DayOfWeek + 6) % 7 + date.Day;

    /// <summary>
    /// Each dot id is looked up across all cells and read at index cell - 1. The result always
    /// keeps the fixed order orange, blue, green, red, so the assertions can compare arrays
    /// directly. For example, in a month whose first day is a Wednesday, (3 + 6) % 7 = 2 in Cell,
    /// so day 10 is cell 12 and is read at index 11.
    /// </summary>
    private static string[] Dots(int cell) =>
        new[] { "orangeDotView", "blueDotView", "greenDotView", "redDotView" }.Where(x => Device.All(x).ElementAt(cell - 1).Visibility == ViewStates.Visible).ToArray();

    [Fact]
    public async Task CalendarShowsTheResultsOfADayWithTheirDotsInThisMonthAndASwipedToPastOneAndOpensNoAnswersForFreeUsers()
    {
        var device = await OpenCalendar();
        // Today's Quiz and Write rounds are expected as the orange and green dots.
        Assert.Equal(["orangeDotView", "greenDotView"], device.Ui(() => Dots(Cell(Today))));
        // The rows are sorted descending as strings, so the check does not depend on the order in
        // which the list shows the two rounds.
        Assert.Equal(["75%", "25%"], device.Ui(() => Texts("resultText").Order().Reverse().ToArray()));
        // This picks a neighbouring day of the same month that has no rounds: the day before, or
        // the day after when today is the 1st.
        var otherDay = Today.Day > 1 ? Cell(Today) - 1 : Cell(Today) + 1;
        device.Run($"click exOneDayText {otherDay}");
        device.Until(() => Texts("resultText").Length == 0 && Device.All("noItemsText").Single().Visibility == ViewStates.Visible);

        // The swiped-to month shows its own round's dot as soon as its results are in.
        device.Run("swipe calendarView -1");
        // The previous month counts as shown once the cell at LastMonth's position holds its day
        // number.
        device.Until(() => Texts("exOneDayText")[Cell(LastMonth) - 1] == LastMonth.Day.ToString() && Device.All("noItemsText").Single().Visibility == ViewStates.Gone);
        // The dots are awaited before the exact set is asserted, so the assertion does not read a
        // grid whose results are still loading.
        device.Until(() => Dots(Cell(LastMonth)).Length > 0);
        Assert.Equal(["redDotView"], device.Ui(() => Dots(Cell(LastMonth))));
        // None of the other 41 of the 42 cells (six weeks of seven days) may carry a dot.
        Assert.Empty(device.Ui(() => Enumerable.Range(1, 42).Where(x => x != Cell(LastMonth)).SelectMany(Dots)));
        device.Run($"click exOneDayText {Cell(LastMonth)}");
        // Last month's single round was 2 of 4 correct.
        device.Until(() => Texts("resultText").SequenceEqual(["50%"]));

        // For a free user, tapping the first result only shows the toast, and the calendar stays
        // on top.
        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Toasts.Contains("Aby wyświetlić szczegóły, aktywuj wersję PRO."));
        Assert.IsType<StatisticsCalendarActivity>(AndroidHost.Top);
    }

    [Fact]
    public async Task ResultsAnswersOpenForProUsers()
    {
        var device = await OpenCalendar(ownsPro: true);
        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Top is StatisticsAnswersActivity);
        // The stored answer text carries label prefixes, but these two views are expected to read
        // just the word and its translation.
        Assert.Equal("pomidor tomato", device.Ui(() => string.Join(" ", Texts("answerQuestion").Concat(Texts("answerGiven")))));
    }
}

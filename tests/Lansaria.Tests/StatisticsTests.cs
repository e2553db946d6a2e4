/*
 * Seeds level results of different ages and modes, then opens the statistics screen and reads its
 * rows for each period. The rows are computed in the background, so each read clears Statistics
 * and waits for a new list. Finally a new result is added and RefreshStatisticsMessage is
 * published to check that the screen reloads.
 */
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross.Plugin.Messenger;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class StatisticsTests
{
    private static async Task AddResult(TestApp app, LearnType learnType, int correct, int incorrect, int seconds, DateTime date, string serializedProgress = null)
    {
        // Each result gets a random SetId. Date is overwritten after construction so results can
        // be placed days in the past.
        var result = new LevelResultEntity(new LevelResultModel { SetId = Guid.NewGuid(), SetName = "Zwierzęta", LearnType = learnType, CorrectAnswers = correct, IncorrectAnswers = incorrect, LevelTime = TimeSpan.FromSeconds(seconds), SerializedProgress = serializedProgress });
        result.Date = date;
        await app.Resolve<ILevelResultRepository>().Add(result);
    }

    [Fact]
    public async Task StatisticsSumAnswersRoundsAndTimePerPeriodAndModeAndRefreshAfterARound()
    {
        using var app = new TestApp();
        await AddResult(app, LearnType.Quiz, 3, 1, 60, DateTime.Now);
        await AddResult(app, LearnType.Write, 2, 2, 30, DateTime.Now);
        await AddResult(app, LearnType.Listen, 5, 0, 120, DateTime.Now.AddDays(-3));
        await AddResult(app, LearnType.Speech, 1, 1, 10, DateTime.Now.AddDays(-20));
        await AddResult(app, LearnType.Quiz, 4, 0, 3600, DateTime.Now.AddDays(-60));
        await app.Navigation.Navigate<StatisticsViewModel>();
        var statistics = await app.Shown<StatisticsViewModel>();
        // Statistics is cleared first so Until waits for the new list and not the old one. Each
        // row becomes name, correct, incorrect, completed rounds and time text.
        async Task<List<(string, int, int, int, string)>> Rows(StatisticType type)
        {
            statistics.Statistics = null;
            statistics.InitData(type, true);
            await TestApp.Until(() => statistics.Statistics != null);
            return statistics.Statistics.Select(x => (x.Name, x.CorrectAnswersValue, x.IncorrectAnswersValue, x.CompletedStudiesValue, x.StudyTimeValue)).ToList();
        }

        // Today holds Quiz 3/1 over 60 s and Write 2/2 over 30 s. The totals are 5/3/2 and 90 s,
        // shown as "1 min 30 s", and modes with no results show 0 and "-".
        Assert.Equal(new[]
        {
            ("Wszystkie nauki:", 5, 3, 2, "1 min 30 s"), ("Quiz:", 3, 1, 1, "1 min "), ("Nauka ze słuchu:", 0, 0, 0, "-"), ("Nauka pisania:", 2, 2, 1, "30 s"), ("Nauka wymowy", 0, 0, 0, "-"),
        }, await Rows(StatisticType.Daily));
        Assert.Equal("Statystyki: dziś", statistics.StatisticsText);
        // The week adds the Listen result from 3 days ago (5/0, 120 s), giving 10/3/3 and 210 s,
        // shown as "3 min 30 s".
        Assert.Equal(("Wszystkie nauki:", 10, 3, 3, "3 min 30 s"), (await Rows(StatisticType.Weekly))[0]);
        // The month takes in the Speech result from 20 days ago at row index 4.
        Assert.Equal(("Nauka wymowy", 1, 1, 1, "10 s"), (await Rows(StatisticType.Monthly))[4]);
        // Over all time the Quiz row adds the 60-day-old 4/0 over 3600 s, giving 7/1/2 and 3660 s,
        // shown as "1 h 1 min ".
        Assert.Equal(("Quiz:", 7, 1, 2, "1 h 1 min "), (await Rows(StatisticType.All))[1]);
        Assert.Equal("Statystyki: od początku", statistics.StatisticsText);

        await AddResult(app, LearnType.Speech, 6, 0, 5, DateTime.Now);
        statistics.Statistics = null;
        app.Resolve<IMvxMessenger>().Publish(new RefreshStatisticsMessage(this));
        await TestApp.Until(() => statistics.Statistics != null);
        // The row shows 6, not 1+6, so the reload after the message does not count the 20-day-old
        // Speech result.
        Assert.Equal(6, statistics.Statistics[4].CorrectAnswersValue);
    }
}

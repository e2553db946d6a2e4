/*
 * Checks the category set list and the round summary through TestApp, which seeds sets, navigates
 * between view models and waits with Until for asynchronous loading. Sets are seeded with AddSet,
 * then changed and saved through the set repository. Each view model's result is compared with
 * what the repository stores. The summary test also sets SettingsService state, namely the last ad
 * time and PRO, to choose between showing an ad and finishing.
 */
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross.Plugin.Messenger;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class BrowseTests
{
    private static readonly (string, string)[] Words = { ("pies", "dog"), ("kot", "cat"), ("koń", "horse"), ("krowa", "cow") };

    [Fact]
    public async Task SetsOfACategoryListStarredFirstSearchSaveTheStarAndOpenTheLearnScreen()
    {
        using var app = new TestApp();
        var category = new CategoryEntity { Id = Guid.NewGuid(), Name = "Zwierzęta" };
        foreach (var name in new[] { "Domowe", "Dzikie", "Ptaki" })
        {
            // Each set gets its category and star after it is added, and Update saves them; only
            // Ptaki starts starred.
            var set = await app.AddSet(SetType.Application, name, null, Words);
            set.CategoryId = category.Id;
            set.IsStarred = name == "Ptaki";
            await app.Resolve<ISetRepository>().Update(set);
        }
        // This set has no category, so it must not appear in the list.
        await app.AddSet(SetType.Application, "Inna kategoria", null, Words);

        await app.Navigation.Navigate<SetViewModel, CategoryModel>(new CategoryModel(category, null));
        var sets = await app.Shown<SetViewModel>();
        await TestApp.Until(() => sets.Sets != null);
        // Starred sets come first.
        Assert.Equal(new[] { "Ptaki", "Domowe", "Dzikie" }, sets.Sets.Select(x => x.Name));

        // Starring Dzikie moves it to the top and saves it, so two sets of the category are now
        // starred.
        sets.Sets.Single(x => x.Name == "Dzikie").UpdateStarredCommand.Execute();
        await TestApp.Until(() => sets.Sets[0].Name == "Dzikie");
        Assert.Equal(2, (await app.Resolve<ISetRepository>().GetAll(category.Id)).Count(x => x.IsStarred));
        sets.Search("Dzi");
        Assert.Equal(new[] { "Dzikie" }, sets.Sets.Select(x => x.Name));
        sets.Search("");
        // Clearing the search shows every set again, with the newly starred Dzikie ahead of Ptaki.
        Assert.Equal(new[] { "Dzikie", "Ptaki", "Domowe" }, sets.Sets.Select(x => x.Name));

        await sets.SelectSetCommand.ExecuteAsync(sets.Sets[0]);
        Assert.Equal("Dzikie", (await app.Shown<LearnTypeViewModel>()).Model.Name);
    }

    [Fact]
    public async Task SummaryShowsTheRoundAndContinuesThroughAnAdAtMostEveryTwoMinutesForFreeUsers()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Zwierzęta", null, Words);
        await app.Navigation.Navigate<LevelSummaryViewModel, LevelResultModel>(new LevelResultModel { SetId = set.Id, SetName = set.Name, CorrectAnswers = 3, IncorrectAnswers = 1, LevelTime = TimeSpan.FromSeconds(65) });
        var summary = await app.Shown<LevelSummaryViewModel>();
        // 65 s shows as 01:05, and 3 right out of 4 answers gives 75.0.
        Assert.Equal(("Czas: 01:05", 75.0), (summary.TimeText, summary.PercentageResult));
        int ads = 0, finished = 0;
        summary.ShowAdEvent += (sender, e) => ads++;
        summary.FinishEvent += (sender, e) => finished++;

        // With no recent ad, continuing raises ShowAdEvent instead of FinishEvent.
        summary.ContinueCommand.Execute();
        Assert.Equal((1, 0), (ads, finished));
        // An ad shown just now falls within two minutes, so the screen finishes without one.
        SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow;
        summary.ContinueCommand.Execute();
        Assert.Equal((1, 1), (ads, finished));
        // An ad three minutes ago would allow another, but PRO users get none.
        SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow.AddMinutes(-3);
        await app.RestorePro();
        summary.ContinueCommand.Execute();
        Assert.Equal((1, 2), (ads, finished));

        // The set entity loads after the screen shows, so the favourite toggle waits for it. The
        // stored flag is polled because UpdateFavoriteState is not awaited.
        await TestApp.Until(() => summary.SetEntity != null);
        summary.UpdateFavoriteState();
        await TestApp.Until(() => app.Resolve<ISetRepository>().GetById(set.Id).Result.IsFavorite);
    }
}

using System.Drawing;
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
    public async Task CategoriesListStarredFirstSearchSaveTheStarAndOpenTheirSets()
    {
        using var app = new TestApp();
        var repository = app.Resolve<ICategoryRepository>();
        await repository.Add(new List<CategoryEntity>
        {
            new() { Id = Guid.NewGuid(), Name = "Zwierzęta" },
            new() { Id = Guid.NewGuid(), Name = "Dom" },
            new() { Id = Guid.NewGuid(), Name = "Jedzenie", IsStarred = true },
        });
        await app.Navigation.Navigate<CategoryViewModel>();
        var categories = await app.Shown<CategoryViewModel>();
        categories.InitData();
        await TestApp.Until(() => categories.Categories != null);
        Assert.Equal(new[] { "Jedzenie", "Dom", "Zwierzęta" }, categories.Categories.Select(x => x.Name));

        categories.Search("Zwierz");
        Assert.Equal(new[] { "Zwierzęta" }, categories.Categories.Select(x => x.Name));
        categories.Search("");
        categories.Categories.Single(x => x.Name == "Zwierzęta").UpdateStarredCommand.Execute();
        await TestApp.Until(() => categories.Categories[1].Name == "Zwierzęta");
        Assert.Equal(2, (await repository.GetAll()).Count(x => x.IsStarred));
        categories.Search("Jedz");
        categories.Search("");
        Assert.Equal(new[] { "Jedzenie", "Zwierzęta", "Dom" }, categories.Categories.Select(x => x.Name));

        await categories.SelectCategoryCommand.ExecuteAsync(categories.Categories[0]);
        Assert.Equal("Jedzenie", (await app.Shown<SetViewModel>()).CategoryModel.Name);
    }

    [Fact]
    public async Task SetsOfACategoryListStarredFirstSearchSaveTheStarAndOpenTheLearnScreen()
    {
        using var app = new TestApp();
        var category = new CategoryEntity { Id = Guid.NewGuid(), Name = "Zwierzęta" };
        foreach (var name in new[] { "Domowe", "Dzikie", "Ptaki" })
        {
            var set = await app.AddSet(SetType.Application, name, null, Words);
            set.CategoryId = category.Id;
            set.IsStarred = name == "Ptaki";
            await app.Resolve<ISetRepository>().Update(set);
        }
        await app.AddSet(SetType.Application, "Inna kategoria", null, Words);

        await app.Navigation.Navigate<SetViewModel, CategoryModel>(new CategoryModel(category, null));
        var sets = await app.Shown<SetViewModel>();
        await TestApp.Until(() => sets.Sets != null);
        Assert.Equal(new[] { "Ptaki", "Domowe", "Dzikie" }, sets.Sets.Select(x => x.Name));

        sets.Sets.Single(x => x.Name == "Dzikie").UpdateStarredCommand.Execute();
        await TestApp.Until(() => sets.Sets[0].Name == "Dzikie");
        Assert.Equal(2, (await app.Resolve<ISetRepository>().GetAll(category.Id)).Count(x => x.IsStarred));
        sets.Search("Dzi");
        Assert.Equal(new[] { "Dzikie" }, sets.Sets.Select(x => x.Name));
        sets.Search("");
        Assert.Equal(new[] { "Dzikie", "Ptaki", "Domowe" }, sets.Sets.Select(x => x.Name));

        await sets.SelectSetCommand.ExecuteAsync(sets.Sets[0]);
        Assert.Equal("Dzikie", (await app.Shown<LearnTypeViewModel>()).Model.Name);
    }

    [Fact]
    public async Task LearnScreenShowsTheShareOfWordsAnsweredRightPerModeAndSavesTheFavourite()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Zwierzęta", null, Words);
        set.Words[0].QuizCorrectAnswers = 2;
        set.Words[1].QuizCorrectAnswers = 1;
        set.Words[1].WriteIncorrectAnswers = 3;
        await app.Resolve<IWordRepository>().Update(set.Words);

        await app.Navigation.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { ManageSetItemModel = new ManageSetItemModel(set) });
        var learnType = await app.Shown<LearnTypeViewModel>();
        await TestApp.Until(() => learnType.IsSpeechLearnProgressVisible == false && learnType.SpeechLearnProgress != null);
        Assert.Equal(("50 %", true, Color.FromArgb(255, 255, 0)), (learnType.QuizLearnProgress, learnType.IsQuizLearnProgressVisible, learnType.QuizLearnProgressColor));
        Assert.Equal(("0 %", false, Color.FromArgb(255, 0, 0)), (learnType.WriteLearnProgress, learnType.IsWriteLearnProgressVisible, learnType.WriteLearnProgressColor));

        learnType.UpdateFavoriteState();
        await TestApp.Until(() => app.Resolve<ISetRepository>().GetById(set.Id).Result.IsFavorite);
    }

    [Fact]
    public async Task FavouritesListFavouriteSetsSearchRemoveWithUndoAndOpen()
    {
        using var app = new TestApp();
        var repository = app.Resolve<ISetRepository>();
        foreach (var name in new[] { "Owoce", "Meble", "Kolory" })
        {
            var set = await app.AddSet(SetType.Application, name, null, Words);
            set.IsFavorite = name != "Kolory";
            await repository.Update(set);
        }
        await app.Navigation.Navigate<FavoriteViewModel>();
        var favorites = await app.Shown<FavoriteViewModel>();
        string removed = null;
        favorites.DeleteSetEvent += (sender, name) => removed = name;
        favorites.InitData();
        await TestApp.Until(() => favorites.Sets != null);
        Assert.Equal(new[] { "Meble", "Owoce" }, favorites.Sets.Select(x => x.Name));

        favorites.Search("Meb");
        favorites.Sets[0].DeleteCommand.Execute();
        await TestApp.Until(() => removed == "Meble");
        Assert.Single(await repository.GetAll(SetType.All), x => x.IsFavorite);
        favorites.RestoreRemovedItem();
        await TestApp.Until(() => favorites.Sets.Count == 2);
        Assert.Equal(new[] { "Meble", "Owoce" }, favorites.Sets.Select(x => x.Name));
        Assert.Equal(2, (await repository.GetAll(SetType.All)).Count(x => x.IsFavorite));

        await favorites.SelectSetCommand.ExecuteAsync(favorites.Sets.First(x => x.Name == "Meble"));
        Assert.Equal("Meble", (await app.Shown<LearnTypeViewModel>()).Model.Name);
    }

    [Fact]
    public async Task SummaryShowsTheRoundAndContinuesThroughAnAdAtMostEveryTwoMinutesForFreeUsers()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Zwierzęta", null, Words);
        await app.Navigation.Navigate<LevelSummaryViewModel, LevelResultModel>(new LevelResultModel { SetId = set.Id, SetName = set.Name, CorrectAnswers = 3, IncorrectAnswers = 1, LevelTime = TimeSpan.FromSeconds(65) });
        var summary = await app.Shown<LevelSummaryViewModel>();
        Assert.Equal(("Czas: 01:05", 75.0), (summary.TimeText, summary.PercentageResult));
        int ads = 0, finished = 0;
        summary.ShowAdEvent += (sender, e) => ads++;
        summary.FinishEvent += (sender, e) => finished++;

        summary.ContinueCommand.Execute();
        Assert.Equal((1, 0), (ads, finished));
        SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow;
        summary.ContinueCommand.Execute();
        Assert.Equal((1, 1), (ads, finished));
        SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow.AddMinutes(-3);
        SettingsService.IsPro = true;
        summary.ContinueCommand.Execute();
        Assert.Equal((1, 2), (ads, finished));

        await TestApp.Until(() => summary.SetEntity != null);
        summary.UpdateFavoriteState();
        await TestApp.Until(() => app.Resolve<ISetRepository>().GetById(set.Id).Result.IsFavorite);
    }
}

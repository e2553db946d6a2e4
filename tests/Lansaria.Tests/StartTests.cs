/*
 * Drives the app's start flow from end to end through TestApp. Starting the app shows
 * UpdateViewModel, StartUpdate runs the work, and PrivacyViewModel then leads on to MainViewModel.
 * SettingsService values live in the settings file inside each TestApp's own folder, so every test
 * starts from a first run. The tests check what a second start keeps, and how the main screen
 * reacts to being offline and to PRO.
 */
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross.ViewModels;

namespace Lansaria.Tests;

public class StartTests
{
    [Fact]
    public async Task FirstStartGoesToMainWithTheBackStackClearedAndASecondStartRetriesTheConnectionAndImportsNothing()
    {
        using var app = new TestApp();
        await app.Resolve<IMvxAppStart>().StartAsync();
        (await app.Shown<UpdateViewModel>()).StartUpdate();
        var privacy = await app.Shown<PrivacyViewModel>();
        // After the first start: one run counted, the purchase check done, and no PRO.
        Assert.Equal(1, SettingsService.AppRunCount);
        Assert.True(SettingsService.IsPurchaseValidated);
        Assert.False(SettingsService.IsPro);

        privacy.IsPrivacyPolicyConfirmed = true;
        await privacy.ContinueCommand.ExecuteAsync();
        var main = app.Presenter.Shown.Single(x => x.ViewModel is MainViewModel);
        // The bundle value for ClearBackStack is the string "True", not a bool.
        Assert.Equal("True", main.Bundle.Data["ClearBackStack"]);

        var word = (await app.Connection.Table<WordEntity>().ToListAsync()).First();
        // Word progress is set here so the second start can show that existing rows are left as
        // they are.
        word.QuizCorrectAnswers = 3;
        await app.Connection.UpdateAsync(word);
        // Going offline makes the second update raise the connection popup instead of continuing.
        app.Helper.IsConnected = false;
        await app.Resolve<IMvxAppStart>().StartAsync();
        app.Presenter.Shown.Last().ViewModel.As<UpdateViewModel>().StartUpdate();
        await TestApp.Until(() => app.Popups.Popups.Any());
        Assert.Equal("Błąd połączenia", app.Popups.Popups.Single().Title);
        app.Helper.IsConnected = true;
        // Connectivity is restored first, then the popup's first button action is invoked, which
        // retries the update.
        app.Popups.Popups.Single().First();

        // A second MainViewModel shows that the retry reached the main screen.
        await TestApp.Until(() => app.Presenter.Shown.Count(x => x.ViewModel is MainViewModel) == 2);
        Assert.Equal(3, (await app.Connection.GetAsync<WordEntity>(word.Id)).QuizCorrectAnswers);
        Assert.Equal(2, SettingsService.AppRunCount);
    }

    [Fact]
    public async Task ReImportKeepsTheDataOnceAndTheFavouriteAndStarredFlags()
    {
        using var app = new TestApp();
        await app.Resolve<IMvxAppStart>().StartAsync();
        (await app.Shown<UpdateViewModel>()).StartUpdate();
        await app.Shown<PrivacyViewModel>();
        var sets = app.Resolve<ISetRepository>();
        var all = await sets.GetAll(Enums.SetType.Application);
        all[0].IsFavorite = true;
        all[1].IsStarred = true;
        await sets.Update(all[0]);
        await sets.Update(all[1]);
        var category = (await app.Resolve<ICategoryRepository>().GetAll())[2];
        category.IsStarred = true;
        await app.Resolve<ICategoryRepository>().Update(category);
        // Resetting the stored version to 0 makes the next start run the import again.
        SettingsService.CurrentVersion = 0;

        await app.Resolve<IMvxAppStart>().StartAsync();
        app.Presenter.Shown.Last().ViewModel.As<UpdateViewModel>().StartUpdate();
        // A second privacy screen marks the end of the re-import.
        await TestApp.Until(() => app.Presenter.Shown.Count(x => x.ViewModel is PrivacyViewModel) == 2);

        Assert.Equal(3, (await app.Resolve<ICategoryRepository>().GetAll()).Count);
        Assert.Equal(49, await app.Connection.Table<WordEntity>().CountAsync());
        Assert.Equal(Constants.REQUIRED_VERSION, SettingsService.CurrentVersion);
        Assert.True((await sets.GetById(all[0].Id)).IsFavorite);
        Assert.True((await sets.GetById(all[1].Id)).IsStarred);
        // Only the two sets flagged above carry a flag afterwards.
        Assert.Equal(2, (await sets.GetAll(Enums.SetType.All)).Count(x => x.IsFavorite || x.IsStarred));
        Assert.Equal(new[] { category.Id }, (await app.Resolve<ICategoryRepository>().GetAll()).Where(x => x.IsStarred).Select(x => x.Id));
    }

    [Fact]
    public async Task MainOpensTheFiveTabsAndWarnsFreeUsersOffline()
    {
        using var app = new TestApp();
        app.Helper.IsConnected = false;
        await app.Navigation.Navigate<MainViewModel>();
        // A free user who is offline gets exactly one popup on reaching main.
        Assert.Equal("Błąd połączenia", app.Popups.Popups.Single().Title);

        await app.RestorePro();
        await app.Navigation.Navigate<MainViewModel>();
        // After RestorePro, navigating again while still offline adds no second popup.
        Assert.Single(app.Popups.Popups);

        await (await app.Shown<MainViewModel>()).ShowInitialViewModelsCommand.ExecuteAsync();
        // The order is: the first main, the settings screen opened by RestorePro, the second main,
        // and then the five tabs in the order the command shows them.
        Assert.Equal(new[] { "MainViewModel", "SettingsViewModel", "MainViewModel", "CategoryViewModel", "ManageFolderSetsViewModel", "FavoriteViewModel", "StatisticsViewModel", "SettingsViewModel" },
            app.Presenter.Shown.Select(x => x.ViewModel.GetType().Name));
    }
}

internal static class ViewModelExtensions
{
    /// <summary>
    /// A plain cast, so the wrong view model type throws InvalidCastException.
    /// </summary>
    public static T As<T>(this IMvxViewModel viewModel) => (T)viewModel;
}

/*
 * Drives the Android app from StartOnMain through the main screen's tabs by sending text commands
 * to a Device (click, item, text, menu, swipe, back, button), then waiting with Until for the
 * expected screen state before the next step. Until polls a condition, so every command that
 * changes screens or lists is followed by a wait; asserting straight after a command would race
 * the UI. On-screen values are read through Texts and device.Ui, while AndroidHost reports the top
 * activity, toasts, snackbars, dialogs and requests to other apps. Some tests also check the
 * repositories resolved from Mvx.IoCProvider to confirm that a UI action was stored.
 */
using Android.App;
using Android.Views;
using AndroidX.AppCompat.App;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Example;
using Lansaria.Models;
using Lansaria.Services;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using Plugin.InAppBilling;
using static Lansaria.Models.Enums;
using static Lansaria.Tests.AndroidStartTests;

namespace Lansaria.Tests;

/// <summary>
/// The main screen's tabs and the screens they open, through the Android app's own start.
/// </summary>
public class AndroidMainTests
{
    /// <summary>
    /// Opens the N-th category's N-th set on its learn screen.
    /// </summary>
    internal static void OpenSet(Device device, int category, int set)
    {
        // Row numbers in item commands start at 1, so OpenSet(device, 2, 2) taps the second
        // category and then that category's second set.
        device.Run($"item recyclerView {category}");
        // The set screen can be on top before its list is filled; waiting for at least `set` rows
        // keeps the second tap from missing its row.
        device.Until(() => AndroidHost.Top is SetActivity && Texts("setName").Length >= set);
        device.Run($"item recyclerView {set}");
        device.Until(() => AndroidHost.Top is LearnTypeActivity);
    }

    [Fact]
    public async Task CategoriesFromTheBundledDataAreStarredSearchedAndOpenToTheirSets()
    {
        var device = StartOnMain();
        Assert.Equal(["Dom", "Jedzenie", "Zwierzęta"], device.Ui(() => Texts("categoryName")));

        // Starring the third category, Zwierzęta, moves it to the top; the repository check shows
        // the star was saved, not only redrawn.
        device.Run("click starImage 3");
        device.Until(() => Texts("categoryName")[0] == "Zwierzęta");
        Assert.Equal(["Zwierzęta"], (await Mvx.IoCProvider.Resolve<ICategoryRepository>().GetAll()).Where(x => x.IsStarred).Select(x => x.Name));
        device.Run("text menu_search Jedz");
        device.Until(() => Texts("categoryName").SequenceEqual(["Jedzenie"]));
        // A search command with no text clears the filter, after which the starred category stays
        // first and the rest keep their order.
        device.Run("text menu_search");
        device.Until(() => Texts("categoryName").Length == 3);
        Assert.Equal(["Zwierzęta", "Dom", "Jedzenie"], device.Ui(() => Texts("categoryName")));

        // With the list now Zwierzęta, Dom, Jedzenie, row 3 is Jedzenie, whose sets are Napoje,
        // Owoce and Warzywa.
        device.Run("item recyclerView 3");
        device.Until(() => AndroidHost.Top is SetActivity && Texts("setName").Length == 3);
        Assert.Equal(["Napoje", "Owoce", "Warzywa"], device.Ui(() => Texts("setName")));
    }

    [Fact]
    public async Task OwnFolderAndSetAreMadeListedEditedAndDeletedWithUndo()
    {
        var device = StartOnMain();
        device.Run("click menu_menager");
        // The empty-state text shows because no own folders or sets exist yet.
        device.Until(() => Device.All("noItemsText").Single().Visibility == ViewStates.Visible);
        // The add menu closes when the tab's screen leaves for the set editor.
        Run(device, "click fab", "click tvCreateSet");
        device.Until(() => AndroidHost.Top is ManageSetActivity);
        device.Run("back");
        device.Until(() => AndroidHost.Top is MainActivity);
        Assert.Equal(ViewStates.Gone, device.Ui(() => Device.All("fabSheet").Single().Visibility));
        // A folder with an empty name is refused with a toast; the next line creates it with a
        // name.
        Run(device, "click fab", "click tvCreateFolder", "click actionButton");
        device.Until(() => AndroidHost.Toasts.Contains("Nazwa nie może być pusta."));
        Run(device, "click fab", "click tvCreateFolder", "text textInputEditText Rośliny", "click actionButton");
        device.Until(() => Texts("textViewName").SequenceEqual(["Rośliny"]));

        // Adding a set from inside the folder preselects that folder in the editor.
        Run(device, "item recyclerView 1", "click addSetButton");
        device.Until(() => AndroidHost.Top is ManageSetActivity && Device.All("autoCompleteTextView").OfType<Android.Widget.TextView>().Single().Text == "Rośliny");
        device.Run("text nameEditText Drzewa");
        // Of these seven pairs, the blank one is refused as incomplete and (dąb, " oak") as
        // already added, so spaces around a word do not make it new; five pairs are saved.
        foreach (var (polish, english) in new[] { ("dąb", "oak"), ("buk", "beech"), ("sosna", "pine"), ("brzoza", "birch"), ("  ", "  "), ("dąb", " oak"), ("klon", "maple") })
            Run(device, "click newWordButton", "text polishWordEditText " + polish, "text englishWordEditText " + english, "click addWordButton", "click cancelWordButton");
        device.Run("click saveButton");
        device.Until(() => AndroidHost.Top is ManageSetsActivity && Texts("textViewWordsCount").SequenceEqual(["Liczba słówek: 5"]));
        // Toasts gather over the whole test, so the first one is still the empty folder name from
        // earlier.
        Assert.Equal(["Nazwa nie może być pusta.", "Wypełnij wszystkie pola.", "Wprowadzone tłumaczenie zostało już dodane.", "Zestaw został dodany"], AndroidHost.Toasts);

        Run(device, "click imageViewMenu 1", "menu buttonEdit");
        device.Until(() => AndroidHost.Top is ManageSetActivity && Texts("textViewEnglishValue").Length == 5);
        device.Run("back");
        Run(device, "click imageViewMenu 1", "menu buttonRemove");
        device.Until(() => AndroidHost.Snackbars.Any(x => x.Text == "Usunięto: Drzewa") && Texts("textViewName").Length == 0);
        // Pressing button 1 while the removal snackbar shows brings the set back, and the
        // repository still holds just one own set.
        device.Run("button 1");
        device.Until(() => Texts("textViewName").SequenceEqual(["Drzewa"]));
        Assert.Single(await Mvx.IoCProvider.Resolve<ISetRepository>().GetAll(SetType.Custom));
    }

    [Fact]
    public void FavouriteSetFromItsLearnScreenIsListedRemovedWithUndoOnItsOwnScreenAndOpened()
    {
        var device = StartOnMain();
        // Nothing is starred in this test, so category 2 is Jedzenie and its set 2 is Owoce.
        OpenSet(device, 2, 2);
        // Marks the set as a favourite from its learn screen, goes back twice to the main screen
        // and opens the favourites tab.
        Run(device, "menu menu_favorite", "back", "back", "click menu_favorite");
        device.Until(() => Texts("setName").SequenceEqual(["Owoce"]));

        // Swiping the row removes the favourite and shows an undo snackbar.
        device.Run("swipe recyclerView 1");
        device.Until(() => Texts("setName").Length == 0 && Device.Screen().Contains("[snackbar] Usunięto: Owoce"));
        device.Run("click menu_menu");
        OpenSet(device, 1, 1);
        // The snackbar does not carry over to another screen.
        Assert.DoesNotContain("[snackbar]", device.Ui(Device.Screen));
        // After going back to the main screen, button 1 still undoes the removal, so Owoce is
        // listed again.
        Run(device, "back", "back", "button 1", "click menu_favorite");
        device.Until(() => Texts("setName").SequenceEqual(["Owoce"]));
        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Top is LearnTypeActivity);
        Assert.Equal("Owoce", device.Ui(() => ((LearnTypeActivity)AndroidHost.Top).ViewModel.Model.Name));
    }

    [Fact]
    public async Task StatisticsOfThePeriodChosenFromTheMenuAreShownAndRefreshedAfterARound()
    {
        var device = StartOnMain();
        var results = Mvx.IoCProvider.Resolve<ILevelResultRepository>();
        // Stores two quiz rounds: today with 3 right, and three days ago with 5 right, each with 1
        // wrong and 30 s.
        foreach (var (days, correct) in new[] { (0, 3), (-3, 5) })
            await results.Add(new LevelResultEntity(new LevelResultModel { SetId = Guid.NewGuid(), LearnType = LearnType.Quiz, CorrectAnswers = correct, IncorrectAnswers = 1, LevelTime = TimeSpan.FromSeconds(30) }) { Date = DateTime.Now.AddDays(days) });
        device.Run("click menu_statistics");
        device.Until(() => Texts("statisticName").Length == 5);
        // The today view counts only today's round: 3 right, 1 wrong, 1 study, 30 s.
        Assert.Equal(("Statystyki: dziś", "3", "1", "1", "30 s"), device.Ui(() => (Texts("statisticsText")[0], Texts("correctAnswers")[0], Texts("incorrectAnswers")[0], Texts("completedStudies")[0], Texts("studyTime")[0])));

        // The menu switches to this week, which adds both rounds: 3 + 5 = 8.
        device.Run("menu menu_mistakes");
        device.Until(() => Texts("statisticsText").SequenceEqual(["Statystyki: w tym tygodniu"]));
        Assert.Equal("8", device.Ui(() => Texts("correctAnswers")[0]));
        await results.Add(new LevelResultEntity(new LevelResultModel { SetId = Guid.NewGuid(), LearnType = LearnType.Write, CorrectAnswers = 2 }));
        // A refresh message puts the period back to today, and the new Write round adds to today's
        // total: 3 + 2 = 5.
        Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new RefreshStatisticsMessage(this));
        device.Until(() => Texts("statisticsText").SequenceEqual(["Statystyki: dziś"]));
        Assert.Equal("5", device.Ui(() => Texts("correctAnswers")[0]));
    }

    [Fact]
    public void SettingsOpenTheirScreensAndAppsSwitchSoundsAndNightModeAndLeavePROUnpaidUntilARestoreFindsIt()
    {
        var device = StartOnMain();
        // Settings row 5 shows a dialog with the app name and version.
        Run(device, "click menu_settings", "item recyclerView 5");
        device.Until(() => AndroidHost.Dialogs.Any());
        Assert.Equal(("Lansaria", "Wersja aplikacji: 1.0"), device.Ui(() => AndroidHost.Dialogs.OfType<AlertDialog>().Select(x => (x.Title, x.Message.Trim())).Single()));
        // Button 1 closes the dialog, switch 2 turns sounds off, and rows 12 and 13 hand off to
        // other apps; both results are checked below.
        Run(device, "button 1", "click settingSwitch 2", "item recyclerView 12", "item recyclerView 13");
        // Each entry is a settings row, the screen it must open and a command to send there. The
        // browser row sends an empty command, and the PRO screen's buy button ends in the failure
        // toast awaited below.
        foreach (var (row, screen, button) in new[] { (4, typeof(TtsInfoActivity), "click ttsSettingsButton"), (10, typeof(BrowserActivity), ""), (7, typeof(ProActivity), "click buyButton") })
        {
            device.Run($"item recyclerView {row}");
            device.Until(() => AndroidHost.Top.GetType() == screen);
            Run(device, button, "back");
        }
        device.Until(() => AndroidHost.Top is MainActivity && AndroidHost.Toasts.Contains("Zakup nie powiódł się. Spróbuj ponownie później."));
        var intents = device.Ui(() => string.Join(" ", AndroidHost.OtherApps));
        // The hand-offs must include the group page, the contact address and the system TTS
        // settings.
        Assert.All(["https://www.facebook.com/groups/000000000000000", "contact@mail.example", "TTS_SETTINGS"], x => Assert.Contains(x, intents));
        Assert.False(SettingsService.IsSoundsEnabled);

        // Restoring with nothing owned shows a not-found toast. Once the product is owned, the
        // restore creates a new main activity, which is why the wait compares against the earlier
        // instance.
        device.Run("item recyclerView 8");
        device.Until(() => AndroidHost.Toasts.Contains("Nie znaleziono zakupu wersji PRO."));
        ((InAppBillingStandIn)CrossInAppBilling.Current).AddOwnedProduct("pro");
        var main = AndroidHost.Top;
        device.Run("item recyclerView 8");
        device.Until(() => AndroidHost.Top is MainActivity && AndroidHost.Top != main);
        Assert.True(SettingsService.IsPro);
        main = AndroidHost.Top;
        // Switch 1 turns night mode on, which also creates a new main activity.
        Run(device, "click menu_settings", "click settingSwitch 1");
        device.Until(() => AndroidHost.Top is MainActivity && AndroidHost.Top != main);
        Assert.True(SettingsService.IsNightMode);
    }
}

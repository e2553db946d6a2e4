using Android.App;
using Android.Widget;
using AndroidX.AppCompat.App;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Example;
using Lansaria.Services;
using MvvmCross;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

/// <summary>
/// The main screen's tabs and the screens they open, through the Android app's own start.
/// </summary>
public class AndroidMainTests
{
    private static Device StartOnMain()
    {
        var device = AndroidStartTests.Start();
        device.Run("click privacyCheckBox");
        device.Run("click continueButton");
        device.Until(() => AndroidHost.Top is MainActivity && Texts("categoryName").Length == 3);
        return device;
    }

    /// <summary>
    /// The texts of the shown views of an id; read on the UI thread.
    /// </summary>
    private static string[] Texts(string id) => Device.All(id).OfType<TextView>().Select(x => x.Text).ToArray();

    private static void Run(Device device, params string[] commands)
    {
        foreach (var command in commands)
            device.Run(command);
    }

    [Fact]
    public async Task CategoriesFromTheBundledDataAreStarredSearchedAndOpenToTheirSets()
    {
        var device = StartOnMain();
        Assert.Equal(["Dom", "Jedzenie", "Zwierzęta"], device.Ui(() => Texts("categoryName")));

        device.Run("click starImage 3");
        device.Until(() => Texts("categoryName")[0] == "Zwierzęta");
        Assert.Equal(["Zwierzęta"], (await Mvx.IoCProvider.Resolve<ICategoryRepository>().GetAll()).Where(x => x.IsStarred).Select(x => x.Name));
        device.Run("text menu_search Jedz");
        device.Until(() => Texts("categoryName").SequenceEqual(["Jedzenie"]));

        device.Run("item recyclerView 1");
        device.Until(() => AndroidHost.Top is SetActivity && Texts("setName").SequenceEqual(["Napoje", "Owoce", "Warzywa"]));
    }

    [Fact]
    public async Task OwnFolderAndSetAreMadeListedEditedAndDeletedWithUndo()
    {
        var device = StartOnMain();
        device.Run("click menu_menager");
        device.Until(() => Device.All("noItemsText").Single().Visibility == Android.Views.ViewStates.Visible);
        Run(device, "click fab", "click tvCreateFolder", "click actionButton");
        device.Until(() => AndroidHost.Toasts.Contains("Nazwa nie może być pusta."));
        Run(device, "click fab", "click tvCreateFolder", "text textInputEditText Rośliny", "click actionButton");
        device.Until(() => Texts("textViewName").SequenceEqual(["Rośliny"]));

        Run(device, "item recyclerView 1", "click addSetButton");
        device.Until(() => AndroidHost.Top is ManageSetActivity && Device.All("autoCompleteTextView").OfType<TextView>().Single().Text == "Rośliny");
        device.Run("text nameEditText Drzewa");
        foreach (var (polish, english) in new[] { ("dąb", "oak"), ("buk", "beech"), ("sosna", "pine"), ("brzoza", "birch"), ("klon", "maple") })
        {
            Run(device, "click newWordButton", "text polishWordEditText " + polish, "text englishWordEditText " + english, "click addWordButton");
            if (polish == "brzoza")
            {
                device.Run("click saveButton");
                device.Until(() => AndroidHost.Toasts.Contains("Dodaj przynajmniej 5 tłumaczeń."));
            }
        }
        device.Run("click saveButton");
        device.Until(() => AndroidHost.Top is ManageSetsActivity && Texts("textViewWordsCount").SequenceEqual(["Liczba słówek: 5"]));

        Run(device, "click imageViewMenu 1", "menu buttonEdit");
        device.Until(() => AndroidHost.Top is ManageSetActivity && Texts("textViewEnglishValue").Length == 5);
        device.Run("back");
        Run(device, "click imageViewMenu 1", "menu buttonRemove");
        device.Until(() => AndroidHost.Snackbars.Any(x => x.Text == "Usunięto: Drzewa") && Texts("textViewName").Length == 0);
        device.Run("button 1");
        device.Until(() => Texts("textViewName").SequenceEqual(["Drzewa"]));
        Assert.Single(await Mvx.IoCProvider.Resolve<ISetRepository>().GetAll(SetType.Custom));
    }

    [Fact]
    public async Task FavouriteSetIsListedOnTheFavouritesTab()
    {
        var device = StartOnMain();
        var sets = Mvx.IoCProvider.Resolve<ISetRepository>();
        var set = (await sets.GetAll(SetType.Application)).Single(x => x.Name == "Owoce");
        set.IsFavorite = true;
        await sets.Update(set, false);

        device.Run("click menu_favorite");
        device.Until(() => Texts("setName").SequenceEqual(["Owoce"]));
    }

    [Fact]
    public void StatisticsPeriodIsChosenFromTheMenu()
    {
        var device = StartOnMain();
        device.Run("click menu_statistics");
        device.Until(() => Texts("statisticsText").SequenceEqual(["Statystyki: dziś"]) && Texts("statisticName").Length == 5);

        device.Run("menu menu_mistakes");
        device.Until(() => Texts("statisticsText").SequenceEqual(["Statystyki: w tym tygodniu"]));
    }

    [Fact]
    public void SettingsShowAboutSwitchSoundsAndOpenProWhichTheBillingStandInLeavesUnpaid()
    {
        var device = StartOnMain();
        Run(device, "click menu_settings", "item recyclerView 5");
        device.Until(() => AndroidHost.Dialogs.OfType<AlertDialog>().Any(x => x.Title == "Lansaria" && x.Message.Contains("Wersja aplikacji: 1.0")));
        Run(device, "button 1", "click settingSwitch 2");
        device.Until(() => !SettingsService.IsSoundsEnabled);

        Run(device, "item recyclerView 7", "click buyButton");
        device.Until(() => AndroidHost.Top is ProActivity && AndroidHost.Toasts.Contains("Zakup nie powiódł się. Spróbuj ponownie później."));
        Assert.False(SettingsService.IsPro);
    }
}

using Lansaria.Core.ViewModel;
using Lansaria.Models;
using Lansaria.Services;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class SettingsTests
{
    private static async Task Select(SettingsViewModel settings, Setting setting) =>
        await settings.SelectMenuItemCommand.ExecuteAsync(settings.MenuItems.OfType<SettingsButtonModel>().Single(x => x.Setting == setting));

    [Fact]
    public async Task SettingsItemsOpenTheirScreensAndServices()
    {
        using var app = new TestApp();
        await app.Navigation.Navigate<SettingsViewModel>();
        var settings = await app.Shown<SettingsViewModel>();

        await Select(settings, Setting.About);
        Assert.Equal(("Lansaria", "\r\nWersja aplikacji: 1.0"), (app.Popups.Popups.Single().Title, app.Popups.Popups.Single().Content));
        await Select(settings, Setting.PrivacyPolicy);
        await app.Shown<BrowserViewModel>();
        await Select(settings, Setting.TtsInfo);
        (await app.Shown<TtsInfoViewModel>()).ShowSettingsCommand.Execute();
        await Select(settings, Setting.FacebookGroup);
        await Select(settings, Setting.Contact);
        Assert.Equal(new[] { "tts settings", "website https://www.facebook.com/groups/000000000000000", "mail contact@mail.example" }, app.Helper.Calls);
    }

    [Fact]
    public async Task NightModeRestartsTheAppAndSoundsAreSwitched()
    {
        using var app = new TestApp();
        await app.Navigation.Navigate<SettingsViewModel>();
        var settings = await app.Shown<SettingsViewModel>();
        var restarts = 0;
        settings.RestartAppEvent += (sender, e) => restarts++;

        settings.MenuItems.OfType<SettingsButtonModel>().Single(x => x.Setting == Setting.NightMode).IsChecked = true;
        settings.MenuItems.OfType<SettingsButtonModel>().Single(x => x.Setting == Setting.Sound).IsChecked = false;

        await TestApp.Until(() => restarts == 1 && !SettingsService.IsSoundsEnabled);
        Assert.True(SettingsService.IsNightMode);
    }

    [Fact]
    public async Task ProIsNotUnlockedUnpaidAndARestoreFindsOnlyAnOwnedPurchase()
    {
        using var app = new TestApp();
        await app.Navigation.Navigate<SettingsViewModel>();
        var settings = await app.Shown<SettingsViewModel>();
        var restarts = 0;
        settings.RestartAppEvent += (sender, e) => restarts++;

        await Select(settings, Setting.RemoveAds);
        await (await app.Shown<ProViewModel>()).PurchaseProCommand.ExecuteAsync();
        Assert.False(SettingsService.IsPro);
        await Select(settings, Setting.RestorePurchase);
        Assert.False(SettingsService.IsPro);
        Assert.Equal(new[] { "Zakup nie powiódł się. Spróbuj ponownie później.", "Nie znaleziono zakupu wersji PRO." }, app.Popups.Toasts);

        app.Billing.AddOwnedProduct("pro");
        await Select(settings, Setting.RestorePurchase);
        Assert.True(SettingsService.IsPro);
        Assert.Equal(1, restarts);
    }
}

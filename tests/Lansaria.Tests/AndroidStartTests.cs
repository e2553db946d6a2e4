using Android.App;
using Android.Webkit;
using Android.Widget;
using Lansaria.Core;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Example;
using Lansaria.Services;
using MvvmCross;
using MvvmCross.Navigation;
using Plugin.InAppBilling;

namespace Lansaria.Tests;

/// <summary>
/// The Android app from its own Application and launcher, on the Android stand-in, as the example
/// start runs it.
/// </summary>
public class AndroidStartTests
{
    /// <summary>
    /// Starts the app on a new data folder; the billing stand-in is unpaid unless the store owns
    /// PRO, which the start's purchase check then finds.
    /// </summary>
    internal static Device Start(bool ownsPro = false)
    {
        var billing = new InAppBillingStandIn();
        if (ownsPro)
            billing.AddOwnedProduct("pro");
        CrossInAppBilling.Current = billing;
        var device = new Device(Path.Combine(Path.GetTempPath(), "lansaria-" + Guid.NewGuid()), TextWriter.Null);
        device.Start();
        device.Until(() => AndroidHost.Top is PrivacyActivity);
        return device;
    }

    /// <summary>
    /// Starts the app and goes past the privacy screen to the categories.
    /// </summary>
    internal static Device StartOnMain(bool ownsPro = false)
    {
        var device = Start(ownsPro);
        device.Run("click privacyCheckBox");
        device.Run("click continueButton");
        device.Until(() => AndroidHost.Top is MainActivity && Texts("categoryName").Length == 3);
        return device;
    }

    /// <summary>
    /// The texts of the shown views of an id; read on the UI thread.
    /// </summary>
    internal static string[] Texts(string id) => Device.All(id).OfType<TextView>().Select(x => x.Text).ToArray();

    internal static void Run(Device device, params string[] commands)
    {
        foreach (var command in commands)
            device.Run(command);
    }

    [Fact]
    public async Task FirstRunImportsTheVocabularyAndThePrivacyScreenNeedsItsBoxTickedToGoOn()
    {
        var device = Start();
        Assert.Equal(Constants.REQUIRED_VERSION, SettingsService.CurrentVersion);
        Assert.Equal(3, (await Mvx.IoCProvider.Resolve<ICategoryRepository>().GetAll()).Count);
        Assert.Equal(49, (await Mvx.IoCProvider.Resolve<ISetRepository>().GetAll(Models.Enums.SetType.All)).Sum(x => x.WordsCount));

        device.Run("click continueButton");
        device.Until(() => AndroidHost.Toasts.Contains("Zatwierdź politykę prywatności aby kontynuować."));
        device.Run("click showPrivacyPolicy");
        device.Until(() => AndroidHost.Top is BrowserActivity);
        Assert.Equal("https://app-maker.example/apps/lansaria/privacy-policy.html", device.Ui(() => AndroidHost.Top.Content.Tree().OfType<WebView>().Single().Url));
        device.Run("back");
        device.Until(() => AndroidHost.Top is PrivacyActivity);

        var navigated = new List<string>();
        Mvx.IoCProvider.Resolve<IMvxNavigationService>().WillNavigate += (sender, e) => navigated.Add(e.ViewModel.GetType().Name);
        device.Run("click privacyCheckBox");
        device.Run("click continueButton");
        device.Until(() => navigated.Contains("MainViewModel"));
        Assert.True(SettingsService.IsPrivacyConfirmed);
        Assert.Equal(["Zatwierdź politykę prywatności aby kontynuować."], AndroidHost.Toasts);
    }
}

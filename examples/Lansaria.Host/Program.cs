// Host example: does the Android host's part (005 MainApplication, Setup and UpdateActivity) on a
// console. It registers console versions of the platform services, which print what a phone would
// show, say or play, starts the app and plays each shown view until the app waits for the user.
using System.Net.NetworkInformation;
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Plugin.Settings;
using SQLite;
using static Lansaria.Models.Enums;

var dataFolder = Path.GetFullPath(args.Length > 0 ? args[0] : "data");
Directory.CreateDirectory(dataFolder);
CrossSettings.FilePath = Path.Combine(dataFolder, "settings.json");

var presenter = new ConsolePresenter();
Mvx.IoCProvider.RegisterSingleton<ILoggerFactory>(LoggerFactory.Create(x => x.AddConsole().SetMinimumLevel(LogLevel.Warning)));
Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
Mvx.IoCProvider.RegisterSingleton<IPopupService>(new ConsolePopupService());
Mvx.IoCProvider.RegisterSingleton<IHelperService>(new ConsoleHelperService());
Mvx.IoCProvider.RegisterSingleton<IDatabaseService>(new DatabaseService(dataFolder));
Mvx.IoCProvider.RegisterSingleton<ISpeakService>(new ConsoleSpeakService());
Mvx.IoCProvider.RegisterSingleton<ISoundService>(new ConsoleSoundService());

Console.WriteLine($"Lansaria, data in {dataFolder}");
var storedVersion = SettingsService.CurrentVersion;
new App().Initialize();
await Mvx.IoCProvider.Resolve<IMvxAppStart>().StartAsync();
var waitingScreen = await presenter.WaitingForUser.Task;

var categories = await Mvx.IoCProvider.Resolve<ICategoryRepository>().GetAll();
var sets = await Mvx.IoCProvider.Resolve<ISetRepository>().GetAll(SetType.All);
Console.WriteLine((storedVersion < SettingsService.CurrentVersion ? "[import] vocabulary" : "[data] stored vocabulary")
    + $" version {SettingsService.CurrentVersion}: {categories.Count} categories, {sets.Count} sets, {sets.Sum(x => x.WordsCount)} words");
Console.WriteLine($"[waiting] {waitingScreen.GetType().Name} waits for the user");

/// <summary>
/// Plays each shown view: its lifecycle, and the update screen's start as UpdateActivity does when
/// no ad is shown. Any other screen means the app waits for the user.
/// </summary>
class ConsolePresenter : IMvxViewPresenter
{
    public readonly TaskCompletionSource<IMvxViewModel> WaitingForUser = new();

    public Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
    {
        Console.WriteLine($"[screen] {viewModel.GetType().Name}" + (presentationBundle?.Data.ContainsKey("ClearBackStack") == true ? " (back stack cleared)" : ""));
        viewModel.ViewCreated();
        viewModel.ViewAppearing();
        viewModel.ViewAppeared();

        if (viewModel is UpdateViewModel update)
            update.StartUpdate();
        else
            WaitingForUser.TrySetResult(viewModel);

        return Task.FromResult(true);
    }

    public Task<bool> Close(IMvxViewModel viewModel)
    {
        Console.WriteLine($"[close] {viewModel.GetType().Name}");
        viewModel.ViewDestroy();
        return Task.FromResult(true);
    }
}

class ConsolePopupService : IPopupService
{
    public string InputText { get; set; }

    public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true) =>
        Console.WriteLine($"[popup] {title}: {content.Trim()} [{firstButtonText}]" + (secondButtonText is null ? "" : $" [{secondButtonText}]"));

    public void ShowInputPopup(string title, string hint, string buttonText, Action buttonAction, string inputText = "") =>
        Console.WriteLine($"[input] {title}: {hint} [{buttonText}]");

    public void ShowToast(string message, bool isLongToastLength = false) => Console.WriteLine($"[toast] {message}");

    public void ShowSnackBar(object view, string message, int lengthIndefinite, string actionText = "", Action action = null) =>
        Console.WriteLine($"[snackbar] {message} [{actionText}]");

    public void ShowCheckBoxPopup(string title, List<CheckBoxModel> items, Action actionSave, Action actionCancel) =>
        Console.WriteLine($"[checkboxes] {title}: {string.Join(", ", items.Select(x => x.Name))}");

    public void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel) =>
        Console.WriteLine($"[choice] {title}: {string.Join(", ", items)}");
}

class ConsoleHelperService : IHelperService
{
    public string VersionName => typeof(App).Assembly.GetName().Version.ToString();
    public bool IsConnected => NetworkInterface.GetIsNetworkAvailable();
    public void ShowMarket() => Console.WriteLine("[market] the app's page");
    public void SendMail(string email, string subject = "") => Console.WriteLine($"[mail] {email}: {subject}");
    public void Call(string phoneNumber) => Console.WriteLine($"[call] {phoneNumber}");
    public void ShowWebsite(string url) => Console.WriteLine($"[website] {url}");
    public void ShowTextToSpeechSettings() => Console.WriteLine("[settings] text-to-speech");
}

/// <summary>
/// The database file in the data folder, opened on first use; DateTime values are kept as ticks.
/// </summary>
class DatabaseService(string folder) : IDatabaseService
{
    private SQLiteAsyncConnection _connection;

    public SQLiteAsyncConnection Connection => _connection ??= new(Path.Combine(folder, "lansaria.sqlite"), true);
}

class ConsoleSpeakService : ISpeakService
{
    public void Init()
    {
    }

    public void SpeakOutEN(string text, float speechRate = 1.0f) => Console.WriteLine($"[speak en] {text}");
    public void SpeakOutPL(string text, float speechRate = 1.0f) => Console.WriteLine($"[speak pl] {text}");
}

class ConsoleSoundService : ISoundService
{
    public void PlaySound(SoundType soundType) => Console.WriteLine($"[sound] {soundType}");
}

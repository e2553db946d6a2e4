/*
 * Puts the app together as its host would, on a new temp folder, with recording versions of the
 * presenter, popups, helper, sound and database services, and then runs App.Initialize. The
 * settings path, CrossInAppBilling.Current and Mvx.IoCProvider are static, which is why the
 * assembly turns off parallel test runs. The helper methods wait for background work by polling,
 * and they drive screens through navigation and commands. The Presenter, Popups, Helper and Sounds
 * queues record what was shown, in order.
 */
using System.Collections.Concurrent;
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using Plugin.InAppBilling;
using Plugin.Settings;
using SQLite;
using static Lansaria.Models.Enums;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Lansaria.Tests;

/// <summary>
/// The app as the host joins it, on a new data folder, with test versions of the platform
/// services that play the views and record what a phone would show.
/// </summary>
public class TestApp : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "lansaria-" + Guid.NewGuid());
    public readonly TestPresenter Presenter = new();
    public readonly TestPopupService Popups = new();
    public readonly TestHelperService Helper = new();
    public readonly TestSoundService Sounds = new();
    public readonly InAppBillingStandIn Billing = new();
    public readonly SQLiteAsyncConnection Connection;

    public TestApp()
    {
        Directory.CreateDirectory(Folder);
        // Set before App.Initialize so that SettingsService reads and writes inside this
        // instance's folder.
        CrossSettings.FilePath = Path.Combine(Folder, "settings.json");
        CrossInAppBilling.Current = Billing;
        Connection = new SQLiteAsyncConnection(Path.Combine(Folder, "lansaria.sqlite"), true);

        // A new provider drops every registration left by the previous test.
        Mvx.IoCProvider = new MvxIoCProvider();
        Mvx.IoCProvider.RegisterSingleton<ILoggerFactory>(NullLoggerFactory.Instance);
        Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
        Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
        Mvx.IoCProvider.RegisterSingleton<IMvxViewPresenter>(Presenter);
        Mvx.IoCProvider.RegisterSingleton<IPopupService>(Popups);
        Mvx.IoCProvider.RegisterSingleton<IHelperService>(Helper);
        Mvx.IoCProvider.RegisterSingleton<ISoundService>(Sounds);
        Mvx.IoCProvider.RegisterSingleton<IDatabaseService>(new TestDatabaseService(Connection));
        // Runs only after all the platform services above have been registered.
        new App().Initialize();
    }

    public T Resolve<T>() where T : class => Mvx.IoCProvider.Resolve<T>();

    public IMvxNavigationService Navigation => Resolve<IMvxNavigationService>();

    /// <summary>
    /// The screens' work runs in the background; this waits for what it should lead to.
    /// </summary>
    public static async Task Until(Func<bool> condition)
    {
        // Polls every 20 ms and throws once more than 10 s have passed. A condition that is
        // already true returns without any delay.
        for (var waited = 0; !condition(); waited += 20)
        {
            if (waited > 10000)
                throw new TimeoutException("The condition was not met in time.");
            await Task.Delay(20);
        }
    }

    public async Task<T> Shown<T>() where T : IMvxViewModel
    {
        await Until(() => Presenter.Shown.Any(x => x.ViewModel is T));
        // Last is used so that when a screen type was shown twice, as on a second start, the
        // newest instance is returned.
        return (T)Presenter.Shown.Last(x => x.ViewModel is T).ViewModel;
    }

    /// <summary>
    /// The store owns PRO, and the settings tab's restore finds it.
    /// </summary>
    public async Task RestorePro()
    {
        Billing.AddOwnedProduct("pro");
        await Navigation.Navigate<SettingsViewModel>();
        var settings = await Shown<SettingsViewModel>();
        // Single throws if there is no RestorePurchase button, or more than one.
        await settings.SelectMenuItemCommand.ExecuteAsync(settings.MenuItems.OfType<SettingsButtonModel>().Single(x => x.Setting == Setting.RestorePurchase));
        Assert.True(SettingsService.IsPro);
    }

    public async Task<SetEntity> AddSet(SetType type, string name, Guid? folderId, params (string Polish, string English)[] words)
    {
        // CategoryId is Guid.Empty and WordsCount is the number of word pairs passed in.
        var set = new SetEntity { Id = Guid.NewGuid(), CategoryId = Guid.Empty, Name = name, SetType = type, FolderId = folderId, WordsCount = words.Length, CreatedDate = DateTime.UtcNow };
        set.Words = words.Select(x => new WordEntity { Id = Guid.NewGuid(), SetId = set.Id, ValuePL = x.Polish, ValueEN = x.English }).ToList();
        await Resolve<ISetRepository>().Add(set, includeWords: true);
        return set;
    }

    public async Task<T> OpenLevel<T>(SetEntity set, Func<LearnTypeViewModel, IMvxCommand> command) where T : BaseLevelViewModel
    {
        await Navigation.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { SetModel = new SetModel(set, Resolve<IMvxMessenger>()) });
        // The selector picks which LearnTypeViewModel command opens the level, and the level's
        // view model of type T is then awaited.
        command(await Shown<LearnTypeViewModel>()).Execute();
        return await Shown<T>();
    }

    /// <summary>
    /// Plays a level's view: each time the level asks for the next question it sets it, and while
    /// there is one, answers it.
    /// </summary>
    public static async Task Play(BaseLevelViewModel level, Func<bool> setQuestion, Action answer)
    {
        // The semaphore starts at 0, and the handler is attached before InitData, so the first
        // question event cannot be lost.
        var next = new SemaphoreSlim(0);
        level.SetNextQuestionEvent += (sender, e) => next.Release();
        level.InitData();

        while (true)
        {
            // If no next question is requested within 10 s, the assertion fails instead of the
            // test hanging.
            Assert.True(await next.WaitAsync(10000));
            // When setQuestion returns false, playing stops without answering.
            if (!setQuestion())
                return;
            answer();
        }
    }

    /// <summary>
    /// The connection stays open, as in the app, for the screens' background work that may still
    /// run; the files go.
    /// </summary>
    public void Dispose()
    {
        Directory.Delete(Folder, true);
    }
}

/// <summary>
/// Gives the app the same connection that tests use to inspect rows.
/// </summary>
public class TestDatabaseService(SQLiteAsyncConnection connection) : IDatabaseService
{
    public SQLiteAsyncConnection Connection { get; } = connection;
}

/// <summary>
/// Plays each view: it runs the lifecycle of what is shown and of what is closed.
/// </summary>
public class TestPresenter : IMvxViewPresenter
{
    /// <summary>
    /// Concurrent queues are used because screens may be shown from background work. The enqueue
    /// order is the order of presentation.
    /// </summary>
    public readonly ConcurrentQueue<(IMvxViewModel ViewModel, IMvxBundle Bundle)> Shown = new();
    public readonly ConcurrentQueue<IMvxViewModel> Closed = new();

    public Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
    {
        Shown.Enqueue((viewModel, presentationBundle));
        // The lifecycle runs synchronously, before Show returns true.
        viewModel.ViewCreated();
        viewModel.ViewAppearing();
        viewModel.ViewAppeared();
        return Task.FromResult(true);
    }

    public Task<bool> Close(IMvxViewModel viewModel)
    {
        Closed.Enqueue(viewModel);
        viewModel.ViewDestroy();
        return Task.FromResult(true);
    }
}

public class TestPopupService : IPopupService
{
    public readonly ConcurrentQueue<string> Toasts = new();
    /// <summary>
    /// Keeps the button actions so a test can invoke them like presses. Button texts and
    /// isCancelable are dropped.
    /// </summary>
    public readonly ConcurrentQueue<(string Title, string Content, Action First, Action Second)> Popups = new();
    public Action InputAction;
    public Action RadioSave;
    public List<RadioModel> RadioItems;

    public string InputText { get; set; }

    public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction, string secondButtonText = null, Action secondButtonAction = null, bool isCancelable = true) =>
        Popups.Enqueue((title, content, firstButtonAction, secondButtonAction));

    /// <summary>
    /// Keeps the text and action, so a test can set InputText and then invoke InputAction.
    /// </summary>
    public void ShowInputPopup(string title, string hint, string buttonText, Action buttonAction, string inputText = "")
    {
        InputText = inputText;
        InputAction = buttonAction;
    }

    public void ShowToast(string message, bool isLongToastLength = false) => Toasts.Enqueue(message);

    public void ShowSnackBar(object view, string message, int length, string actionText = "", Action action = null) => Toasts.Enqueue(message);

    /// <summary>
    /// Any call fails the test with NotSupportedException.
    /// </summary>
    public void ShowCheckBoxPopup(string title, List<CheckBoxModel> items, Action actionSave, Action actionCancel) => throw new NotSupportedException();

    /// <summary>
    /// Keeps the items and the save action. The cancel action is dropped.
    /// </summary>
    public void ShowRadioGroupPopup(string title, List<RadioModel> items, Action actionSave, Action actionCancel)
    {
        RadioItems = items;
        RadioSave = actionSave;
    }
}

/// <summary>
/// Records each outside call as a short string. IsConnected can be set to simulate being offline.
/// </summary>
public class TestHelperService : IHelperService
{
    public readonly ConcurrentQueue<string> Calls = new();

    public string VersionName => "1.0";
    public bool IsConnected { get; set; } = true;
    public void ShowMarket() => Calls.Enqueue("market");
    public void SendMail(string email, string subject = "") => Calls.Enqueue("mail " + email);
    public void Call(string phoneNumber) => Calls.Enqueue("call " + phoneNumber);
    public void ShowWebsite(string url) => Calls.Enqueue("website " + url);
    public void ShowTextToSpeechSettings() => Calls.Enqueue("tts settings");
}

public class TestSoundService : ISoundService
{
    /// <summary>
    /// Sounds are kept in the order they were played.
    /// </summary>
    public readonly ConcurrentQueue<SoundType> Played = new();

    public void PlaySound(SoundType soundType) => Played.Enqueue(soundType);
}

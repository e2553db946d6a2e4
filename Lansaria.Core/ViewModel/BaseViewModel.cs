using Acr.UserDialogs;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Core.ViewModel;

/// <summary>
/// Shared services and helpers of every screen; the services come from the IoC container.
/// </summary>
public abstract class BaseViewModel : MvxViewModel
{
    public ILogger logger;
    protected readonly string TAG;
    protected readonly IMvxMessenger messenger;
    protected readonly IPopupService popupService;
    protected readonly IHelperService helperService;
    protected readonly IUserDialogs loaderService;
    protected readonly IBillingService billingService;

    public IMvxNavigationService NavigationService { get; }

    public EventHandler FinishEvent { get; set; }
    public EventHandler RefreshAdapterEvent { get; set; }
    public EventHandler HideKeyboardEvent { get; set; }
    public EventHandler RestartAppEvent { get; set; }
    public EventHandler ShowAdEvent { get; set; }

    public BaseViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
    {
        NavigationService = navigationService;
        TAG = GetType().Name;
        logger = logProvider.CreateLogger(TAG);
        messenger = Mvx.IoCProvider.Resolve<IMvxMessenger>();
        popupService = Mvx.IoCProvider.Resolve<IPopupService>();
        helperService = Mvx.IoCProvider.Resolve<IHelperService>();
        billingService = Mvx.IoCProvider.Resolve<IBillingService>();
        loaderService = UserDialogs.Instance;
    }

    private bool _isNoAddedItemsVisible;
    public bool IsNoAddedItemsVisible
    {
        get => _isNoAddedItemsVisible;
        set => SetProperty(ref _isNoAddedItemsVisible, value);
    }

    public void ShowToast(string message, bool isLong) => popupService.ShowToast(message, isLong);

    public void ShowPopup(string title, string content, string firstButtonText, Action firstButtonAction,
        string secondButtonText = null, Action secondButtonAction = null, bool isCancellable = true) =>
        popupService.ShowPopup(title, content, firstButtonText, firstButtonAction, secondButtonText, secondButtonAction, isCancellable);

    public void ShowSnackbar(object view, string message, int length, string actionText, Action action) =>
        popupService.ShowSnackBar(view, message, length, actionText, action);

    /// <summary>
    /// No interstitial for PRO users, nor within 2 minutes of the last one. Otherwise the loader
    /// stays until the view has shown the ad and closed the screen.
    /// </summary>
    public bool TryShowAd()
    {
        if (SettingsService.IsPro || SettingsService.LastInterstitialAdDisplayDate.AddMinutes(2) > DateTime.UtcNow)
            return false;

        loaderService.Loading("Wczytywanie...");
        ShowAdEvent?.Invoke(this, EventArgs.Empty);
        return true;
    }

    public virtual void ShowConnectionErrorPopup()
    {
        ShowPopup("Błąd połączenia", "Aplikacja wymaga połączenia z siecią.", "OK", () => { });
    }

    /// <summary>
    /// PRO is taken from the store's purchases; the app restarts when it was found.
    /// </summary>
    public async Task RestorePurchase()
    {
        SettingsService.IsPro = await billingService.CheckIsProPurchased();

        if (SettingsService.IsPro)
        {
            ShowToast("Przywrócono wersję PRO.", true);
            RestartAppEvent?.Invoke(this, EventArgs.Empty);
        }
        else
        {
            ShowToast("Nie znaleziono zakupu wersji PRO.", true);
        }
    }

    /// <summary>
    /// Nothing in the app tells where refunded orders come from, so the list is empty and the
    /// stored one is kept.
    /// </summary>
    protected Task<List<string>> GetRefundedOrders() => Task.FromResult(new List<string>());
}

/// <summary>
/// A screen opened with a parameter, which it receives in SpecificPrepare.
/// </summary>
public abstract class BaseViewModel<TParameter> : BaseViewModel, IMvxViewModel<TParameter>
{
    public BaseViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService) : base(logProvider, navigationService)
    {
    }

    public void Prepare(TParameter parameter) => SpecificPrepare(parameter);

    public virtual void SpecificPrepare(TParameter parameter)
    {
    }
}

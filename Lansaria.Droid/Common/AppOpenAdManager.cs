/*
 * Loads and shows a Google Mobile Ads app-open ad when the app process comes to the foreground.
 * The constructor registers with ProcessLifecycleOwner, so OnStart runs on each return to the
 * foreground and decides whether to show. The loaded ad lives in a static property that
 * MyAppOpenAdLoadCallback fills. ShowAdIfAvailable shows it on the activity tracked by
 * BaseAdManager, and starts a fetch whenever nothing can be shown, so an ad may be ready next
 * time.
 */
using AndroidX.Lifecycle;
using Android.Gms.Ads.AppOpen;
using Java.Interop;
using Android.Gms.Ads;
using Microsoft.Extensions.Logging;
using Lansaria.Services;
using Lansaria.Droid.Listeners;

namespace Lansaria.Droid.Common
{
    public class AppOpenAdManager : BaseAdManager, ILifecycleObserver
    {
        private const string TAG = "AppOpenManager";
        private const string OpenAppAdId = "YOUR_APP_OPEN_AD_UNIT_ID";
        public static bool IsShowingAd { get; set; } = false;
        public static AppOpenAd AppOpenAd { get; set; }
        public bool IsAdAvailable => AppOpenAd != null;

        public AppOpenAdManager(MainApplication mainApplication) : base(mainApplication)
        {
            ProcessLifecycleOwner.Get().Lifecycle.AddObserver(this);
        }
        /// <summary>
        /// Returns false without loading when an ad is already held or the user is pro. True means
        /// a load has started, and the load callback will raise one of the two handlers.
        /// </summary>
        public bool FetchAdUpdateView(EventHandler onAdLoadedEvent, EventHandler onAdFailedToLoadEvent)
        {
            _logger.LogTrace($"{TAG}.FetchAdUpdateView");
            if (IsAdAvailable || SettingsService.IsPro)
            {
                return false;
            }
            AppOpenAd.Load(_mainApplication, OpenAppAdId, AppOpenAdManager.GetAdRequest(), new MyAppOpenAdLoadCallback(onAdLoadedEvent, onAdFailedToLoadEvent));
            return true;
        }
        /// <summary>
        /// Starts a load with no handlers, for callers that need no notice when it finishes.
        /// </summary>
        public void FetchAd()
        {
            _logger.LogTrace($"{TAG}.FetchAd");
            if (IsAdAvailable || SettingsService.IsPro)
            {
                return;
            }
            AppOpenAd.Load(_mainApplication, OpenAppAdId, AppOpenAdManager.GetAdRequest(), new MyAppOpenAdLoadCallback());
        }
        public bool ShowAdIfAvailable(EventHandler continueEvent = null)
        {
            _logger.LogTrace($"{TAG}.ShowAdIfAvailable");
            if (!IsShowingAd && IsAdAvailable)
            {
                _logger.LogTrace($"{TAG}.Will show ad.");
                if (continueEvent != null)
                {
                    // A fresh full-screen callback, built with or without the caller's
                    // continueEvent, replaces any earlier one on the shared ad.
                    AppOpenAd.FullScreenContentCallback = new FullScreenOpenAppContentCallback(this, continueEvent);
                }
                else
                {
                    AppOpenAd.FullScreenContentCallback = new FullScreenOpenAppContentCallback(this);
                }
                // currentActivity is the activity most recently started or resumed, and is null
                // after that activity was destroyed.
                AppOpenAd.Show(currentActivity);
                return true;
            }
            else
            {
                _logger.LogInformation($"{TAG}.Can not show ad.");
                // FetchAd returns at once if an ad is already held, for example when showing
                // failed only because IsShowingAd was set.
                FetchAd();
                return false;
            }
        }
        /// <summary>
        /// Export exposes the method to Java, so the lifecycle runtime can find it through its
        /// OnStart annotation.
        /// </summary>
        [Export]
        [Lifecycle.Event.OnStart]
        public void OnStart()
        {
            _logger.LogTrace($"{TAG}.OnStart");
            // Shows nothing until the purchase state is validated, and never for pro users.
            if (!SettingsService.IsPurchaseValidated || SettingsService.IsPro)
            {
                return;
            }
            // Keeps at least two minutes after the last interstitial. If it was displayed at
            // 10:00, a return at 10:01 shows nothing and a return at 10:02 shows the ad.
            if (SettingsService.LastInterstitialAdDisplayDate.AddMinutes(2) <= DateTime.UtcNow)
            {
                ShowAdIfAvailable();
            }
        }
    }
}

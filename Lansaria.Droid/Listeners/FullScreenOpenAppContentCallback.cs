/*
 * Handles an app-open ad's full-screen events, updates the static ad and showing flag on
 * AppOpenAdManager, and raises ContinueEvent once the ad no longer blocks the user. On dismissal
 * it also calls FetchAd on the manager instance it was given, after clearing the static state, so
 * the next ad starts loading at once. A failure to show only logs and continues.
 */
using Android.Gms.Ads;
using Microsoft.Extensions.Logging;
using Lansaria.Services;
using System;
using Lansaria.Droid.Common;

namespace Lansaria.Droid.Listeners
{
    public class FullScreenOpenAppContentCallback : Android.Gms.Ads.FullScreenContentCallback
    {
        private readonly ILogger _logger;
        private readonly AppOpenAdManager _appOpenManager;
        public EventHandler ContinueEvent { get; set; }
        private readonly string TAG = "FullScreenOpenAppContentCallback";

        public FullScreenOpenAppContentCallback(AppOpenAdManager appOpenManager)
        {
            var loggerFactory = MvvmCross.Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _appOpenManager = appOpenManager;
        }

        /// <summary>
        /// This overload also sets ContinueEvent. With the single-argument constructor the event
        /// stays null until assigned, and the null-conditional invokes do nothing.
        /// </summary>
        public FullScreenOpenAppContentCallback(AppOpenAdManager appOpenManager, EventHandler continueEvent) : this(appOpenManager)
        {
            ContinueEvent = continueEvent;
        }

        public override void OnAdDismissedFullScreenContent()
        {
            base.OnAdDismissedFullScreenContent();
            _logger.LogInformation($"{TAG}.OnAdDismissedFullScreenContent");
            AppOpenAdManager.AppOpenAd = null;
            AppOpenAdManager.IsShowingAd = false;
            _appOpenManager.FetchAd();
            ContinueEvent?.Invoke(this, EventArgs.Empty);
        }

        public override void OnAdFailedToShowFullScreenContent(AdError adError)
        {
            base.OnAdFailedToShowFullScreenContent(adError);
            var ex = new Exception($"{TAG}.OnAdFailedToShowFullScreenContent: {adError.Message}");
            _logger.LogError(ex, "");
            ContinueEvent?.Invoke(this, EventArgs.Empty);
        }

        public override void OnAdShowedFullScreenContent()
        {
            base.OnAdShowedFullScreenContent();
            _logger.LogInformation($"{TAG}.OnAdShowedFullScreenContent");
            // The same timestamp as interstitials is written, so an app-open ad counts as a recent
            // full-screen ad for any code that reads LastInterstitialAdDisplayDate.
            SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow;
            AppOpenAdManager.IsShowingAd = true;
        }
    }
}

/*
 * Loads and shows one interstitial ad held in static state shared with
 * MyInterstitialAdLoadCallback, which stores the loaded ad and clears IsAdLoading. FetchAd starts
 * a load only when no ad is held, none is loading and the user is not pro. ShowAdIfAvailable shows
 * the held ad on the tracked activity with the caller's full-screen callback, and starts a fetch
 * when it cannot show.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.Interstitial;
using Microsoft.Extensions.Logging;
using Lansaria.Services;
using Microsoft.Maui.ApplicationModel;

namespace Lansaria.Droid.Common
{
    public class InterstitialAdManager : BaseAdManager
    {
        private const string TAG = "InterstitialAdManager";
        private const string InterstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        public static bool IsShowingAd { get; set; } = false;
        public static InterstitialAd InterstitialAd { get; set; }
        public static bool IsAdAvailable => InterstitialAd != null;
        public static bool IsAdLoading { get; set; }
        public InterstitialAdManager(MainApplication mainApplication) : base(mainApplication)
        {
        }
        public void FetchAd()
        {
            // IsAdLoading blocks a second load while one is pending; the load callback clears it
            // on success and on failure.
            if (IsAdAvailable || IsAdLoading || SettingsService.IsPro)
            {
                return;
            }
            IsAdLoading = true;
            // The load uses MAUI's Platform.CurrentActivity rather than the tracked
            // currentActivity, and the request comes from the shared GetAdRequest.
            InterstitialAd.Load(Platform.CurrentActivity, InterstitialAdId, AppOpenAdManager.GetAdRequest(), new MyInterstitialAdLoadCallback());
        }
        public bool ShowAdIfAvailable(FullScreenContentCallback callback)
        {
            _logger.LogTrace($"{TAG}.ShowAdIfAvailable");
            if (!IsShowingAd && IsAdAvailable)
            {
                _logger.LogInformation($"{TAG}.Will show ad.");
                // The caller's callback replaces any earlier one on the shared ad, so only the
                // latest caller hears the ad's full-screen events.
                InterstitialAd.FullScreenContentCallback = callback;
                InterstitialAd.Show(currentActivity);
                return true;
            }
            else
            {
                _logger.LogInformation($"{TAG}.Can not show ad.");
                FetchAd();
                return false;
            }
        }
    }
}

/*
 * Receives the result of an interstitial load started by InterstitialAdManager.FetchAd, and keeps
 * that manager's static ad state in step with the outcome.
 */
using Microsoft.Extensions.Logging;
using MvvmCross;
using Android.Gms.Ads;
using Android.Gms.Ads.Hack;
using Android.Gms.Ads.Interstitial;

namespace Lansaria.Droid.Common
{
    public class MyInterstitialAdLoadCallback : FixedInterstitialAdLoadCallback
    {
        private readonly ILogger _logger;
        private readonly string TAG = "MyInterstitialAdLoadCallback";
        public MyInterstitialAdLoadCallback()
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(this.GetType().Name);
        }
        public override void OnAdLoaded(InterstitialAd interstitialAd)
        {
            base.OnAdLoaded(interstitialAd);
            _logger.LogInformation($"{TAG}.OnAdLoaded");
            // Storing the ad makes IsAdAvailable true, so the next ShowAdIfAvailable call can show
            // it.
            InterstitialAdManager.InterstitialAd = interstitialAd;
            // Cleared only after the ad is stored, so FetchAd never sees both no ad and no pending
            // load in between.
            InterstitialAdManager.IsAdLoading = false;
        }
        public override void OnAdFailedToLoad(LoadAdError loadAdError)
        {
            base.OnAdFailedToLoad(loadAdError);
            var exception = new Exception($"{TAG}.OnAdFailedToLoad: {loadAdError.Message}");
            _logger.LogError(exception, "");
            // Clearing the flag on failure lets the next FetchAd retry; InterstitialAd stays null,
            // so IsAdAvailable stays false.
            InterstitialAdManager.IsAdLoading = false;
        }
    }
}

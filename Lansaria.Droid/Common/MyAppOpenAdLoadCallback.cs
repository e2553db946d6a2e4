/*
 * Receives the result of an app-open ad load started by AppOpenAdManager. On success it stores the
 * ad in AppOpenAdManager's static property, which makes IsAdAvailable true, then raises the
 * optional loaded handler. On failure it logs the error and raises the optional failure handler.
 * The parameterless constructor suits FetchAd, which passes no handlers.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.AppOpen;
using Android.Gms.Ads.Hack;
using Microsoft.Extensions.Logging;
using MvvmCross;
using Lansaria.Services;

namespace Lansaria.Droid.Common
{
    public class MyAppOpenAdLoadCallback : FixedAppOpenAdLoadCallback
    {
        private readonly ILogger _logger;
        public EventHandler OnAdLoadedEvent { get; set; }
        public EventHandler OnAdFailedToLoadEvent { get; set; }
        private readonly string TAG = "MyAppOpenAdLoadCallback";
        public MyAppOpenAdLoadCallback()
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(this.GetType().Name);
        }
        public MyAppOpenAdLoadCallback(EventHandler onAdLoadedEvent, EventHandler onAdFailedToLoadEvent)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(this.GetType().Name);
            OnAdLoadedEvent = onAdLoadedEvent;
            OnAdFailedToLoadEvent = onAdFailedToLoadEvent;
        }
        public override void OnAdLoaded(AppOpenAd appOpenAd)
        {
            base.OnAdLoaded(appOpenAd);
            _logger.LogInformation($"{TAG}.OnAdLoaded");
            // The ad is stored before the handler runs, so a loaded handler can call
            // ShowAdIfAvailable and find it at once.
            AppOpenAdManager.AppOpenAd = appOpenAd;
            OnAdLoadedEvent?.Invoke(this, EventArgs.Empty);
        }
        public override void OnAdFailedToLoad(LoadAdError loadAdError)
        {
            base.OnAdFailedToLoad(loadAdError);
            // The error is wrapped in an Exception only to log it at error level; the stored ad is
            // left as it was.
            var exception = new Exception($"{TAG}.OnAdFailedToLoad: {loadAdError.Message}");
            _logger.LogError(exception, "");
            OnAdFailedToLoadEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}

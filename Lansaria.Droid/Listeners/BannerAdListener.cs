/*
 * Listens to a banner ad's events: it logs clicks and loads, reveals the banner once an ad
 * arrives, and schedules a retry when a load fails. The retry runs on a pool thread and waits a
 * minute. It then asks the activity to reload on its UI thread, using a request built by
 * BaseAdManager. Exceptions inside the retry are swallowed.
 */
using Android.App;
using Android.Gms.Ads;
using Android.Views;
using Lansaria.Droid.Common;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Networking;
using System;
using System.Threading.Tasks;

namespace Lansaria.Droid.Listeners
{
    public class BannerAdListener : AdListener
    {
        private readonly ILogger _logger;
        private readonly AdView _banner;
        private readonly Activity _context;
        private readonly string TAG = "BannerAdListener";

        public BannerAdListener(AdView banner, Activity context)
        {
            var loggerFactory = MvvmCross.Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _banner = banner;
            _context = context;
        }

        public override void OnAdClicked()
        {
            base.OnAdClicked();
            _logger.LogInformation($"{TAG}.OnAdClicked");
        }

        public override void OnAdLoaded()
        {
            base.OnAdLoaded();
            _logger.LogInformation($"{TAG}.OnAdLoaded");
            // The banner becomes visible only after a successful load; a failed load leaves its
            // visibility as it was.
            if (_banner.Visibility != ViewStates.Visible)
            {
                _banner.Visibility = ViewStates.Visible;
            }
        }

        public override void OnAdFailedToLoad(LoadAdError loadAdError)
        {
            base.OnAdFailedToLoad(loadAdError);
            var ex = new Exception($"{TAG}.OnAdFailedToLoad: {loadAdError.Message}");
            _logger.LogError(ex, "");
            Task.Run(async () =>
            {
                try
                {
                    // Connectivity is checked once, before the wait, so a failure while offline
                    // schedules no retry. Each further failure schedules its own retry, about one
                    // a minute while online.
                    if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                    {
                        await Task.Delay(TimeSpan.FromMinutes(1));
                        // LoadAd touches the view, so it is posted back to the activity's UI
                        // thread instead of running on the pool thread.
                        _context.RunOnUiThread(() =>
                        {
                            _banner.LoadAd(BaseAdManager.GetAdRequest());
                        });
                    }
                }
                catch { }
            });
        }
    }
}

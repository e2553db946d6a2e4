/*
 * Follows one interstitial ad through its full-screen lifecycle, keeps the static state on
 * InterstitialAdManager in step, and runs the given command once the ad is out of the way. On show
 * it sets the showing flag and stores the display time in UTC. On dismissal it clears the ad and
 * the flag. Both dismissal and a failure to show run the command, so the caller goes on in either
 * case.
 */
using Android.Gms.Ads;
using Lansaria.Droid.Common;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using System;

namespace Lansaria.Droid.Listeners
{
    public class FullScreenContentCallback : Android.Gms.Ads.FullScreenContentCallback
    {
        private const string TAG = "FullScreenContentCallback";
        private readonly ILogger _logger;
        private readonly IMvxCommand _command;

        public FullScreenContentCallback(IMvxCommand command)
        {
            var loggerFactory = MvvmCross.Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
            _command = command;
        }

        public override void OnAdDismissedFullScreenContent()
        {
            base.OnAdDismissedFullScreenContent();
            _logger.LogInformation("FullScreenContentCallback.OnAdDismissedFullScreenContent");
            // The ad object is dropped after dismissal, so the same instance is not shown a second
            // time.
            InterstitialAdManager.InterstitialAd = null;
            InterstitialAdManager.IsShowingAd = false;
            _command.Execute();
        }

        public override void OnAdFailedToShowFullScreenContent(AdError adError)
        {
            base.OnAdFailedToShowFullScreenContent(adError);
            var ex = new Exception("FullScreenContentCallback.OnAdFailedToShowFullScreenContent: " + adError.Message);
            _logger.LogError(ex, "");
            // The static ad and flag are left unchanged here, since this callback never set the
            // showing flag.
            _command.Execute();
        }

        public override void OnAdShowedFullScreenContent()
        {
            base.OnAdShowedFullScreenContent();
            _logger.LogInformation("FullScreenContentCallback.OnAdShowedFullScreenContent");
            InterstitialAdManager.IsShowingAd = true;
            SettingsService.LastInterstitialAdDisplayDate = DateTime.UtcNow;
        }
    }
}

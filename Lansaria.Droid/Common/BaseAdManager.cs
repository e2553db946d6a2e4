/*
 * Shared base for the ad managers. It resolves a logger from the MvvmCross container, keeps the
 * application, and tracks the current activity through application-wide lifecycle callbacks, so
 * subclasses have an activity to show full-screen ads on. GetAdRequest builds the request used for
 * every load. It pushes the stored npa consent value to AdMob as a network extra, and first passes
 * the matching consent state to the AppLovin and Vungle SDKs.
 */
using Android.App;
using Com.Applovin.Mediation.Adapters;
using Com.Applovin.Sdk;
using Com.Google.Ads.Mediation.Vungle;
using Com.Vungle.Warren;
using Google.Ads.Mediation.Admob;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Lansaria.Services;
using MvvmCross;
using static Android.App.Application;
using static Java.Lang.Class;
using Lansaria.Droid.Listeners;

namespace Lansaria.Droid.Common
{
    public class BaseAdManager : Java.Lang.Object, IActivityLifecycleCallbacks
    {
        protected readonly ILogger _logger;
        protected MainApplication _mainApplication;
        /// <summary>
        /// Set on both start and resume, so it holds the activity that most recently came forward.
        /// </summary>
        protected Activity currentActivity;
        
        public BaseAdManager(MainApplication mainApplication)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(this.GetType().Name);
            _mainApplication = mainApplication;
            // Registration happens in the constructor, so tracking covers only activities that
            // start or resume after the manager is created.
            _mainApplication.RegisterActivityLifecycleCallbacks(this);
        }
        /// <summary>
        /// The empty lifecycle methods exist only to satisfy IActivityLifecycleCallbacks; they play
        /// no part in tracking.
        /// </summary>
        public void OnActivityCreated(Activity activity, Android.OS.Bundle? savedInstanceState)
        {
        }
        public void OnActivityPaused(Activity activity)
        {
        }
        public void OnActivitySaveInstanceState(Activity activity, Android.OS.Bundle outState)
        {
        }
        public void OnActivityStopped(Activity activity)
        {
        }
        /// <summary>
        /// Clears the reference when the tracked activity is destroyed, so Show may be given null
        /// until another activity starts or resumes.
        /// </summary>
        public void OnActivityDestroyed(Activity activity)
        {
            if (currentActivity == activity)
                currentActivity = null;
        }
        public void OnActivityResumed(Activity activity)
        {
            currentActivity = activity;
        }
        public void OnActivityStarted(Activity activity)
        {
            currentActivity = activity;
        }
        /// <summary>
        /// Called for each ad load, so a consent change saved by ConsentManager takes effect on the
        /// next load.
        /// </summary>
        public static Android.Gms.Ads.AdRequest GetAdRequest()
        {
            var extras = new Android.OS.Bundle();
            // The "npa" extra carries the stored value as is: "1" asks for non-personalised ads
            // and "0" for personalised ones.
            extras.PutString("npa", SettingsService.Npa);
            // Consent counts as given only when Npa is exactly "0"; any other value, including
            // null before consent is recorded, counts as no consent.
            AppLovinPrivacySettings.SetHasUserConsent(SettingsService.Npa == "0", Application.Context);
            Vungle.UpdateConsentStatus(SettingsService.Npa == "0" ? Com.Vungle.Warren.Vungle.Consent.OptedIn : Com.Vungle.Warren.Vungle.Consent.OptedOut, "1.0.0");
            // The same extras bundle is attached for each of the three adapters, so all networks
            // receive the same npa value.
            return new Android.Gms.Ads.AdRequest.Builder()
                    .AddNetworkExtrasBundle(FromType(typeof(AdMobAdapter)), extras)
                    .AddNetworkExtrasBundle(FromType(typeof(AppLovinMediationAdapter)), extras)
                    .AddNetworkExtrasBundle(FromType(typeof(VungleMediationAdapter)), extras)
                    .Build();
        }
    }
}

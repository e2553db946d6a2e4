// Plain stand-ins of the ad and store services (Google Mobile Ads with its AppLovin and Vungle
// mediation, the User Messaging Platform, Play Core's app update, Crashlytics; none can be had
// here): no ad ever loads and each load ends in its failure callback, consent is not required,
// no app update is available, and Crashlytics keeps what it is given.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.Gms.Ads
{
    public static class MobileAds
    {
        /// <summary>
        /// Posts completion with a null status, while the Google Mobile Ads SDK passes a non-null
        /// InitializationStatus.
        /// </summary>
        public static void Initialize(Context context, Initialization.IOnInitializationCompleteListener listener) =>
            AndroidHost.Post(() => listener.OnInitializationComplete(null));

        public static void OpenAdInspector(Context context, object listener)
        {
        }
    }

    public class AdRequest : Java.Lang.Object
    {
        public class Builder
        {
            /// <summary>
            /// Ignores the adapter class and bundle, while the real builder attaches the extras to
            /// the request.
            /// </summary>
            public Builder AddNetworkExtrasBundle(Java.Lang.Class adapterClass, Bundle networkExtras) => this;

            public AdRequest Build() => new();
        }
    }

    public class AdError(string message) : Java.Lang.Object
    {
        public string Message { get; } = message;
    }

    public class LoadAdError(string message) : AdError(message)
    {
        internal static LoadAdError NoFill => new("No ad to show.");
    }

    public class AdSize : Java.Lang.Object
    {
        /// <summary>
        /// Ignores width and returns an AdSize with no dimensions, while the real method computes a
        /// banner size from the width.
        /// </summary>
        public static AdSize GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context context, int width) => new();
    }

    public class AdListener : Java.Lang.Object
    {
        public virtual void OnAdClicked()
        {
        }

        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdFailedToLoad(LoadAdError loadAdError)
        {
        }
    }

    public class AdView(Context context) : View(context)
    {
        public string AdUnitId { get; set; }
        public AdSize AdSize { get; set; }
        public AdListener AdListener { get; set; }

        public void LoadAd(AdRequest request) => AndroidHost.Post(() => AdListener?.OnAdFailedToLoad(LoadAdError.NoFill));
    }

    public class FullScreenContentCallback : Java.Lang.Object
    {
        public virtual void OnAdDismissedFullScreenContent()
        {
        }

        public virtual void OnAdFailedToShowFullScreenContent(AdError adError)
        {
        }

        public virtual void OnAdShowedFullScreenContent()
        {
        }
    }
}

namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus
    {
    }

    public interface IOnInitializationCompleteListener
    {
        void OnInitializationComplete(IInitializationStatus p0);
    }
}

namespace Android.Gms.Ads.AppOpen
{
    public abstract class AppOpenAd : Java.Lang.Object
    {
        public FullScreenContentCallback FullScreenContentCallback { get; set; }

        public static void Load(Context context, string adUnitId, AdRequest adRequest, AppOpenAdLoadCallback loadCallback) =>
            AndroidHost.Post(() => loadCallback.OnAdFailedToLoad(LoadAdError.NoFill));

        public abstract void Show(Activity activity);

        public abstract class AppOpenAdLoadCallback : Java.Lang.Object
        {
            public virtual void OnAdFailedToLoad(LoadAdError loadAdError)
            {
            }
        }
    }
}

namespace Android.Gms.Ads.Interstitial
{
    public abstract class InterstitialAd : Java.Lang.Object
    {
        public FullScreenContentCallback FullScreenContentCallback { get; set; }

        public static void Load(Context context, string adUnitId, AdRequest adRequest, InterstitialAdLoadCallback loadCallback) =>
            AndroidHost.Post(() => loadCallback.OnAdFailedToLoad(LoadAdError.NoFill));

        public abstract void Show(Activity activity);
    }

    public abstract class InterstitialAdLoadCallback : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError loadAdError)
        {
        }
    }
}

namespace Google.Ads.Mediation.Admob
{
    public class AdMobAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Applovin.Mediation.Adapters
{
    public class AppLovinMediationAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Applovin.Sdk
{
    public static class AppLovinPrivacySettings
    {
        public static void SetHasUserConsent(bool hasUserConsent, Context context)
        {
        }
    }
}

namespace Com.Google.Ads.Mediation.Vungle
{
    public class VungleMediationAdapter : Java.Lang.Object
    {
    }
}

namespace Com.Vungle.Warren
{
    public static class Vungle
    {
        public static void UpdateConsentStatus(Consent status, string consentMessageVersion)
        {
        }

        public class Consent : Java.Lang.Object
        {
            public static Consent OptedIn { get; } = new();
            public static Consent OptedOut { get; } = new();
        }
    }
}

namespace Xamarin.Google.UserMesssagingPlatform
{
    public class FormError(string message) : Java.Lang.Object
    {
        public string Message { get; } = message;
    }

    public class ConsentRequestParameters : Java.Lang.Object
    {
        public class Builder
        {
            public Builder SetTagForUnderAgeOfConsent(bool underAge) => this;

            public ConsentRequestParameters Build() => new();
        }
    }

    /// <summary>
    /// Consent is not required here.
    /// </summary>
    public class ConsentInformation : Java.Lang.Object
    {
        public const int ConsentStatusUnknown = 0;
        public const int ConsentStatusNotRequired = 1;
        public const int ConsentStatusRequired = 2;
        public const int ConsentStatusObtained = 3;

        public int ConsentStatus => ConsentStatusNotRequired;

        public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener onSuccess, IConsentInformationOnConsentInfoUpdateFailureListener onFailure) =>
            AndroidHost.Post(onSuccess.OnConsentInfoUpdateSuccess);
    }

    public interface IConsentForm
    {
        void Show(Activity activity, IConsentFormOnConsentFormDismissedListener onConsentFormDismissedListener);
    }

    public interface IConsentInformationOnConsentInfoUpdateSuccessListener
    {
        void OnConsentInfoUpdateSuccess();
    }

    public interface IConsentInformationOnConsentInfoUpdateFailureListener
    {
        void OnConsentInfoUpdateFailure(FormError error);
    }

    public interface IOnConsentFormLoadSuccessListener
    {
        void OnConsentFormLoadSuccess(IConsentForm form);
    }

    public interface IOnConsentFormLoadFailureListener
    {
        void OnConsentFormLoadFailure(FormError error);
    }

    public interface IConsentFormOnConsentFormDismissedListener
    {
        void OnConsentFormDismissed(FormError error);
    }
}

namespace Xamarin.Google.UserMesssagingPlatform.UserMessagingPlatform
{
    public static class UserMessagingPlatform
    {
        private static readonly ConsentInformation Information = new();

        public static ConsentInformation GetConsentInformation(Context context) => Information;

        /// <summary>
        /// Always calls onFailure, while the real UMP call loads a form and calls onSuccess when it
        /// succeeds.
        /// </summary>
        public static void LoadConsentForm(Context context, IOnConsentFormLoadSuccessListener onSuccess, IOnConsentFormLoadFailureListener onFailure) =>
            AndroidHost.Post(() => onFailure.OnConsentFormLoadFailure(new FormError("No consent form is needed.")));
    }
}

namespace Xamarin.Google.Android.Play.Core.Tasks
{
    public interface IOnSuccessListener
    {
        void OnSuccess(Java.Lang.Object result);
    }

    public interface IOnFailureListener
    {
        void OnFailure(Java.Lang.Exception exception);
    }

    public class Task(Java.Lang.Object result) : Java.Lang.Object
    {
        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            AndroidHost.Post(() => listener.OnSuccess(result));
            return this;
        }

        /// <summary>
        /// Drops the listener so it is never called, while a Play Core Task calls it when the task
        /// fails.
        /// </summary>
        public Task AddOnFailureListener(IOnFailureListener listener) => this;
    }
}

namespace Xamarin.Google.Android.Play.Core.AppUpdate
{
    public static class UpdateAvailability
    {
        public const int UpdateNotAvailable = 1;
        public const int UpdateAvailable = 2;
    }

    public static class AppUpdateType
    {
        public const int Flexible = 0;
        public const int Immediate = 1;
    }

    /// <summary>
    /// No update is available.
    /// </summary>
    public class AppUpdateInfo : Java.Lang.Object
    {
        public int UpdateAvailability() => AppUpdate.UpdateAvailability.UpdateNotAvailable;

        public bool IsUpdateTypeAllowed(int appUpdateType) => false;
    }

    public interface IAppUpdateManager
    {
        Tasks.Task AppUpdateInfo { get; }
        bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode);
    }

    public static class AppUpdateManagerFactory
    {
        public static IAppUpdateManager Create(Context context) => new AppUpdateManager();

        private class AppUpdateManager : IAppUpdateManager
        {
            public Tasks.Task AppUpdateInfo => new(new AppUpdateInfo());

            /// <summary>
            /// Returns false without starting anything, while the real manager launches the update
            /// flow and returns true when it starts.
            /// </summary>
            public bool StartUpdateFlowForResult(AppUpdateInfo appUpdateInfo, int appUpdateType, Activity activity, int requestCode) => false;
        }
    }
}

namespace Firebase.Crashlytics
{
    /// <summary>
    /// Keeps the log lines and the exceptions it is given.
    /// </summary>
    public class FirebaseCrashlytics
    {
        public static FirebaseCrashlytics Instance { get; } = new();

        public readonly List<string> Logs = new();
        public readonly List<Java.Lang.Throwable> Exceptions = new();

        public void Log(string message)
        {
            lock (Logs)
                Logs.Add(message);
        }

        public void RecordException(Java.Lang.Throwable throwable)
        {
            lock (Exceptions)
                Exceptions.Add(throwable);
        }
    }
}

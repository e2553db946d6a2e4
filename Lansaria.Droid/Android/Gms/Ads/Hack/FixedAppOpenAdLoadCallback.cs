/*
 * Lets a managed subclass receive the Java onAdLoaded callback when an app-open ad finishes
 * loading. The Register attribute ties the Java method signature to GetOnAdLoadedHandler, which
 * builds and caches one native delegate. That delegate wraps the raw Java handles as managed
 * objects and forwards them to the virtual OnAdLoaded, which subclasses override.
 */
using System;
using Android.Gms.Ads.AppOpen;
using Android.Runtime;

namespace Android.Gms.Ads.Hack;

public abstract class FixedAppOpenAdLoadCallback : AppOpenAd.AppOpenAdLoadCallback
{
    private static Delegate cb_onAdLoaded;

    protected FixedAppOpenAdLoadCallback()
    {
    }

    [Register("onAdLoaded", "(Lcom/google/android/gms/ads/appopen/AppOpenAd;)V", "GetOnAdLoadedHandler")]
    public virtual void OnAdLoaded(AppOpenAd appOpenAd)
    {
    }

    private static Delegate GetOnAdLoadedHandler()
    {
        if (cb_onAdLoaded == null)
        {
            cb_onAdLoaded = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>)n_onAdLoaded);
        }

        return cb_onAdLoaded;
    }

    private static void n_onAdLoaded(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
    {
        // DoNotTransfer wraps handles that Java still owns, so the wrappers don't release the
        // callback or the ad reference themselves.
        var callback = Java.Lang.Object.GetObject<FixedAppOpenAdLoadCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
        var appOpenAd = Java.Lang.Object.GetObject<AppOpenAd>(native_p0, JniHandleOwnership.DoNotTransfer);
        callback.OnAdLoaded(appOpenAd);
    }
}

/*
 * Android entry point that starts MvvmCross through the Setup and App type arguments, then
 * initializes the date, dialog, ad and icon-font libraries once per process. It also publishes the
 * two ad managers as static properties, which stay null until OnCreate has run.
 */
namespace Lansaria.Droid;

using System;
using Acr.UserDialogs;
using Android.App;
using Android.Gms.Ads;
using Android.Gms.Ads.Initialization;
using Com.Jakewharton.Threetenabp;
using Common;
using JoanZapata.XamarinIconify;
using JoanZapata.XamarinIconify.Fonts;
using MvvmCross.Platforms.Android.Views;
using Lansaria.Core;

[Application]
public class MainApplication
    : MvxAndroidApplication<Setup, App>,
        IOnInitializationCompleteListener
{
    #region Public Properties

    public static AppOpenAdManager AppOpenAdManager { get; set; }

    public static InterstitialAdManager InterstitialAdManager { get; set; }

    #endregion

    #region Constructors and Destructors

    public MainApplication()
    {
    }

    /// <summary>
    /// The Android runtime uses this constructor when it needs a managed peer for an existing Java
    /// object.
    /// </summary>
    public MainApplication(
        IntPtr javaReference,
        Android.Runtime.JniHandleOwnership transfer) : base(
        javaReference,
        transfer)
    {
    }

    #endregion

    #region Public Methods and Operators

    public override void OnCreate()
    {
        base.OnCreate();

        // ThreeTen time-zone data has to be loaded before any code uses LocalDate or YearMonth.
        AndroidThreeTen.Init(this);

        UserDialogs.Init(this);
        // This instance is passed as the completion listener. Its OnInitializationComplete does
        // nothing, so ad loading doesn't wait for initialization to finish.
        MobileAds.Initialize(this, this);

        Iconify
            .With(new FontAwesomeModule())
            .With(new MaterialModule())
            .With(new IonIconsModule());

        AppOpenAdManager = new AppOpenAdManager(this);
        InterstitialAdManager = new InterstitialAdManager(this);
    }

    public void OnInitializationComplete(
        IInitializationStatus? initializationStatus)
    {
    }

    #endregion
}

/*
 * Shared base for the app's MvvmCross activities. OnCreate applies the theme, inflates the layout
 * named by ActivityId, binds CheeseBind fields, and subscribes to the view model's FinishEvent,
 * which OnDestroy removes again. Subclasses must call base.OnCreate before touching bound views or
 * BaseViewModel, because content and binding are set up there. Helpers cover the toolbar, the soft
 * keyboard, banner ads, the app-details settings screen and RecyclerView tuning. Finish and the
 * Home button share one fade transition.
 */
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using CheeseBind;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Common;
using Lansaria.Droid.Listeners;
using Microsoft.Extensions.Logging;
using MvvmCross.Platforms.Android.Views;
using System;

namespace Lansaria.Droid.Views
{
    /// <summary>
    /// BaseViewModel is an as-cast of ViewModel. OnCreate, OnDestroy and SetBannerAd therefore
    /// throw NullReferenceException if the concrete view model does not derive from BaseViewModel.
    /// </summary>
    public abstract class BaseActivity<T> : MvxActivity<T> where T : class, MvvmCross.ViewModels.IMvxViewModel
    {
        /// <summary>
        /// Layout resource passed to SetContentView; it is also compared with the speech-level
        /// layout to decide whether the opening fade is played.
        /// </summary>
        protected abstract int ActivityId { get; }

        public BaseViewModel BaseViewModel { get => ViewModel as BaseViewModel; }

        /// <summary>
        /// Taken from the runtime type, so a subclass logs under its own name; SetToolbar in
        /// ProActivity, for example, logs with tag ProActivity.
        /// </summary>
        public string TAG => GetType().Name;

        protected override void OnCreate(Bundle bundle)
        {
            // Every layout except the speech-level one gets the fade-in/fade-out transition when
            // the screen opens.
            if (ActivityId != Resource.Layout.activity_speech_level)
            {
                this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
            }

            // Runs before base.OnCreate and SetContentView, the point by which Android expects a
            // theme to be set for it to affect the inflated views.
            AndroidHelper.SetTheme(this);
            base.OnCreate(bundle);
            Microsoft.Maui.ApplicationModel.Platform.Init(this, bundle);

            SetContentView(ActivityId);
            // Comes after SetContentView because BindView fields and OnClick handlers are resolved
            // against the inflated layout.
            Cheeseknife.Bind(this);

            // Lets the view model close the screen; the handler posts Finish to the UI thread.
            BaseViewModel.FinishEvent += FinishEvent_Handler;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Every resume of any derived screen asks the shared interstitial manager to fetch an
            // ad.
            MainApplication.InterstitialAdManager.FetchAd();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            BaseViewModel.FinishEvent -= FinishEvent_Handler;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar Up arrow, enabled through SetToolbar's isArrowVisible, simply finishes
            // the activity.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                Finish();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        public override void Finish()
        {
            base.Finish();
            // Set after base.Finish so the fade replaces the default exit animation.
            this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        public void HideSoftKeyboard()
        {
            // Without a focused view there is no window token to hide the keyboard from.
            if (CurrentFocus == null)
            {
                return;
            }

            var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
            imm.HideSoftInputFromWindow(CurrentFocus.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
            CurrentFocus.ClearFocus();
        }

        public void ShowSoftKeyboard()
        {
            var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
            // ToggleSoftInput toggles, so a call while the keyboard is already up can hide it
            // instead of showing it.
            imm.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, Android.Views.InputMethods.HideSoftInputFlags.ImplicitOnly);
        }

        protected void ShowKeyboard(Android.Widget.EditText editText)
        {
            var imm = (Android.Views.InputMethods.InputMethodManager)GetSystemService(Android.Content.Context.InputMethodService);
            imm.ShowSoftInput(editText, Android.Views.InputMethods.ShowFlags.Implicit);
        }

        public void SetToolbar(string title, bool isArrowVisible = false)
        {
            // Any exception is logged and swallowed, so a screen still opens even if toolbar setup
            // fails.
            try
            {
                Android.Util.Log.Debug(TAG, "SetToolbar");
                var toolbar = FindViewById<Google.Android.Material.AppBar.MaterialToolbar>(Resource.Id.toolbar);
                // A layout without a toolbar id only produces a warning.
                if (toolbar != null)
                {
                    SetSupportActionBar(toolbar);
                    SupportActionBar.SetDisplayHomeAsUpEnabled(isArrowVisible);
                    // The blue color resource tints both the navigation and overflow icons.
                    Android.Graphics.Color color = new Android.Graphics.Color(AndroidX.Core.Content.ContextCompat.GetColor(this, Resource.Color.blue));

                    AndroidHelper.SetColorFilter(toolbar.NavigationIcon, color);
                    AndroidHelper.SetColorFilter(toolbar.OverflowIcon, color);

                    // The action bar's own title is switched off and the text is set on the
                    // toolbar view directly.
                    SupportActionBar.SetDisplayShowTitleEnabled(false);
                    toolbar.Title = title;
                }
                else
                {
                    Android.Util.Log.Warn(TAG, "Toolbar is null");
                }
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(TAG, e.Message);
            }
        }

        /// <summary>
        /// adView is passed by ref so the caller's field receives the created view.
        /// </summary>
        protected void SetBannerAd(Android.Widget.FrameLayout bannerContainer, ref Android.Gms.Ads.AdView adView)
        {
            BaseViewModel.logger.LogTrace(TAG + ".SetBannerAd");
            adView = new Android.Gms.Ads.AdView(this);
            adView.AdUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
            bannerContainer.AddView(adView);
            // The size is assigned after the view has joined the container; it is computed by
            // AndroidHelper from this activity.
            adView.AdSize = AndroidHelper.GetAdSize(this);
            adView.AdListener = new BannerAdListener(adView, this);

            adView.LoadAd(BaseAdManager.GetAdRequest());
        }

        protected void ShowPermissionsSettings()
        {
            // Opens the system details page for this app, where permissions can be granted by
            // hand; the result returns under VOICE_RECOGNIZER_ID.
            Android.Content.Intent intent = new(Android.Provider.Settings.ActionApplicationDetailsSettings);
            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", PackageName, null);
            intent.SetData(uri);
            StartActivityForResult(intent, Core.Constants.VOICE_RECOGNIZER_ID);
        }

        protected void OptimizeRecyclerView(AndroidX.RecyclerView.Widget.RecyclerView recyclerView) 
        {
            recyclerView.HasFixedSize = true;
            // HasFixedSize says adapter changes don't resize the list, and up to 20 off-screen
            // item views are kept cached.
            recyclerView.SetItemViewCacheSize(20);
        }

        #region Event Handlers
        void FinishEvent_Handler(object sender, EventArgs e)
        {
            // Finish is posted to the UI thread so FinishEvent can be raised from any thread.
            RunOnUiThread(() => {
                Finish();
            });
        }

        private void Toolbar_LongClick(object sender, View.LongClickEventArgs e)
        {
            RunOnUiThread(() => {
                Android.Gms.Ads.MobileAds.OpenAdInspector(ApplicationContext, null);
            });
        }        

        #endregion
    }
}

/*
 * The launcher activity first asks Google Play whether an update is available. If an immediate
 * update is available and allowed, it starts that flow. Otherwise, after the flow returns, or when
 * the check fails or throws, it calls Continue. Continue asks the shared AppOpenAdManager to fetch
 * an ad, and the two ad events lead either to showing the ad or to ViewModel.StartUpdate. When the
 * fetch returns false, the activity waits two seconds and then tries once more to show an ad
 * before falling back to StartUpdate. Back presses are ignored for the whole time.
 */
using Android.App;
using Android.Runtime;
using Lansaria.Core.ViewModel;
using Xamarin.Google.Android.Play.Core.AppUpdate;
using Xamarin.Google.Android.Play.Core.Tasks;
using Android.Util;
using Android.Content.PM;
using System;

namespace Lansaria.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance, Theme = "@style/SplashScreenTheme", MainLauncher = true)]
    public class UpdateActivity : BaseActivity<UpdateViewModel>, IOnSuccessListener, IOnFailureListener
    {
        /// <summary>
        /// Both events are handed to AppOpenAdManager; their handlers are attached in OnCreate.
        /// </summary>
        public EventHandler OnAdLoadedEvent { get; set; }

        public EventHandler OnAdFailedToLoadEvent { get; set; }

        private IAppUpdateManager appUpdateManager;

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Android.Content.Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // 1155 is the request code passed to StartUpdateFlowForResult below. Whatever the
            // result code, the launch goes on through Continue.
            if (requestCode == 1155)
            {
                Continue();
            }
        }

        protected override int ActivityId => Resource.Layout.activity_update;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            this.OnAdLoadedEvent += OnAdLoadedEvent_Handler;
            this.OnAdFailedToLoadEvent += OnAdFailedToLoadEvent_Handler;

            try
            {
                // The update check is asynchronous, and its outcome arrives through this
                // activity's OnSuccess or OnFailure.
                appUpdateManager = AppUpdateManagerFactory.Create(this);
                var appUpdateInfoTask = appUpdateManager.AppUpdateInfo;
                appUpdateInfoTask.AddOnSuccessListener(this);
                appUpdateInfoTask.AddOnFailureListener(this);
            }
            catch (Exception ex)
            {
                // As when the check fails, the launch goes on.
                Log.Error(TAG, ex.Message);
                Continue();
            }
        }

        public override void OnBackPressed()
        {
            //user shouldn't ability to close this activity
        }

        private void OnAdLoadedEvent_Handler(object sender, EventArgs e)
        {
            // Once an ad is loaded it is shown; if ShowAdIfAvailable returns false, the view
            // model's StartUpdate runs straight away.
            var isAvailable = MainApplication.AppOpenAdManager.ShowAdIfAvailable(this.OnAdFailedToLoadEvent);

            if (!isAvailable)
            {
                ViewModel.StartUpdate();
            }
        }

        private void OnAdFailedToLoadEvent_Handler(object sender, EventArgs e)
        {
            ViewModel.StartUpdate();
        }

        private void Continue()
        {
            // When this returns false, the code waits 2000 ms off the UI thread and then tries to
            // show an ad on the UI thread, calling StartUpdate if none can be shown.
            var isAvailable = MainApplication.AppOpenAdManager.FetchAdUpdateView(this.OnAdLoadedEvent, OnAdFailedToLoadEvent);

            if (!isAvailable)
            {
                System.Threading.Tasks.Task.Run(async () =>
                {
                    await System.Threading.Tasks.Task.Delay(2000);

                    this.RunOnUiThread(() =>
                    {
                        var isAvailable = MainApplication.AppOpenAdManager.ShowAdIfAvailable(this.OnAdFailedToLoadEvent);

                        if (!isAvailable)
                        {
                            ViewModel.StartUpdate();
                        }
                    });
                });
            }
        }

        public void OnSuccess(Java.Lang.Object appUpdateInfo)
        {
            if (appUpdateInfo is AppUpdateInfo updateInfo)
            {
                // Both conditions must hold; any other outcome, including a flexible-only update,
                // goes to Continue.
                if (updateInfo.UpdateAvailability() == UpdateAvailability.UpdateAvailable
                    && updateInfo.IsUpdateTypeAllowed(AppUpdateType.Immediate))
                {
                    appUpdateManager.StartUpdateFlowForResult(updateInfo, AppUpdateType.Immediate, this, 1155);
                }
                else
                {
                    Continue();
                }
            }
        }

        public void OnFailure(Java.Lang.Exception e)
        {
            // A failed update check is logged, and the launch goes on as if no update were
            // available.
            Log.Error(nameof(UpdateActivity), e.Message);
            Continue();
        }
    }
}

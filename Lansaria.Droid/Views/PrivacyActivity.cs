/*
 * Shows the activity_privacy layout for PrivacyViewModel in portrait with the splash theme, and
 * adds no other behaviour.
 */
using Android.App;
using Android.Content.PM;
using Lansaria.Core.ViewModel;

namespace Lansaria.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance, Theme = "@style/SplashScreenTheme")]
    public class PrivacyActivity : BaseActivity<PrivacyViewModel>
    {
        protected override int ActivityId => Resource.Layout.activity_privacy;
    }
}

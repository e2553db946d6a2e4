/*
 * Shows the activity_tts_info layout for TtsInfoViewModel in portrait and sets a fixed toolbar
 * title after the base setup.
 */
using Android.App;
using Android.Content.PM;
using Lansaria.Core.ViewModel;

namespace Lansaria.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance)]
    public class TtsInfoActivity : BaseActivity<TtsInfoViewModel>
    {
        protected override int ActivityId => Resource.Layout.activity_tts_info;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            SetToolbar("Instalacja lektora");
        }
    }
}

/*
 * Screen showing the pro layout under a toolbar with a back arrow; everything else comes from
 * BaseActivity and ProViewModel.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Views;

namespace Lansaria.Droid.Views
{
	[ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
	public class ProActivity : BaseActivity<ProViewModel>
	{
        protected override int ActivityId => Resource.Layout.activity_pro;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar("Lansaria PRO", true);
        }
    }
}

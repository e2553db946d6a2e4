/*
 * Shows a fixed web page in a WebView, under a toolbar titled with the about_app string and
 * showing a back arrow.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using CheeseBind;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Views;

namespace Lansaria.Droid.Views
{
	[ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
	public class BrowserActivity : BaseActivity<BrowserViewModel>
	{
        [BindView(Resource.Id.webView)]
        private WebView webView;

        protected override int ActivityId => Resource.Layout.activity_browser; 

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar(GetString(Resource.String.about_app), true);

            webView.LoadUrl("https://app-maker.example/apps/lansaria/privacy-policy.html");
            // A plain WebViewClient keeps link navigation inside this WebView rather than opening
            // an external browser.
            webView.SetWebViewClient(new WebViewClient());
        }
    }
}

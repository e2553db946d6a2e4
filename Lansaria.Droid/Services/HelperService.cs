/*
 * Android implementations of helper actions that hand work to other apps through intents: the
 * store listing, a web page, a mail composer, a phone call and text-to-speech settings. It also
 * reads the app version and the network state. Several members catch their failures and log them
 * through a logger taken from the MvvmCross container instead of letting them propagate.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Widget;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Networking;
using MvvmCross;

namespace Lansaria.Droid.Services
{
    public class HelperService : IHelperService
    {
        private readonly ILogger _logger;

        /// <summary>
        /// Reads the current activity on each access, and the null-forgiving operator hides that it
        /// can be null when no activity is in front.
        /// </summary>
        public Activity Context => Microsoft.Maui.ApplicationModel.Platform.CurrentActivity!;

        public HelperService()
        {
            // Resolved at construction, so ILoggerFactory must already be registered with
            // MvvmCross before this service is created.
            ILoggerFactory loggerFactory = Mvx.IoCProvider!.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public string? VersionName
        {
            get
            {
                try
                {
                    // Any lookup failure is logged and reported as version 1.0.0.
                    return Context!.PackageManager!.GetPackageInfo(Context.PackageName!, 0).VersionName;
                }
                catch(Exception e) { _logger!.LogError(e, ""); return "1.0.0"; }
            }
        }

        public bool IsConnected
        {
            get
            {
                try
                {
                    // Only full Internet access counts as connected, so local, constrained or
                    // unknown access returns false.
                    return Connectivity.NetworkAccess == NetworkAccess.Internet;
                }
                catch (Exception e) { _logger!.LogError(e, ""); return false; }
            }
        }

        public void ShowMarket()
        {
            try
            {
                Intent marketIntent = new Intent(Intent.ActionView)
                    .SetData(Android.Net.Uri.Parse("market://details?id=" + Context.PackageName));

                marketIntent.AddFlags(ActivityFlags.NewTask);

                // This starts from the application context, which is why the NewTask flag is
                // added. If no app handles the market scheme, the Play Store web page opens
                // instead.
                global::Android.App.Application.Context.StartActivity(marketIntent);
            }
            catch (ActivityNotFoundException)
            {
                ShowWebsite("http://play.google.com/store/apps/details?id=" + Context.PackageName);
            }
        }

        public void SendMail(string email, string subject)
        {
            var sendEmailIntent = new Intent(Intent.ActionSend);
            sendEmailIntent.SetType("message/rfc822");
            sendEmailIntent.PutExtra(Intent.ExtraEmail, new string[] { email });
            sendEmailIntent.PutExtra(Intent.ExtraSubject, subject);

            try
            {
                Context.StartActivity(Intent.CreateChooser(sendEmailIntent, "Send mail"));
            }
            catch (ActivityNotFoundException e)
            {
                _logger!.LogError(e, "");
				Toast.MakeText(Context, "No e-mail clients installed.", ToastLength.Short)!.Show();
            }

        }

        public void Call(string phoneNumber)
        {
            // Without CALL_PHONE permission this only requests the permission and returns, so the
            // caller has to invoke Call again once it is granted.
            if (AndroidX.Core.Content.ContextCompat.CheckSelfPermission(Context, Manifest.Permission.CallPhone) !=
                Permission.Granted)
            {
                AndroidX.Core.App.ActivityCompat.RequestPermissions(this.Context, new string[] { Android.Manifest.Permission.CallPhone }, 0);
                return;
            }

            var intent = new Intent(Intent.ActionCall);
            intent.SetData(global::Android.Net.Uri.Parse("tel:" + phoneNumber));
            Context.StartActivity(intent);
        }

        public void ShowWebsite(string url)
        {
            try
            {
                Intent intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(url!));

                intent.AddFlags(ActivityFlags.NewTask);
                Context.StartActivityForResult(intent, 0);
            }
            catch(Exception e) { _logger!.LogError(e, ""); }
        }

        public void ShowTextToSpeechSettings()
        {
            // Unlike the other launchers, this catches no exception if no activity handles the
            // action.
            Intent intent = new Intent("com.android.settings.TTS_SETTINGS");
            Context.StartActivityForResult(intent, 0);
        }
    }
}

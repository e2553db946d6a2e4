/*
 * Runs the User Messaging Platform consent flow for one activity and records its outcome in
 * SettingsService. RequestConsentInfoUpdate starts the flow unless consent was already recorded.
 * This object is its own listener at every step: an update that reports "required" or "obtained"
 * loads the form, a loaded form is shown at once, and dismissal writes the npa value and marks
 * consent granted. Each failure is logged and ends the flow without changing settings, so the next
 * request starts over.
 */
using Android.App;
using Android.Content;
using Xamarin.Google.UserMesssagingPlatform;
using Xamarin.Google.UserMesssagingPlatform.UserMessagingPlatform;
using Microsoft.Extensions.Logging;
using Lansaria.Services;
using MvvmCross;

namespace Lansaria.Droid.Common
{
    public class ConsentManager : Java.Lang.Object, IConsentInformationOnConsentInfoUpdateSuccessListener, IConsentInformationOnConsentInfoUpdateFailureListener, IOnConsentFormLoadSuccessListener, IOnConsentFormLoadFailureListener, IConsentFormOnConsentFormDismissedListener
    {
        private const string TAG = "ConsentManager";

        private readonly ILogger _logger;
        private readonly Activity _context;

        /// <summary>
        /// The activity serves both as the context for consent information and as the host the form
        /// is shown on.
        /// </summary>
        public ConsentManager(Activity context)
        {
            var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(this.GetType().Name);
            _context = context;
        }
        public void RequestConsentInfoUpdate()
        {
            _logger.LogTrace($"{TAG}.RequestConsentInfoUpdate");
            // Once consent is recorded, later calls never reach UMP again, so a status change made
            // elsewhere is not read back.
            if (SettingsService.IsConsentGranted)
            {
                return;
            }
            ConsentRequestParameters parameters = new ConsentRequestParameters.Builder()
                .SetTagForUnderAgeOfConsent(false)
                .Build();
            UserMessagingPlatform.GetConsentInformation(_context).RequestConsentInfoUpdate(_context, parameters, this, this);
        }
        public void OnConsentFormLoadSuccess(IConsentForm form)
        {
            _logger.LogInformation($"{TAG}.OnConsentFormLoadSuccess");
            form.Show(_context, this);
        }
        public void OnConsentInfoUpdateSuccess()
        {
            _logger.LogInformation($"{TAG}.OnConsentInfoUpdateSuccess");
            int consentStatus = UserMessagingPlatform.GetConsentInformation(_context).ConsentStatus;
            // Statuses "not required" and "unknown" load no form and save nothing. For example,
            // where no consent is needed the status is "not required", settings stay unset, and
            // the update repeats on every call.
            if (consentStatus == ConsentInformation.ConsentStatusRequired || consentStatus == ConsentInformation.ConsentStatusObtained)
            {
                UserMessagingPlatform.LoadConsentForm(_context, this, this);
            }
        }
        public void OnConsentInfoUpdateFailure(FormError error)
        {
            // The message is wrapped in an Exception only so it is logged at error level; nothing
            // is thrown.
            var exception = new Exception($"{TAG}.OnConsentInfoUpdateFailure: {error.Message}");
            _logger.LogError(exception, "");
        }
        public void OnConsentFormLoadFailure(FormError error)
        {
            var exception = new Exception($"{TAG}.OnConsentFormLoadFailure: {error.Message}");
            _logger.LogError(exception, "");
        }
        public void OnConsentFormDismissed(FormError? error)
        {
            // A non-null error means the form did not complete normally; returning leaves
            // IsConsentGranted false, so the next request retries.
            if (error != null)
            {
                var exception = new Exception($"{TAG}.OnConsentFormDismissed: {error.Message}");
                _logger.LogError(exception, "");
                return;
            }
            // "Not required" or "obtained" maps to personalised ads (npa "0"); any other status,
            // such as "required" still, maps to non-personalised ("1").
            int consentStatus = UserMessagingPlatform.GetConsentInformation(_context).ConsentStatus;
            if (consentStatus == ConsentInformation.ConsentStatusNotRequired || consentStatus == ConsentInformation.ConsentStatusObtained)
            {
                SettingsService.Npa = "0";
            }
            else
            {
                SettingsService.Npa = "1";
            }
            // Set after either npa value, so a user whose status leads to non-personalised ads is
            // still marked done and not asked again.
            SettingsService.IsConsentGranted = true;
        }
    }
}

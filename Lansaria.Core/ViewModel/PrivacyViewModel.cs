/*
 * Drives the privacy consent screen. ContinueCommand refuses to go on until the policy checkbox is
 * set. It then stores the consent and opens either the update screen or the main screen.
 * ShowPrivacyPolicyCommand opens the browser screen.
 */
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Lansaria.Core.ViewModel
{
    public class PrivacyViewModel : BaseViewModel
    {
        public PrivacyViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        #region Commands

        private IMvxAsyncCommand _showPrivacyPolicyCommand;

        public IMvxAsyncCommand ShowPrivacyPolicyCommand => _showPrivacyPolicyCommand ?? (_showPrivacyPolicyCommand = new MvxAsyncCommand(async () =>
        {
            await NavigationService.Navigate<BrowserViewModel>();
        }));

        private IMvxAsyncCommand _continueCommand;

        public IMvxAsyncCommand ContinueCommand => _continueCommand ?? (_continueCommand = new MvxAsyncCommand(async () =>
        {
            if (!IsPrivacyPolicyConfirmed)
            {
                popupService.ShowToast("Zatwierdź politykę prywatności aby kontynuować.", false);
                return;
            }

            // The consent is stored before navigating, whichever screen comes next.
            SettingsService.IsPrivacyConfirmed = true;

            // A stored version below the required one sends the user to the update screen.
            // Otherwise the main screen opens and the back stack is cleared, so the user cannot go
            // back to this screen.
            if (SettingsService.CurrentVersion < Constants.REQUIRED_VERSION)
            {
                await NavigationService.Navigate<UpdateViewModel>();
            }
            else
            {
                await NavigationService.Navigate<MainViewModel>(Constants.ClearBackStackBundle);
            }
        }));


        private bool _isPrivacyPolicyConfirmed;

        public bool IsPrivacyPolicyConfirmed
        {
            get { return _isPrivacyPolicyConfirmed; }
            set { SetProperty(ref _isPrivacyPolicyConfirmed, value); }
        }


        #endregion
    }
}

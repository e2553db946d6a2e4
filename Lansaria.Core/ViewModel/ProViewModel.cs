/*
 * Offers a command that buys PRO through billingService, marks the app as PRO when the store
 * reports a new purchase, and tells the user the outcome in a toast.
 */
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using static Lansaria.Models.Enums;

namespace Lansaria.Core.ViewModel
{
    public class ProViewModel : BaseViewModel
    {
        public ProViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        /// <summary>
        /// Backing field for the command, created on first access and reused after that.
        /// </summary>
        private IMvxAsyncCommand _purchaseProCommand;

        /// <summary>
        /// PRO is unlocked only when the store reports the purchase as made.
        /// </summary>
        public IMvxAsyncCommand PurchaseProCommand => _purchaseProCommand ?? (_purchaseProCommand = new MvxAsyncCommand(async () =>
        {
            var result = await billingService.PurchasePro();

            if (result == PurchaseResult.Purchased)
            {
                // Only a new purchase sets IsPro. AlreadyOwned leaves it unchanged, and its
                // message sends the user to the restore option instead.
                SettingsService.IsPro = true;
            }

            // The switch picks one message per result; any result it does not name falls to the
            // last arm, the generic failure message.
            ShowToast(result switch
            {
                PurchaseResult.Purchased => "Dziękujemy! Wersja PRO została odblokowana.",
                PurchaseResult.UserCancelled => "Zakup został anulowany.",
                PurchaseResult.AlreadyOwned => "Wersja PRO jest już kupiona. Użyj opcji \"Odnów zakup\".",
                _ => "Zakup nie powiódł się. Spróbuj ponownie później."
            }, true);
        }));
    }
}

using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;

namespace Lansaria.Core.ViewModel
{
    /// <summary>
    /// The privacy policy page; the view loads it.
    /// </summary>
    public class BrowserViewModel : BaseViewModel
    {
        public BrowserViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }
    }
}

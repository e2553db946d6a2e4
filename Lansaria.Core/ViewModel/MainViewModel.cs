/*
 * Acts as the root view model. When the view is created it shows a connection-error popup if the
 * device is offline and the user is not Pro, and its command opens five view models together.
 */
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Lansaria.Services;

namespace Lansaria.Core.ViewModel
{
    public class MainViewModel: BaseViewModel
	{
		public MainViewModel
			(ILoggerFactory logProvider,
				IMvxNavigationService navigationService)
			: base(logProvider, navigationService)
		{
			ShowInitialViewModelsCommand = new MvxAsyncCommand(ShowInitialViewModels);
		}

		public IMvxAsyncCommand ShowInitialViewModelsCommand { get; private set; }

		public override void ViewCreated()
		{
			base.ViewCreated();

			// The popup shows only when both conditions hold, so Pro users never see it.
			if (!helperService.IsConnected && !SettingsService.IsPro)
			{
				ShowConnectionErrorPopup();
			}
		}

		private Task ShowInitialViewModels ()
		{
			// Starts all five navigations at once; the returned task completes when every
			// navigation has finished and faults if any of them fails.
			return Task.WhenAll
				(
				NavigationService.Navigate<CategoryViewModel>(),
				NavigationService.Navigate<ManageFolderSetsViewModel>(),
				NavigationService.Navigate<FavoriteViewModel>(),
				NavigationService.Navigate<StatisticsViewModel>(),
				NavigationService.Navigate<SettingsViewModel>()
				);
		}
	}
}

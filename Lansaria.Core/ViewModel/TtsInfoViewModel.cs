/*
 * A screen whose single command asks helperService to open the device's text-to-speech settings;
 * it keeps no state.
 */
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Lansaria.Core.ViewModel
{
    public class TtsInfoViewModel : BaseViewModel
    {
        public TtsInfoViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService) : base(logProvider, navigationService)
        {

        }

        private IMvxCommand _showSettingsCommand;

        /// <summary>
        /// The command is created on first access and reused afterwards.
        /// </summary>
        public IMvxCommand ShowSettingsCommand => _showSettingsCommand ?? (_showSettingsCommand = new MvxCommand(() =>
        {
            helperService.ShowTextToSpeechSettings();
        }));
    }
}

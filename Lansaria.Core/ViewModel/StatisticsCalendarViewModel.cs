/*
 * Supplies a statistics calendar with the level results of one month, set names for display, and a
 * command that opens a result's answer details. GetLevelResultsByYearAndMonth loads every stored
 * result on each call, updates OldestDate as a side effect, and then filters to the month.
 * SelectLevelResultCommand opens StatisticsAnswersViewModel only when SettingsService.IsPro is
 * true and otherwise shows a toast.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Lansaria.Core.ViewModel
{
    public class StatisticsCalendarViewModel : BaseViewModel
    {
        private readonly ISetRepository _setRepository;
        private readonly ILevelResultRepository _levelResultRepository;
        private IMvxAsyncCommand<LevelResultStatisticModel> _selectLevelResultCommand;
        private MvxObservableCollection<LevelResultStatisticModel> _levelResults;

        /// <summary>
        /// Only set by GetLevelResultsByYearAndMonth, so it holds the default DateTime until that
        /// method has run once.
        /// </summary>
        public DateTime OldestDate { get; set; }

        public StatisticsCalendarViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, ISetRepository setRepository, ILevelResultRepository levelResultRepository)
            : base(logProvider, navigationService)
        {
            _setRepository = setRepository;
            _levelResultRepository = levelResultRepository;
        }

        /// <summary>
        /// Returns the results of the given month. For example, year 2023 and month 5 covers 1 May
        /// 2023 up to, not including, 1 June 2023.
        /// </summary>
        public async Task<List<LevelResultEntity>> GetLevelResultsByYearAndMonth(int year, int month)
        {
            var allLevelResults = await _levelResultRepository.GetAll();

            var startDate = new DateTime(year, month, 1);
            var endDate = startDate.AddMonths(1);

            // The oldest date is taken from all results, not just the month's. With no stored
            // results it falls back to today rather than throwing on Min.
            OldestDate = allLevelResults.Any() ? allLevelResults.Min(x => x.Date) : DateTime.Today;
            // The end bound is exclusive, so a result dated exactly at midnight on the first of
            // the next month is counted in that next month.
            return allLevelResults.Where(x => x.Date >= startDate && x.Date < endDate).ToList();
        }

        public async Task<string> GetSetName(Guid id)
        {
            var set = await _setRepository.GetById(id);

            // Yields null instead of throwing when the repository returns no set for the id.
            return set?.Name;
        }
        public IMvxAsyncCommand<LevelResultStatisticModel> SelectLevelResultCommand
        {
            get
            {
                // Created lazily on first read and reused for every later read.
                _selectLevelResultCommand ??= new MvxAsyncCommand<LevelResultStatisticModel>(async (item) =>
                {
                    if (!SettingsService.IsPro)
                    {
                        ShowToast("Aby wyświetlić szczegóły, aktywuj wersję PRO.", true);
                        return;
                    }
                    await NavigationService.Navigate<StatisticsAnswersViewModel, LevelResultStatisticModel>(item);
                });

                return _selectLevelResultCommand;
            }
        }
        public MvxObservableCollection<LevelResultStatisticModel> LevelResults
        {
            get => _levelResults;
            set => SetProperty(ref _levelResults, value);
        }
    }
}

/*
 * Builds learning statistics for a chosen period from stored level results and exposes them for
 * binding. InitData loads every result from the repository on a background task and filters it by
 * period. It then builds one StatisticsModel per StatisticLearnType value using the Get helpers,
 * and publishes the list and a heading through Statistics and StatisticsText. A messenger
 * subscription, made in ViewCreated and removed in ViewDestroy, reloads daily statistics whenever
 * a RefreshStatisticsMessage arrives. ShowCalendarCommand navigates to the calendar statistics
 * screen.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Models.ViewModel;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lansaria.Core.ViewModel
{
    public class StatisticsViewModel : BaseViewModel
    {
        private readonly ILevelResultRepository _levelResultRepository;

        /// <summary>
        /// Kept so ViewDestroy can unsubscribe the same handler that ViewCreated registered.
        /// </summary>
        private MvxSubscriptionToken refreshStatisticsMessageToken;

        /// <summary>
        /// Set only after a load completes without an exception, so a failed load leaves it
        /// unchanged and the next unforced call tries again.
        /// </summary>
        private bool isDataInitialized = false;

        private IMvxAsyncCommand _showCalendarCommand;
        private MvxObservableCollection<StatisticsModel> _statistics;
        private string _statisticsText;

        public StatisticsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, ILevelResultRepository levelResultRepository) : base(logProvider, navigationService)
        {
            _levelResultRepository = levelResultRepository;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // The handler always reloads with the Daily period and force set, whatever period is
            // currently shown, so the daily figures are rebuilt even after an earlier load
            // succeeded.
            refreshStatisticsMessageToken = messenger.Subscribe<RefreshStatisticsMessage>(message =>
            {
                InitData(StatisticType.Daily, true);
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Unsubscribes before the base teardown so no refresh message reaches this view model
            // once its view is gone.
            messenger.Unsubscribe<RefreshStatisticsMessage>(refreshStatisticsMessageToken);

            base.ViewDestroy(viewFinishing);
        }

        public IMvxAsyncCommand ShowCalendarCommand
        {
            get
            {
                // The command is created on first access and the same instance is returned
                // afterwards.
                return _showCalendarCommand ??= new MvxAsyncCommand(async () =>
                {
                    await NavigationService.Navigate<StatisticsCalendarViewModel>();
                });
            }
        }

        /// <summary>
        /// Returns at once without waiting for the data, because the work runs on a background task
        /// and results appear later through the Statistics and StatisticsText property
        /// notifications.
        /// </summary>
        public void InitData(StatisticType statisticType, bool force = false)
        {
            // An earlier successful load makes unforced calls do nothing, so re-showing the view
            // does not hit the repository again.
            if (isDataInitialized && !force)
            {
                return;
            }

            Task.Run(async () =>
            {
                try
                {
                    var levelResultList = await _levelResultRepository.GetAll();

                    switch (statisticType)
                    {
                        case StatisticType.Daily:
                            // Compares calendar parts, so any time of day today matches.
                            levelResultList = levelResultList.Where(x => x.Date.Year == DateTime.Today.Year && x.Date.Month == DateTime.Today.Month && x.Date.Day == DateTime.Today.Day).ToList();
                            break;
                        case StatisticType.Weekly:
                            // Starts at midnight seven days ago and stops before tomorrow's
                            // midnight, so the window covers eight calendar days, today included.
                            var minDate = DateTime.Today.AddDays(-7);
                            var maxDate = DateTime.Today.AddDays(1);
                            levelResultList = levelResultList.Where(x => x.Date >= minDate && x.Date < maxDate).ToList();
                            break;
                        case StatisticType.Monthly:
                            // These reuse the variables declared in the Weekly section, since one
                            // switch block shares a single scope. AddMonths clamps the day, so on
                            // the 31st of a month that follows a 30-day month the window starts on
                            // the 30th of that month.
                            minDate = DateTime.Today.AddMonths(-1);
                            maxDate = DateTime.Today.AddDays(1);
                            levelResultList = levelResultList.Where(x => x.Date >= minDate && x.Date < maxDate).ToList();
                            break;
                    }

                    var statistics = new List<StatisticsModel>();

                    // Enum.GetValues yields the values in ascending order of their underlying
                    // numbers, and the rows appear in that order.
                    foreach(StatisticLearnType type in Enum.GetValues(typeof(StatisticLearnType)))
                    {
                        statistics.Add(new StatisticsModel
                        {
                            Name = GetStatisticLearnTypeName(type),
                            CorrectAnswersValue = GetCorrectAnswers(type, levelResultList),
                            IncorrectAnswersValue = GetIncorrectAnswers(type, levelResultList),
                            CompletedStudiesValue = GetCompletedStudies(type, levelResultList),
                            StudyTimeValue = GetStudyTime(type, levelResultList)
                        });
                    }

                    // A new collection replaces the old one instead of being edited in place, so a
                    // binding sees one property change.
                    Statistics = new MvxObservableCollection<StatisticsModel>(statistics);

                    StatisticsText = GetStatisticTypeName(statisticType);

                    isDataInitialized = true;
                }
                catch (Exception ex)
                {
                    // The exception is caught here because nothing awaits this task. Statistics
                    // and StatisticsText keep their previous values.
                    ShowToast("Błąd", false);

                    logger.LogError(ex, "");
                }
            });
        }

        /// <summary>
        /// Any value other than the three listed periods gets the catch-all heading. InitData
        /// leaves the list unfiltered for such a value, so the two stay consistent.
        /// </summary>
        private string GetStatisticTypeName(StatisticType statisticType)
        {
            switch (statisticType)
            {
                case StatisticType.Daily:
                    return "Statystyki: dziś";
                case StatisticType.Weekly:
                    return "Statystyki: w tym tygodniu";
                case StatisticType.Monthly:
                    return "Statystyki: w tym miesiącu";
                default:
                    return "Statystyki: od początku";
            }
        }

        private string GetStatisticLearnTypeName(StatisticLearnType statisticLearnType)
        {
            switch (statisticLearnType)
            {
                case StatisticLearnType.QuizLearn:
                    return "Quiz:";
                case StatisticLearnType.ListenLearn:
                    return "Nauka ze słuchu:";
                case StatisticLearnType.WriteLearn:
                    return "Nauka pisania:";
                case StatisticLearnType.SpeechLearn:
                    return "Nauka wymowy";
                default:
                    return "Wszystkie nauki:";
            }
        }

        /// <summary>
        /// AllLearn sums every entry, and each specific type sums only entries with the matching
        /// LearnType. Unknown types give 0. For example, two Quiz results with 3 and 4 correct
        /// answers give 7 for QuizLearn.
        /// </summary>
        private int GetCorrectAnswers(StatisticLearnType type, List<LevelResultEntity> levelResults)
        {
            switch (type)
            {
                case StatisticLearnType.AllLearn:
                    return levelResults.Sum(x => x.CorrectAnswers);
                case StatisticLearnType.QuizLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Quiz).Sum(x => x.CorrectAnswers);
                case StatisticLearnType.ListenLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Listen).Sum(x => x.CorrectAnswers);
                case StatisticLearnType.WriteLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Write).Sum(x => x.CorrectAnswers);
                case StatisticLearnType.SpeechLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Speech).Sum(x => x.CorrectAnswers);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Follows the same selection rules as GetCorrectAnswers but adds IncorrectAnswers.
        /// </summary>
        private int GetIncorrectAnswers(StatisticLearnType type, List<LevelResultEntity> levelResults)
        {
            switch (type)
            {
                case StatisticLearnType.AllLearn:
                    return levelResults.Sum(x => x.IncorrectAnswers);
                case StatisticLearnType.QuizLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Quiz).Sum(x => x.IncorrectAnswers);
                case StatisticLearnType.ListenLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Listen).Sum(x => x.IncorrectAnswers);
                case StatisticLearnType.WriteLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Write).Sum(x => x.IncorrectAnswers);
                case StatisticLearnType.SpeechLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Speech).Sum(x => x.IncorrectAnswers);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Counts result entries rather than answers, so each stored level result counts as one
        /// completed study.
        /// </summary>
        private int GetCompletedStudies(StatisticLearnType type, List<LevelResultEntity> levelResults)
        {
            switch (type)
            {
                case StatisticLearnType.AllLearn:
                    return levelResults.Count;
                case StatisticLearnType.QuizLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Quiz).Count();
                case StatisticLearnType.ListenLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Listen).Count();
                case StatisticLearnType.WriteLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Write).Count();
                case StatisticLearnType.SpeechLearn:
                    return levelResults.Where(x => x.LearnType == LearnType.Speech).Count();
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Adds up LevelTime as seconds in a double and converts back to a TimeSpan. A zero total
        /// or any other type gives "-". Any exception is also turned into "-", for example when
        /// FromSeconds overflows on a total too large for a TimeSpan.
        /// </summary>
        private string GetStudyTime(StatisticLearnType type, List<LevelResultEntity> levelResults)
        {
            try
            {
                TimeSpan timeSpan;

                switch (type)
                {
                    case StatisticLearnType.AllLearn:
                        timeSpan = TimeSpan.FromSeconds(levelResults.Sum(x => x.LevelTime.TotalSeconds));
                        break;
                    case StatisticLearnType.QuizLearn:
                        timeSpan = TimeSpan.FromSeconds(levelResults.Where(x => x.LearnType == LearnType.Quiz).Sum(x => x.LevelTime.TotalSeconds));
                        break;
                    case StatisticLearnType.ListenLearn:
                        timeSpan = TimeSpan.FromSeconds(levelResults.Where(x => x.LearnType == LearnType.Listen).Sum(x => x.LevelTime.TotalSeconds));
                        break;
                    case StatisticLearnType.WriteLearn:
                        timeSpan = TimeSpan.FromSeconds(levelResults.Where(x => x.LearnType == LearnType.Write).Sum(x => x.LevelTime.TotalSeconds));
                        break;
                    case StatisticLearnType.SpeechLearn:
                        timeSpan = TimeSpan.FromSeconds(levelResults.Where(x => x.LearnType == LearnType.Speech).Sum(x => x.LevelTime.TotalSeconds));
                        break;
                    default:
                        return "-";
                }

                return timeSpan != TimeSpan.Zero ? GetTimeText(timeSpan) : "-";
            }
            catch
            {
                return "-";
            }
        }

        /// <summary>
        /// Builds the text from the TimeSpan component parts and leaves out any part that is zero.
        /// For example, 3725.4 seconds has 0 days, 1 hour, 2 minutes and 5 seconds, which gives "1
        /// h 2 min 5 s". The fraction of a second is dropped.
        /// </summary>
        private string GetTimeText(TimeSpan time)
        {
            var result = "";

            if (time.Days > 0)
            {
                // Each part except seconds ends with a space so the next part can follow it
                // directly.
                result += $"{time.Days} dni ";
            }

            if (time.Hours > 0)
            {
                result += $"{time.Hours} h ";
            }

            if (time.Minutes > 0)
            {
                result += $"{time.Minutes} min ";
            }

            if (time.Seconds > 0)
            {
                result += $"{time.Seconds} s";
            }

            return result;
        }

        /// <summary>
        /// Holds one row per learning type for the last loaded period. It is null until the first
        /// load finishes.
        /// </summary>
        public MvxObservableCollection<StatisticsModel> Statistics
        {
            get
            {
                return _statistics;
            }
            set
            {
                // SetProperty raises a change notification only when the reference changes, and
                // every load assigns a new collection.
                SetProperty(ref _statistics, value);
            }
        }

        /// <summary>
        /// Holds the heading for the period, set right after Statistics in the same load.
        /// </summary>
        public string StatisticsText
        {
            get
            {
                return _statisticsText;
            }
            set
            {
                SetProperty(ref _statisticsText, value);
            }
        }
    }
}

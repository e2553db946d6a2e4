/*
 * Shows the individual answers of one stored level result. The navigation parameter is kept as
 * Model, and its SerializedProgress JSON is turned into ProgressItem records, each wrapped in an
 * AnswerModel for binding.
 */
using Lansaria.Models;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;

namespace Lansaria.Core.ViewModel
{
    public class StatisticsAnswersViewModel : BaseViewModel<LevelResultStatisticModel>
    {
        private MvxObservableCollection<AnswerModel> _answers;

        public LevelResultStatisticModel Model { get; set; }

        public StatisticsAnswersViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService)
            : base(logProvider, navigationService)
        {

        }

        public override void SpecificPrepare(LevelResultStatisticModel parameter)
        {
            Model = parameter;

            var answers = JsonConvert.DeserializeObject<List<ProgressItem>>(parameter.SerializedProgress);
            // Replacing the whole collection through the property raises the change notification,
            // so a bound list picks up the new answers.
            Answers = new MvxObservableCollection<AnswerModel>(answers.Select(x => new AnswerModel(x)));
        }

        public MvxObservableCollection<AnswerModel> Answers
        {
            get => _answers;
            set => SetProperty(ref _answers, value);
        }
    }
}

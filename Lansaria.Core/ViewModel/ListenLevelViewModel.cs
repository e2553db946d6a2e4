/*
 * Runs a listening level for one set: it loads the set's words, shows each word's English value
 * with answer buttons from GenerateAnswers, and records whether the tapped answer was right.
 * SpecificPrepare creates the LevelResult whose SetId InitData reads, so it must run first.
 * InitData fills levelWords and ProgressItems on a background task and then raises
 * SetNextQuestionEvent. SetQuestionAndAnswers either shows the word at QuestionIndex or, once the
 * words run out, runs ShowLevelSummaryCommand. SelectAnswerCommand stores the result, gives colour
 * and sound feedback and raises SetNextQuestionEvent again after a pause.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Lansaria.Core.ViewModel;

public class ListenLevelViewModel : BaseLevelViewModel
{
    private IMvxCommand<AnswerButtonModel> _selectAnswerCommand;
    private MvxObservableCollection<AnswerButtonModel> _answers;

    public ListenLevelViewModel
    (
        ILoggerFactory logProvider,
        IMvxNavigationService navigationService,
        ISetRepository setRepository,
        IWordRepository wordRepository,
        ISoundService soundService,
        ILevelResultRepository levelResultRepository
    ) : base(logProvider, navigationService, setRepository, wordRepository, soundService, levelResultRepository)
    {
    }

    /// <summary>
    /// Tags the record as a Listen level and copies the set's identity into it. Date is the UTC
    /// time at which the level was prepared.
    /// </summary>
    public override void SpecificPrepare(SetModel parameter)
    {
        LevelResult = new LevelResultModel
        {
            LearnType = LearnType.Listen,
            CategoryId = parameter.CategoryId,
            SetId = parameter.Id,
            SetName = parameter.Name,
            Date = DateTime.UtcNow
        };
    }

    public override void InitData()
    {
        // Loading runs off the calling thread. ProgressItems gets one item per level word, in
        // levelWords order, before the first question is requested.
        Task.Run(async () =>
        {
            var words = await _wordRepository.Get(LevelResult.SetId);
            levelWords = Helpers.GetLevelWords(words, LearnType.Listen);
            ProgressItems = new MvxObservableCollection<ProgressItem>(levelWords.Select(x => new ProgressItem(x.Key, SettingsService.IsNightMode)));
            SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
        });
    }

    public bool SetQuestionAndAnswers()
    {
        // Clears the busy flag set by SelectAnswerCommand, so taps are accepted again only once a
        // new question is in place.
        isBusy = false;

        if (!levelTimer.Enabled)
            levelTimer.Start();

        // With 5 level words, indices 0 to 4 each show a question. Index 5 runs the summary
        // command and returns false.
        if (QuestionIndex < levelWords.Count)
        {
            QuestionModel = levelWords.ElementAt(QuestionIndex).Key;
            Question = QuestionModel.EnglishValue;
            Answers = new MvxObservableCollection<AnswerButtonModel>(GenerateAnswers());
            return true;
        }

        ShowLevelSummaryCommand.Execute();
        return false;
    }

    public IMvxCommand<AnswerButtonModel> SelectAnswerCommand =>
        _selectAnswerCommand ??= new MvxCommand<AnswerButtonModel>(answer =>
        {
            // Drops taps while an earlier answer is still being handled. isBusy stays true until
            // SetQuestionAndAnswers runs again.
            if (isBusy || !isButtonsEnabled)
                return;

            isBusy = true;
            answer.SetColors();
            levelWords[QuestionModel] = answer.IsCorrect;
            CurrentAnswer = answer.AnswerText;
            RefreshProgress(answer.IsCorrect);
            _soundService.PlaySound(answer.IsCorrect ? SoundType.Correct : SoundType.Incorrect);
            Task.Run(async () =>
            {
                // The 300 ms pause keeps the coloured answer visible before the next question is
                // requested.
                await Task.Delay(300);
                SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
            });
        });

    public MvxObservableCollection<AnswerButtonModel> Answers
    {
        get => _answers;
        set => SetProperty(ref _answers, value);
    }
}

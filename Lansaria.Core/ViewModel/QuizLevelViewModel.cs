/*
 * Runs a quiz level for one set: each word's English value is the question, the answer buttons
 * come from GenerateAnswers, and the tapped button's IsCorrect becomes the word's result.
 * SpecificPrepare must run before InitData, which reads LevelResult.SetId. InitData loads the
 * words and progress items in the background and raises SetNextQuestionEvent.
 * SetQuestionAndAnswers either shows the word at QuestionIndex or, past the last word, runs
 * ShowLevelSummaryCommand and returns false. SelectAnswerCommand records the answer, gives
 * feedback and raises SetNextQuestionEvent after 300 ms.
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

public class QuizLevelViewModel : BaseLevelViewModel
{
    private IMvxCommand<AnswerButtonModel> _selectAnswerCommand;
    private MvxObservableCollection<AnswerButtonModel> _answers;

    public QuizLevelViewModel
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

    public override void SpecificPrepare(SetModel parameter)
    {
        // Same record shape as the other levels, tagged Quiz. The UTC date marks when the level
        // was prepared, not when it finished.
        LevelResult = new LevelResultModel
        {
            LearnType = LearnType.Quiz,
            CategoryId = parameter.CategoryId,
            SetId = parameter.Id,
            SetName = parameter.Name,
            Date = DateTime.UtcNow
        };
    }

    public override void InitData()
    {
        Task.Run(async () =>
        {
            var words = await _wordRepository.Get(LevelResult.SetId);
            levelWords = Helpers.GetLevelWords(words, LearnType.Quiz);
            // One progress item per level word, built in levelWords order and coloured for the
            // current night-mode setting.
            ProgressItems = new MvxObservableCollection<ProgressItem>(levelWords.Select(x => new ProgressItem(x.Key, SettingsService.IsNightMode)));
            SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
        });
    }

    public bool SetQuestionAndAnswers()
    {
        // Re-opens answering for the new question after SelectAnswerCommand locked it.
        isBusy = false;

        if (!levelTimer.Enabled)
            levelTimer.Start();

        // QuestionIndex equal to levelWords.Count means every word has been asked. For example,
        // index 3 of 3 words shows the summary.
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
            // A second tap before the next question arrives is ignored, so each question records
            // only one answer.
            if (isBusy || !isButtonsEnabled)
                return;

            isBusy = true;
            answer.SetColors();
            // Writes over this word's stored result with the outcome of the tapped button.
            levelWords[QuestionModel] = answer.IsCorrect;
            CurrentAnswer = answer.AnswerText;
            RefreshProgress(answer.IsCorrect);
            _soundService.PlaySound(answer.IsCorrect ? SoundType.Correct : SoundType.Incorrect);
            Task.Run(async () =>
            {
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

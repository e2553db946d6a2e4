/*
 * Runs a writing level: each question shows a word's Polish value, and the reply held in Answer
 * must match the word's English value. InitData loads the set's words and progress items and
 * raises SetNextQuestionEvent. SetQuestion clears the reply and either shows the word at
 * QuestionIndex or, past the end, runs ShowLevelSummaryCommand. CheckAnswerCommand judges Answer
 * by exact match after normalising, records the result, and stops the level timer, which
 * SetQuestion starts again. The visibility flags switch the screen between the check state and,
 * after a wrong answer, a correction-and-continue state.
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

public class WriteLevelViewModel : BaseLevelViewModel
{
    private IMvxCommand _checkAnswerCommand;
    private IMvxCommand _setNextQuestionCommand;
    private string _answer;
    private bool _isCheckButtonVisible;
    private bool _isContinueButtonVisible;
    private bool _isCorrectAnswerVisible;

    public WriteLevelViewModel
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
        // Tags the record as a Write level. InitData later reads its SetId, so this must run
        // first.
        LevelResult = new LevelResultModel
        {
            LearnType = LearnType.Write,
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
            levelWords = Helpers.GetLevelWords(words, LearnType.Write);
            ProgressItems = new MvxObservableCollection<ProgressItem>(levelWords.Select(x => new ProgressItem(x.Key, SettingsService.IsNightMode)));
            IsCheckButtonVisible = true;
            SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
        });
    }

    public bool SetQuestion()
    {
        // CheckAnswerCommand stops the timer on every check, so it is started again here for each
        // new word.
        if (!levelTimer.Enabled)
            levelTimer.Start();

        // Cleared even when the level is over, before the summary runs.
        Answer = string.Empty;
        if (QuestionIndex < levelWords.Count)
        {
            IsCorrectAnswerVisible = false;
            // Brings back the check button, which was hidden after the previous check, and hides
            // the correction.
            IsCheckButtonVisible = true;
            IsContinueButtonVisible = false;
            QuestionModel = levelWords.ElementAt(QuestionIndex).Key;
            Question = QuestionModel.PolishValue;
            return true;
        }

        ShowLevelSummaryCommand.Execute();
        return false;
    }

    public IMvxCommand CheckAnswerCommand =>
        _checkAnswerCommand ??= new MvxCommand(() =>
        {
            var isCorrect = false;
            // Hyphens and apostrophes become spaces, then the text is trimmed and passed through
            // RemoveSpecialChars. An empty or blank reply stays marked as wrong.
            var answer = Answer.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
            if (!string.IsNullOrEmpty(answer))
            {
                var question = QuestionModel.EnglishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
                // Unlike the speaking level, there is no similarity tolerance: the normalised
                // strings must be equal.
                if (answer == question)
                {
                    isCorrect = true;
                }
                else
                {
                    var questionInPolish = QuestionModel.PolishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
                    // Also accepts the English value of any level word with the same normalised
                    // Polish value, so several words that share one Polish prompt are all correct.
                    var anotherCorrectAnswer = levelWords.Keys
                                                         .Where(x => x.PolishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars() == questionInPolish)
                                                         .FirstOrDefault(x => x.EnglishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars() == answer);

                    if (anotherCorrectAnswer != null)
                        isCorrect = true;
                }
            }

            levelWords[QuestionModel] = isCorrect;
            // Stores the reply as typed, not its normalised form.
            CurrentAnswer = Answer;
            if (!isCorrect)
            {
                CorrectAnswer = QuestionModel.EnglishValue;
                IsCorrectAnswerVisible = true;
                IsCheckButtonVisible = false;
                IsContinueButtonVisible = true;
            }

            // While the correction is shown after a wrong answer, the timer stays stopped until
            // the next SetQuestion, so that time is not counted.
            levelTimer.Stop();
            RefreshProgress(isCorrect);
            _soundService.PlaySound(isCorrect ? SoundType.Correct : SoundType.Incorrect);
            if (isCorrect)
            {
                // Hidden until the next question, so the answer is checked only once.
                IsCheckButtonVisible = false;
                Task.Run(async () =>
                {
                    await Task.Delay(300);
                    SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
                });
            }
            else
            {
                // A wrong answer does not advance by itself; SetNextQuestionCommand moves on.
                // SpeakCorrectAnswer is raised after 100 ms.
                Task.Run(async () =>
                {
                    await Task.Delay(100);
                    SpeakCorrectAnswer?.Invoke(this, EventArgs.Empty);
                });
            }
        });

    /// <summary>
    /// The only way past a wrong answer, since only a correct one triggers the automatic advance.
    /// </summary>
    public IMvxCommand SetNextQuestionCommand =>
        _setNextQuestionCommand ??= new MvxCommand(() => SetNextQuestionEvent?.Invoke(this, EventArgs.Empty));

    public string Answer
    {
        get => _answer;
        set => SetProperty(ref _answer, value);
    }

    public bool IsCheckButtonVisible
    {
        get => _isCheckButtonVisible;
        set => SetProperty(ref _isCheckButtonVisible, value);
    }

    public bool IsContinueButtonVisible
    {
        get => _isContinueButtonVisible;
        set => SetProperty(ref _isContinueButtonVisible, value);
    }

    public bool IsCorrectAnswerVisible
    {
        get => _isCorrectAnswerVisible;
        set => SetProperty(ref _isCorrectAnswerVisible, value);
    }
}

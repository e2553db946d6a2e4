/*
 * Runs a speaking level: each question shows a word's Polish value, and the reply, passed in as a
 * string, is judged against the word's English value. InitData loads the set's words into
 * levelWords and ProgressItems and raises SetNextQuestionEvent. SetQuestion then shows the word at
 * QuestionIndex or, past the end, runs ShowLevelSummaryCommand. CheckAnswer records the first
 * attempt's result. On a miss it reveals the correct answer and the continue button and raises
 * SpeakCorrectAnswer. CheckSecondAnswer gives feedback on a retry but leaves the recorded result
 * alone.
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

public class SpeechLevelViewModel : BaseLevelViewModel
{
    private IMvxCommand _setNextQuestionCommand;
    private string _answer;
    private bool _isContinueButtonVisible;
    private bool _isCorrectAnswerVisible;

    public SpeechLevelViewModel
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
        LevelResult = new LevelResultModel
        {
            LearnType = LearnType.Speech,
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
            levelWords = Helpers.GetLevelWords(words, LearnType.Speech);
            ProgressItems = new MvxObservableCollection<ProgressItem>(levelWords.Select(x => new ProgressItem(x.Key, SettingsService.IsNightMode)));
            // "..." is the placeholder shown before any reply has been given. SetQuestion resets
            // Answer to it for each word.
            Answer = "...";
            SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
        });
    }

    public bool SetQuestion()
    {
        if (!levelTimer.Enabled)
            levelTimer.Start();

        if (QuestionIndex < levelWords.Count)
        {
            // Hides the previous word's correction and continue button before the new word shows.
            IsCorrectAnswerVisible = false;
            Answer = "...";
            IsContinueButtonVisible = false;
            QuestionModel = levelWords.ElementAt(QuestionIndex).Key;
            Question = QuestionModel.PolishValue;
            return true;
        }

        ShowLevelSummaryCommand.Execute();
        return false;
    }

    public void CheckAnswer(string answer)
    {
        var isCorrect = CheckIsCorrect(answer);
        // Only this first attempt decides the word's stored result and its progress entry.
        levelWords[QuestionModel] = isCorrect;
        CurrentAnswer = answer;
        if (!isCorrect)
        {
            CorrectAnswer = QuestionModel.EnglishValue;
            IsCorrectAnswerVisible = true;
            IsContinueButtonVisible = true;
        }

        Answer = answer;
        RefreshProgress(isCorrect);
        _soundService.PlaySound(isCorrect ? SoundType.Correct : SoundType.Incorrect);
        // A correct reply moves on by itself after 300 ms. A wrong one stays on the word with the
        // correction shown and raises SpeakCorrectAnswer after 100 ms.
        if (isCorrect)
        {
            Task.Run(async () =>
            {
                await Task.Delay(300);
                SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
            });
            return;
        }

        Task.Run(async () =>
        {
            await Task.Delay(100);
            SpeakCorrectAnswer?.Invoke(this, EventArgs.Empty);
        });
    }

    public void CheckSecondAnswer(string answer)
    {
        // A retry shows the reply and plays the sound but never touches levelWords, CurrentAnswer
        // or progress. A correct retry still advances after 300 ms, and a wrong one speaks the
        // answer again.
        var isCorrect = CheckIsCorrect(answer);
        Answer = answer;
        _soundService.PlaySound(isCorrect ? SoundType.Correct : SoundType.Incorrect);
        if (isCorrect)
        {
            Task.Run(async () =>
            {
                await Task.Delay(300);
                SetNextQuestionEvent?.Invoke(this, EventArgs.Empty);
            });
            return;
        }

        Task.Run(async () =>
        {
            await Task.Delay(100);
            SpeakCorrectAnswer?.Invoke(this, EventArgs.Empty);
        });
    }

    private bool CheckIsCorrect(string answer)
    {
        // Hyphens and apostrophes become spaces before trimming and RemoveSpecialChars, so
        // "ice-cream" becomes "ice cream" before it is compared. A reply that is empty after this
        // counts as wrong.
        answer = answer.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
        if (string.IsNullOrEmpty(answer))
            return false;
        
        var question = QuestionModel.EnglishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
        var similarity = Helpers.CalculateSimilarity(answer, question);
        // The tolerance is strict: a similarity of exactly 0.7 is not enough and falls through to
        // the synonym check below.
        if (similarity > 0.7)
            return true;

        var questionInPolish = QuestionModel.PolishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars();
        // Accepts an exact normalised match with the English value of any level word that shares
        // this word's normalised Polish value. For example, if two words show the same Polish
        // text, either English value is correct.
        var anotherCorrectAnswer = levelWords.Keys
                                             .Where(x => x.PolishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars() == questionInPolish)
                                             .FirstOrDefault(x => x.EnglishValue.Replace("-", " ").Replace("'", " ").Trim().RemoveSpecialChars() == answer);

        return anotherCorrectAnswer != null;
    }

    /// <summary>
    /// Moves on by hand after a wrong answer, which does not advance by itself.
    /// </summary>
    public IMvxCommand SetNextQuestionCommand =>
        _setNextQuestionCommand ??= new MvxCommand(() => SetNextQuestionEvent?.Invoke(this, EventArgs.Empty));

    public string Answer
    {
        get => _answer;
        set => SetProperty(ref _answer, value);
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

/*
 * Runs one timed level over a word set: it counts elapsed seconds, builds five-option answer
 * lists, marks progress items as questions are answered, and on finish stores the result and opens
 * the summary. Subclasses fill QuestionModel, levelWords and ProgressItems and call
 * GenerateAnswers and RefreshProgress; ShowLevelSummaryCommand then reads that same state.
 * Navigating to the summary raises WillNavigate, which closes this view model, so the handler
 * stays subscribed from ViewCreated until ViewDestroy. The set entity is fetched in the background
 * only for the favorite toggle.
 */
using Lansaria.Core;
using Lansaria.Models;
using Lansaria.DataAccess.Repository;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Lansaria.Core.ViewModel;

public abstract class BaseLevelViewModel : BaseViewModel<SetModel>
{
    public WordModel QuestionModel { get; set; }
    public LevelResultModel LevelResult { get; set; }
    public EventHandler SetNextQuestionEvent { get; set; }
    public EventHandler SpeakCorrectAnswer { get; set; }
    public int QuestionIndex { get; set; }
    public string CurrentAnswer { get; set; }
    public SetEntity SetEntity { get; set; }

    private readonly ISetRepository _setRepository;
    private readonly ILevelResultRepository _levelResultRepository;
    protected readonly IWordRepository _wordRepository;
    protected readonly ISoundService _soundService;

    protected int levelSeconds;
    /// <summary>
    /// Each word of the level, mapped to whether it was answered correctly; ShowLevelSummaryCommand
    /// counts the true values.
    /// </summary>
    protected Dictionary<WordModel, bool> levelWords;
    protected Timer levelTimer;
    protected bool isBusy;
    protected bool isButtonsEnabled = true;

    public BaseLevelViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService,
        ISetRepository setRepository, IWordRepository wordRepository, ISoundService soundService,
        ILevelResultRepository levelResultRepository) : base(logProvider, navigationService)
    {
        _setRepository = setRepository;
        _wordRepository = wordRepository;
        _soundService = soundService;

        TimeText = "00:00";
        // Ticks every 1000 ms on a thread-pool thread and starts disabled, so no time is counted
        // until the timer is started.
        levelTimer = new Timer(1000) { Enabled = false };
        levelTimer.Elapsed += Timer_Elapsed;

        _levelResultRepository = levelResultRepository;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        NavigationService.WillNavigate += NavigationService_WillNavigate;

        Task.Run(async () =>
        {
            // Loaded in the background, so SetEntity is null until the load finishes;
            // UpdateFavoriteState called before then does nothing.
            SetEntity = await _setRepository.GetById(LevelResult.SetId);
        });
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        levelTimer.Dispose();

        NavigationService.WillNavigate -= NavigationService_WillNavigate;

        base.ViewDestroy(viewFinishing);
    }

    public virtual void InitData()
    {

    }

    /// <summary>
    /// Marks the progress item at QuestionIndex and advances the index; once every item has been
    /// marked, later calls do nothing.
    /// </summary>
    public void RefreshProgress(bool isCorrect)
    {
        if (QuestionIndex < ProgressItems.Count)
        {
            ProgressItems[QuestionIndex].UpdateIcon(isCorrect, Question, CurrentAnswer);
            QuestionIndex++;
        }
    }

    /// <summary>
    /// Returns five buttons, shuffled: the question's own word plus four other words from
    /// levelWords in the same question direction. At least four such other words are needed, since
    /// the fallback First throws on an empty list.
    /// </summary>
    protected List<AnswerButtonModel> GenerateAnswers()
    {
        var answers = new List<WordModel>() { QuestionModel };
        var allWords = levelWords.Keys.Where(x => x.IsQuestionInPolish == QuestionModel.IsQuestionInPolish && x.Id != answers.First().Id).ToList();
        allWords.Shuffle();

        while (answers.Count < 5)
        {
            // Prefers a word whose translation differs from the question's, so the options look
            // distinct; if none is left, any remaining word is taken. Removing each pick keeps it
            // from appearing twice.
            var possibleAnswer = QuestionModel.IsQuestionInPolish
                ? allWords.FirstOrDefault(x => x.EnglishValue != QuestionModel.EnglishValue) : allWords.FirstOrDefault(x => x.PolishValue != QuestionModel.PolishValue);

            if (possibleAnswer is null)
            {
                possibleAnswer = allWords.First();
            }

            answers.Add(possibleAnswer);
            allWords.Remove(possibleAnswer);
        }

        // Translations that count as right, compared without special characters. Any picked word
        // that shares its Polish or English value with the question adds its own translation, e.g.
        // a Polish question "zamek" answered "castle" also accepts a picked word "zamek"/"lock".
        List<string> correctAnswers = QuestionModel.IsQuestionInPolish
            ? new() { QuestionModel.EnglishValue.RemoveSpecialChars() }
            : new() { QuestionModel.PolishValue.RemoveSpecialChars() };

        answers.ForEach(x =>
        {
            if (x.EnglishValue.RemoveSpecialChars() == QuestionModel.EnglishValue.RemoveSpecialChars()
                || x.PolishValue.RemoveSpecialChars() == QuestionModel.PolishValue.RemoveSpecialChars())
            {
                if (QuestionModel.IsQuestionInPolish && !correctAnswers.Contains(x.EnglishValue.RemoveSpecialChars()))
                {
                    correctAnswers.Add(x.EnglishValue.RemoveSpecialChars());
                }
                else if (!QuestionModel.IsQuestionInPolish && !correctAnswers.Contains(x.PolishValue.RemoveSpecialChars()))
                {
                    correctAnswers.Add(x.PolishValue.RemoveSpecialChars());
                }
            }
        });

        answers.Shuffle();

        // Every button shows the Polish value; a button is correct when either of its values,
        // stripped, is in correctAnswers.
        return answers.Select(x => new AnswerButtonModel(x.PolishValue,
            correctAnswers.Contains(x.PolishValue.RemoveSpecialChars())
            || correctAnswers.Contains(x.EnglishValue.RemoveSpecialChars()),
            SettingsService.IsNightMode)).ToList();
    }

    /// <summary>
    /// Closes this level as the summary opens, which the navigation at the end of
    /// ShowLevelSummaryCommand triggers.
    /// </summary>
    private async void NavigationService_WillNavigate(object sender, MvvmCross.Navigation.EventArguments.IMvxNavigateEventArgs e)
    {
        if (e.ViewModel is LevelSummaryViewModel)
        {
            await NavigationService.Close(this);
        }
    }

    #region Timer

    private void Timer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // Pre-increment, so the first tick shows one second.
        TimeText = (++levelSeconds).GetTimeText();
    }
    #endregion

    /// <summary>
    /// Flips the favorite flag in memory at once and saves it in the background; both messages go
    /// out only when the update succeeds.
    /// </summary>
    public void UpdateFavoriteState()
    {
        if (SetEntity is null)
            return;

        SetEntity.IsFavorite = !SetEntity.IsFavorite;

        Task.Run(async () =>
        {
            if (await _setRepository.Update(SetEntity))
            {
                messenger.Publish(new UpdateLearnTypeSetMessage(this, SetEntity.IsFavorite));
                messenger.Publish(new RefreshFavoritesMessage(this));
            }
        });
    }

    #region Properties

    private IMvxAsyncCommand _showLevelSummaryCommand;
    /// <summary>
    /// Buttons are disabled and the timer stopped first, so time and answers no longer change while
    /// the result is built. With 10 level words of which 7 are true, CorrectAnswers is 7 and
    /// IncorrectAnswers 3.
    /// </summary>
    public IMvxAsyncCommand ShowLevelSummaryCommand => _showLevelSummaryCommand ??= new MvxAsyncCommand(async () =>
    {
        isButtonsEnabled = false;
        levelTimer.Stop();

        LevelResult.LevelTime = TimeSpan.FromSeconds(levelSeconds);
        LevelResult.CorrectAnswers = levelWords.Where(x => x.Value).Count();
        LevelResult.IncorrectAnswers = levelWords.Count - LevelResult.CorrectAnswers;
        LevelResult.SerializedProgress = JsonConvert.SerializeObject(ProgressItems);

        // The answer count of every progress item's word is raised for this learn type, then all
        // entities are saved in one Update call.
        ProgressItems.ToList().ForEach(x =>
        {
            x.WordModel.Entity.IncreaseAnswersCount(LevelResult.LearnType, x.IsCorrect);
        });

        await _wordRepository.Update(ProgressItems.Select(x => x.WordModel.Entity).ToList());

        // The refresh messages go out only when the result was stored; navigation to the summary
        // happens either way.
        if (await _levelResultRepository.Add(new LevelResultEntity(LevelResult)))
        {
            messenger.Publish(new RefreshProgressMessage(this));
            messenger.Publish(new RefreshStatisticsMessage(this));
        }

        await NavigationService.Navigate<LevelSummaryViewModel, LevelResultModel>(LevelResult);
    });

    private MvxObservableCollection<ProgressItem> _progressItems;
    public MvxObservableCollection<ProgressItem> ProgressItems
    {
        get { return _progressItems; }
        set { SetProperty(ref _progressItems, value); }
    }

    private string _question;
    public string Question
    {
        get { return _question; }
        set { SetProperty(ref _question, value); }
    }

    private string _timeText;
    public string TimeText
    {
        get { return _timeText; }
        set { SetProperty(ref _timeText, value); }
    }

    private string _correctAnswer;
    public string CorrectAnswer
    {
        get { return _correctAnswer; }
        set { SetProperty(ref _correctAnswer, value); }
    }

    #endregion
}

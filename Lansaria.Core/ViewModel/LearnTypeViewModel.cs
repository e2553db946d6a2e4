/*
 * Mode-selection screen for one word set: for each of the four learn types it shows what share of
 * the set's words has been answered correctly at least once, and opens the matching level. The set
 * arrives in one of four parameter fields and becomes Model, which every other member reads, so
 * SpecificPrepare has to run first. While the view exists it listens to the messenger: a stored
 * level result recomputes the percentages, and a favorite toggle on a level or summary screen
 * updates Model's flag. The speech mode raises a permission event instead of navigating directly.
 */
using Lansaria.Core;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.DataAccess.Repository;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System.Drawing;

namespace Lansaria.Core.ViewModel;

public class LearnTypeViewModel : BaseViewModel<LearnTypeParameter>
{
    public SetModel Model { get; set; }
    public EventHandler CheckPermissionEvent { get; set; }
    private readonly IWordRepository _wordRepository;
    private readonly ISetRepository _setRepository;
    /// <summary>
    /// Subscription tokens are kept so ViewDestroy can unsubscribe exactly these handlers.
    /// </summary>
    private MvxSubscriptionToken refreshProgressMessageToken;
    private MvxSubscriptionToken updateLearnTypeSetMessageToken;

    public LearnTypeViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService,
        IWordRepository wordRepository, ISetRepository setRepository) : base(logProvider, navigationService)
    {
        _wordRepository = wordRepository;
        _setRepository = setRepository;
    }

    /// <summary>
    /// The first non-null field wins, in this order; the three other kinds are wrapped into a new
    /// SetModel built from their Entity. If all four are null, Model stays unset.
    /// </summary>
    public override void SpecificPrepare(LearnTypeParameter parameter)
    {
        if (parameter.SetModel is not null)
        {
            Model = parameter.SetModel;
        }
        else if(parameter.FavoriteSetModel is not null)
        {
            Model = new SetModel(parameter.FavoriteSetModel.Entity);
        }
        else if (parameter.CustomSetModel is not null)
        {
            Model = new SetModel(parameter.CustomSetModel.Entity);
        }
        else if (parameter.ManageSetItemModel is not null)
        {
            Model = new SetModel(parameter.ManageSetItemModel.Entity);
        }
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        // RefreshProgressMessage is published by the level screen's summary command after a result
        // has been saved.
        refreshProgressMessageToken = messenger.Subscribe<RefreshProgressMessage>(
            (message) => SetProgress());

        // Keeps this screen's copy of the flag in step when the favorite is toggled on a level or
        // summary screen.
        updateLearnTypeSetMessageToken = messenger.Subscribe<UpdateLearnTypeSetMessage>(
            (message) => Model.Entity.IsFavorite = message.IsFavorite);

        SetProgress();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<RefreshProgressMessage>(refreshProgressMessageToken);
        messenger.Unsubscribe<UpdateLearnTypeSetMessage>(updateLearnTypeSetMessageToken);

        base.ViewDestroy(viewFinishing);
    }

    /// <summary>
    /// Loads the set's words in the background and sets each mode's text, color and visibility from
    /// there. The float cast avoids integer division: 5 of 20 words gives 25, shown as "25 %"; 1 of
    /// 3 gives 33.33, truncated to "33 %". A mode with no correct answers is hidden because its
    /// value is 0.
    /// </summary>
    private void SetProgress()
    {
        Task.Run(async () =>
        {
            var words = await _wordRepository.Get(Model.Id);

            var quizLearnProgress = words.Where(x => x.GetCorrectAnswers(LearnType.Quiz) > 0).Count() / (float)words.Count * 100;
            QuizLearnProgress = $"{(int)quizLearnProgress} %";
            QuizLearnProgressColor = Helpers.GetColor(quizLearnProgress);
            IsQuizLearnProgressVisible = quizLearnProgress > 0;

            var listenLearnProgress = words.Where(x => x.GetCorrectAnswers(LearnType.Listen) > 0).Count() / (float)words.Count * 100;
            ListenLearnProgress = $"{(int)listenLearnProgress} %";
            ListenLearnProgressColor = Helpers.GetColor(listenLearnProgress);
            IsListenLearnProgressVisible = listenLearnProgress > 0;

            var writeLearnProgress = words.Where(x => x.GetCorrectAnswers(LearnType.Write) > 0).Count() / (float)words.Count * 100;
            WriteLearnProgress = $"{(int)writeLearnProgress} %";
            WriteLearnProgressColor = Helpers.GetColor(writeLearnProgress);
            IsWriteLearnProgressVisible = writeLearnProgress > 0;

            var speechLearnProgress = words.Where(x => x.GetCorrectAnswers(LearnType.Speech) > 0).Count() / (float)words.Count * 100;
            SpeechLearnProgress = $"{(int)speechLearnProgress} %";
            SpeechLearnProgressColor = Helpers.GetColor(speechLearnProgress);
            IsSpeechLearnProgressVisible = speechLearnProgress > 0;
        });
    }

    /// <summary>
    /// Publishes only RefreshFavoritesMessage: the flag is flipped on this screen's own Model, so
    /// no UpdateLearnTypeSetMessage is needed. The change is saved in the background and the
    /// message sent only if the update succeeds.
    /// </summary>
    public void UpdateFavoriteState()
    {
        Model.Entity.IsFavorite = !Model.Entity.IsFavorite;

        Task.Run(async () =>
        {
            if (await _setRepository.Update(Model.Entity))
            {
                messenger.Publish(new RefreshFavoritesMessage(this));
            }
        });
    }

    #region Properties

    /// <summary>
    /// Each level command passes the same SetModel as the navigation parameter.
    /// </summary>
    private IMvxAsyncCommand _selectQuizLearnCommand;
    public IMvxAsyncCommand SelectQuizLearnCommand => _selectQuizLearnCommand ??= new MvxAsyncCommand(async () =>
    {
        await NavigationService.Navigate<QuizLevelViewModel, SetModel>(Model);
    });

    private IMvxAsyncCommand _selectListenLearnCommand;
    public IMvxAsyncCommand SelectListenLearnCommand => _selectListenLearnCommand ??= new MvxAsyncCommand(async () =>
    {
        await NavigationService.Navigate<ListenLevelViewModel, SetModel>(Model);
    });

    private IMvxAsyncCommand _selectWriteLearnCommand;
    public IMvxAsyncCommand SelectWriteLearnCommand => _selectWriteLearnCommand ??= new MvxAsyncCommand(async () =>
    {
        await NavigationService.Navigate<WriteLevelViewModel, SetModel>(Model);
    });

    private IMvxCommand _selectSpeechLearnCommand;
    /// <summary>
    /// Only raises CheckPermissionEvent; opening the speech level is done by
    /// ShowSpeechLearnCommand.
    /// </summary>
    public IMvxCommand SelectSpeechLearnCommand => _selectSpeechLearnCommand ??= new MvxCommand(() =>
    {
        CheckPermissionEvent?.Invoke(this, EventArgs.Empty);
    });

    private IMvxAsyncCommand _showSpeechLearnCommand;
    public IMvxAsyncCommand ShowSpeechLearnCommand => _showSpeechLearnCommand ??= new MvxAsyncCommand(async () =>
    {
        await NavigationService.Navigate<SpeechLevelViewModel, SetModel>(Model);
    });

    /// <summary>
    /// Each learn type has three bound properties, text, color and visibility, all written by
    /// SetProgress.
    /// </summary>
    private string _quizLearnProgress;
    public string QuizLearnProgress
    {
        get { return _quizLearnProgress; }
        set { SetProperty(ref _quizLearnProgress, value); }
    }

    private Color _quizLearnProgressColor;
    public Color QuizLearnProgressColor
    {
        get { return _quizLearnProgressColor; }
        set { SetProperty(ref _quizLearnProgressColor, value); }
    }

    private bool _isQuizLearnProgressVisible;
    public bool IsQuizLearnProgressVisible
    {
        get { return _isQuizLearnProgressVisible; }
        set { SetProperty(ref _isQuizLearnProgressVisible, value); }
    }

    private string _listenLearnProgress;
    public string ListenLearnProgress
    {
        get { return _listenLearnProgress; }
        set { SetProperty(ref _listenLearnProgress, value); }
    }

    private Color _listenLearnProgressColor;
    public Color ListenLearnProgressColor
    {
        get { return _listenLearnProgressColor; }
        set { SetProperty(ref _listenLearnProgressColor, value); }
    }

    private bool _isListenLearnProgressVisible;
    public bool IsListenLearnProgressVisible
    {
        get { return _isListenLearnProgressVisible; }
        set { SetProperty(ref _isListenLearnProgressVisible, value); }
    }

    private string _writeLearnProgress;
    public string WriteLearnProgress
    {
        get { return _writeLearnProgress; }
        set { SetProperty(ref _writeLearnProgress, value); }
    }

    private Color _writeLearnProgressColor;
    public Color WriteLearnProgressColor
    {
        get { return _writeLearnProgressColor; }
        set { SetProperty(ref _writeLearnProgressColor, value); }
    }

    private bool _isWriteLearnProgressVisible;
    public bool IsWriteLearnProgressVisible
    {
        get { return _isWriteLearnProgressVisible; }
        set { SetProperty(ref _isWriteLearnProgressVisible, value); }
    }

    private string _speechLearnProgress;
    public string SpeechLearnProgress
    {
        get { return _speechLearnProgress; }
        set { SetProperty(ref _speechLearnProgress, value); }
    }

    private Color _speechLearnProgressColor;
    public Color SpeechLearnProgressColor
    {
        get { return _speechLearnProgressColor; }
        set { SetProperty(ref _speechLearnProgressColor, value); }
    }

    private bool _isSpeechLearnProgressVisible;
    public bool IsSpeechLearnProgressVisible
    {
        get { return _isSpeechLearnProgressVisible; }
        set { SetProperty(ref _isSpeechLearnProgressVisible, value); }
    }

    #endregion
}

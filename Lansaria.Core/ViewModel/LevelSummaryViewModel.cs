/*
 * Shows the result of a finished level: SpecificPrepare turns the LevelResultModel into Polish
 * labels and a percentage, ViewCreated loads the set in the background for the favorite toggle,
 * and ContinueCommand either shows an ad or closes the screen. The favorite toggle publishes the
 * same messages as the level screen, so the mode screen and favorites list follow the change.
 */
using Lansaria.Core;
using Lansaria.Models;
using Lansaria.DataAccess.Repository;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;

namespace Lansaria.Core.ViewModel;

public class LevelSummaryViewModel : BaseViewModel<LevelResultModel>
{
    public LevelResultModel LevelResult { get; private set; }
    public double PercentageResult { get; set; }
    public SetEntity SetEntity { get; set; }

    private readonly ISetRepository _setRepository;

    public LevelSummaryViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService,
        ISetRepository setRepository) : base(logProvider, navigationService)
    {
        _setRepository = setRepository;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();

        Task.Run(async () =>
        {
            SetEntity = await _setRepository.GetById(LevelResult.SetId);
        });
    }

    public override void SpecificPrepare(LevelResultModel parameter)
    {
        LevelResult = parameter;

        SetName = LevelResult.SetName;
        // Only the Minutes and Seconds parts are used, so a level of 1 h 2 min 5 s reads "02:05".
        TimeText = $"Czas: {LevelResult.LevelTime.Minutes:00}:{LevelResult.LevelTime.Seconds:00}";
        CorrectAnswersText = $"Poprawne odpowiedzi: {LevelResult.CorrectAnswers}";
        IncorrectAnswersText = $"Niepoprawne odpowiedzi: {LevelResult.IncorrectAnswers}";
        // The double cast keeps the fraction: 7 correct and 3 incorrect give 70.
        PercentageResult = LevelResult.CorrectAnswers / (double)(LevelResult.CorrectAnswers + LevelResult.IncorrectAnswers) * 100;
    }

    public void UpdateFavoriteState()
    {
        // Also notifies the mode screen through UpdateLearnTypeSetMessage so its copy of the flag
        // matches. Nothing happens until ViewCreated has loaded the set.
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

    private IMvxCommand _continueCommand;
    /// <summary>
    /// When TryShowAd returns true, this command does not close the screen itself; otherwise it
    /// runs CloseCommand directly.
    /// </summary>
    public IMvxCommand ContinueCommand => _continueCommand ??= new MvxCommand(() =>
    {
        if (!TryShowAd())
        {
            CloseCommand.Execute();
        }
    });

    private IMvxCommand _closeCommand;
    public IMvxCommand CloseCommand => _closeCommand ??= new MvxCommand(() =>
    {
        // The loader is hidden before FinishEvent is raised, so it is not left showing once the
        // screen finishes.
        loaderService.HideLoading();
        FinishEvent?.Invoke(this, EventArgs.Empty);
    });

    private string _setName;
    public string SetName
    {
        get { return _setName; }
        set { SetProperty(ref _setName, value); }
    }

    private string _progressValue;
    public string ProgressValue
    {
        get { return _progressValue; }
        set { SetProperty(ref _progressValue, value); }
    }

    private string _timeText;
    public string TimeText
    {
        get { return _timeText; }
        set { SetProperty(ref _timeText, value); }
    }

    private string _correctAnswersText;
    public string CorrectAnswersText
    {
        get { return _correctAnswersText; }
        set { SetProperty(ref _correctAnswersText, value); }
    }

    private string _incorrectAnswersText;
    public string IncorrectAnswersText
    {
        get { return _incorrectAnswersText; }
        set { SetProperty(ref _incorrectAnswersText, value); }
    }
    #endregion
}

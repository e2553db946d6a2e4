using Android.App;
using Android.Media;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Droid.Views.Learn.Level;
using Lansaria.Example;
using ME.Tankery.Lib.Circularseekbar;
using MvvmCross;

namespace Lansaria.Tests;

/// <summary>
/// A set's learn screen, its four levels and the round's summary, through the Android app's start.
/// </summary>
public class AndroidLevelTests
{
    /// <summary>
    /// The learn screen of the bundled set "Warzywa" (6 words), reached as a user does.
    /// </summary>
    private static Device OpenLearnScreen()
    {
        var device = AndroidStartTests.Start();
        foreach (var command in new[] { "click privacyCheckBox", "click continueButton" })
            device.Run(command);
        device.Until(() => AndroidHost.Top is MainActivity && Text("categoryName", 2) == "Jedzenie");
        device.Run("item recyclerView 2");
        device.Until(() => AndroidHost.Top is SetActivity && Text("setName", 3) == "Warzywa");
        device.Run("item recyclerView 3");
        device.Until(() => AndroidHost.Top is LearnTypeActivity);
        return device;
    }

    private static string Text(string id, int number = 1) => Device.All(id).OfType<TextView>().Skip(number - 1).FirstOrDefault()?.Text;

    private static bool Shown(string id) => Device.All(id).Single().Visibility == ViewStates.Visible;

    [Fact]
    public async Task QuizRoundEndsOnTheSummaryWithItsPercentageAndSavesTheCounters()
    {
        var device = OpenLearnScreen();
        device.Run("click quizLearnCard");
        device.Until(() => AndroidHost.Top is QuizLevelActivity { ViewModel.Answers: not null });
        var quiz = ((QuizLevelActivity)AndroidHost.Top).ViewModel;
        object answered = null;
        for (var question = 0; question < 6; question++)
        {
            device.Until(() => quiz.QuestionIndex == question && quiz.Answers != answered && Device.All("answerText").Count() == 5);
            answered = quiz.Answers;
            var right = quiz.Answers.ToList().FindIndex(x => x.IsCorrect);
            device.Run($"item answersRecyclerView {(question < 3 ? right : (right + 1) % 5) + 1}");
        }

        device.Until(() => AndroidHost.Top is LevelSummaryActivity && Text("progressText") == "50 %");
        Assert.Equal(("Poprawne odpowiedzi: 3", "Niepoprawne odpowiedzi: 3"), device.Ui(() => (Text("correctAnswersText"), Text("incorrectAnswersText"))));
        Assert.Equal(5000, device.Ui(() => Device.All("circularSeekBar").OfType<CircularSeekBar>().Single().Progress));
        var words = await Mvx.IoCProvider.Resolve<IWordRepository>().Get(quiz.LevelResult.SetId);
        Assert.Equal((3, 3), (words.Sum(x => x.QuizCorrectAnswers), words.Sum(x => x.QuizIncorrectAnswers)));

        device.Run("click continueButton");
        device.Until(() => AndroidHost.Top is LearnTypeActivity && Text("quizLearnProgress") == "50 %");
    }

    [Fact]
    public void WriteShowsTheRightAnswerAfterAWrongOneAndAcceptsATypedRightOne()
    {
        var device = OpenLearnScreen();
        device.Run("click writeLearnCard");
        device.Until(() => AndroidHost.Top is WriteLevelActivity { ViewModel.QuestionModel: not null });
        var write = ((WriteLevelActivity)AndroidHost.Top).ViewModel;
        var first = write.QuestionModel;

        device.Run("text responseEditText zzz");
        device.Run("click checkButton");
        device.Until(() => Shown("correctAnswerText") && Text("correctAnswerText") == first.EnglishValue && Shown("continueButton") && !Shown("checkButton"));
        device.Run("click continueButton");
        device.Until(() => write.QuestionModel != first && Shown("checkButton"));
        device.Run("text responseEditText " + write.QuestionModel.EnglishValue);
        device.Run("click checkButton");
        device.Until(() => write.QuestionIndex == 2 && !Shown("correctAnswerText"));
    }

    [Fact]
    public void SpeechAsksForTheMicrophoneChecksWhatIsHeardAndGivesASecondTry()
    {
        var device = OpenLearnScreen();
        device.Run("click speechLearnCard");
        device.Until(() => AndroidHost.Top is SpeechLevelActivity { ViewModel.QuestionModel: not null });
        Assert.Contains(Android.Manifest.Permission.RecordAudio, AndroidHost.GrantedPermissions);
        var speech = ((SpeechLevelActivity)AndroidHost.Top).ViewModel;
        var first = speech.QuestionModel;

        device.Run("click speechButton");
        device.Run("say something else");
        device.Until(() => Shown("tryAgainButton") && Text("correctAnswerText") == first.EnglishValue);
        device.Run("click tryAgainButton");
        device.Run("say " + first.EnglishValue);
        device.Until(() => speech.QuestionModel != first && Shown("speechButton"));
        Assert.Equal(["remove", "pop"], MediaPlayer.Played.TakeLast(2));
        Assert.Equal(1, speech.QuestionIndex);
    }

    [Fact]
    public void ListenSpeaksTheQuestionInEnglish()
    {
        var device = OpenLearnScreen();
        device.Run("click listenLearnCard");
        device.Until(() => AndroidHost.Top is ListenLevelActivity { ViewModel.Question: not null });
        var question = ((ListenLevelActivity)AndroidHost.Top).ViewModel.Question;
        device.Until(() => TextToSpeech.Spoken.LastOrDefault() == "en: " + question);
    }
}

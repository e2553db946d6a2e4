/*
 * Tests the four learn levels and the round summary through the Android app. Each test starts on
 * the main screen, opens the bundled set and taps one level's card, then sends Device commands and
 * waits on the activity's view model and on the views. The quiz test answers three questions right
 * and three wrong, then follows the result into the summary, the saved records and the learn
 * screen's progress. The write and speech tests cover a wrong answer, its shown correction and a
 * right one. The listen test checks what was handed to text-to-speech, and sounds are read from
 * MediaPlayer.Played.
 */
using Android.App;
using Android.Media;
using Android.Speech.Tts;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Lansaria.DataAccess.Repository;
using Lansaria.Droid.Views;
using Lansaria.Droid.Views.Learn.Level;
using Lansaria.Example;
using ME.Tankery.Lib.Circularseekbar;
using MvvmCross;
using System.Drawing;
using static Lansaria.Models.Enums;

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
        var device = AndroidStartTests.StartOnMain();
        AndroidMainTests.OpenSet(device, 2, 3);
        return device;
    }

    /// <summary>
    /// The number is 1-based and counts only TextViews with that id; it gives null when there are
    /// fewer than that many.
    /// </summary>
    private static string Text(string id, int number = 1) => Device.All(id).OfType<TextView>().Skip(number - 1).FirstOrDefault()?.Text;

    /// <summary>
    /// Single throws when the id is absent or appears more than once, so this also asserts that the
    /// view is unique.
    /// </summary>
    private static bool Shown(string id) => Device.All(id).Single().Visibility == ViewStates.Visible;

    [Fact]
    public async Task QuizRoundColoursAndSoundsEachAnswerAndEndsOnTheSummaryWithTheResultAndCountersSaved()
    {
        var device = OpenLearnScreen();
        device.Run("click quizLearnCard");
        device.Until(() => AndroidHost.Top is QuizLevelActivity { ViewModel.Answers: not null });
        var quiz = ((QuizLevelActivity)AndroidHost.Top).ViewModel;
        // Only the sounds played after this point belong to this round; see the Skip below.
        var played = MediaPlayer.Played.Count;
        object answered = null;
        for (var question = 0; question < 6; question++)
        {
            // A question counts as ready only when a new Answers instance has replaced the last
            // one and five answer views exist. Without this, the loop could read the previous
            // question's answers; answered starts as null, so the first pass just needs a non-null
            // list.
            device.Until(() => quiz.QuestionIndex == question && quiz.Answers != answered && Device.All("answerText").Count() == 5);
            answered = quiz.Answers;
            var right = quiz.Answers.ToList().FindIndex(x => x.IsCorrect);
            // Questions 0 to 2 get the right answer and 3 to 5 the next one along, which wraps
            // over the five answers: if the right answer is at index 4, index 0 is chosen.
            var chosen = question < 3 ? right : (right + 1) % 5;
            // The item command is 1-based, hence chosen + 1.
            device.Run($"item answersRecyclerView {chosen + 1}");
            // The text and its outer card are expected to take the verdict colour, green-yellow or
            // red, while the inner card keeps no background colour (null).
            int? colour = (question < 3 ? Color.GreenYellow : Color.Red).ToArgb();
            var text = device.Ui(() => Device.All("answerText").OfType<TextView>().ElementAt(chosen));
            Assert.Equal((colour, colour, (int?)null), device.Ui(() => (text.TextColor?.ToArgb(), ((CardView)text.Parent.Parent).CardBackgroundColor?.ToArgb(), ((CardView)text.Parent).CardBackgroundColor?.ToArgb())));
        }

        // Three right answers out of six give 50 %, the same value the seek bar below holds as
        // 5000, that is the percentage × 100.
        device.Until(() => AndroidHost.Top is LevelSummaryActivity && Text("progressText") == "50 %");
        // Each right answer plays pop and each wrong one plays remove, in answer order.
        Assert.Equal(["pop", "pop", "pop", "remove", "remove", "remove"], MediaPlayer.Played.Skip(played));
        Assert.Equal(("Poprawne odpowiedzi: 3", "Niepoprawne odpowiedzi: 3"), device.Ui(() => (Text("correctAnswersText"), Text("incorrectAnswersText"))));
        Assert.Equal(5000, device.Ui(() => Device.All("circularSeekBar").OfType<CircularSeekBar>().Single().Progress));
        // The quiz activity is expected to be finished, not merely covered by the summary.
        Assert.DoesNotContain(AndroidHost.Activities, x => x is QuizLevelActivity);
        var result = Assert.Single(await Mvx.IoCProvider.Resolve<ILevelResultRepository>().GetAll());
        Assert.Equal((LearnType.Quiz, 3, 3), (result.LearnType, result.CorrectAnswers, result.IncorrectAnswers));
        var words = await Mvx.IoCProvider.Resolve<IWordRepository>().Get(quiz.LevelResult.SetId);
        // The per-word counters of the set must add up to the same 3 right and 3 wrong as the
        // saved round.
        Assert.Equal((3, 3), (words.Sum(x => x.QuizCorrectAnswers), words.Sum(x => x.QuizIncorrectAnswers)));

        device.Run("click continueButton");
        device.Until(() => AndroidHost.Top is LearnTypeActivity && Text("quizLearnProgress") == "50 %");
        // The learn screen colours the quiz progress with Helpers.GetColor at the same 50.
        Assert.Equal(Lansaria.Core.Helpers.GetColor(50).ToArgb(), device.Ui(() => ((TextView)Device.All("quizLearnProgress").Single()).TextColor?.ToArgb()));
    }

    [Fact]
    public void WriteShowsTheRightAnswerAfterAWrongOneAndAcceptsATypedRightOne()
    {
        var device = OpenLearnScreen();
        device.Run("click writeLearnCard");
        device.Until(() => AndroidHost.Top is WriteLevelActivity { ViewModel.QuestionModel: not null });
        var write = ((WriteLevelActivity)AndroidHost.Top).ViewModel;
        var first = write.QuestionModel;

        // "zzz" stands in for any wrong answer.
        device.Run("text responseEditText zzz");
        device.Run("click checkButton");
        // After a wrong answer the expected word is shown and continueButton replaces checkButton.
        device.Until(() => Shown("correctAnswerText") && Text("correctAnswerText") == first.EnglishValue && Shown("continueButton") && !Shown("checkButton"));
        device.Run("click continueButton");
        device.Until(() => write.QuestionModel != first && Shown("checkButton"));
        device.Run("text responseEditText " + write.QuestionModel.EnglishValue);
        device.Run("click checkButton");
        // QuestionIndex is 0-based, so 2 means two questions are done; the correction is hidden
        // after a right answer.
        device.Until(() => write.QuestionIndex == 2 && !Shown("correctAnswerText"));
        // The first three progress icons are expected as: wrong, right, and not yet answered.
        Assert.Equal(["ic_cancel", "ic_check", "ic_circle"], device.Ui(() => Device.All("progressIcon").OfType<ImageView>().Take(3).Select(x => x.Drawable).ToArray()));
    }

    [Fact]
    public void SpeechAsksForTheMicrophoneChecksWhatIsHeardAndGivesASecondTry()
    {
        var device = OpenLearnScreen();
        device.Run("click speechLearnCard");
        device.Until(() => AndroidHost.Top is SpeechLevelActivity { ViewModel.QuestionModel: not null });
        // Opening the level is expected to request RecordAudio, so no manual grant appears in the
        // test.
        Assert.Contains(Android.Manifest.Permission.RecordAudio, AndroidHost.GrantedPermissions);
        var speech = ((SpeechLevelActivity)AndroidHost.Top).ViewModel;
        var first = speech.QuestionModel;

        device.Run("click speechButton");
        // A mis-heard answer keeps the same question and offers a retry that shows the expected
        // word.
        device.Run("say something else");
        device.Until(() => Shown("tryAgainButton") && Text("correctAnswerText") == first.EnglishValue);
        device.Run("click tryAgainButton");
        device.Run("say " + first.EnglishValue);
        device.Until(() => speech.QuestionModel != first && Shown("speechButton"));
        Assert.Equal(["remove", "pop"], MediaPlayer.Played.TakeLast(2));
        // The retry belongs to the first question, so after it only one question is done.
        Assert.Equal(1, speech.QuestionIndex);
    }

    [Fact]
    public void ListenSpeaksTheQuestionInEnglish()
    {
        var device = OpenLearnScreen();
        device.Run("click listenLearnCard");
        device.Until(() => AndroidHost.Top is ListenLevelActivity { ViewModel.Question: not null });
        var question = ((ListenLevelActivity)AndroidHost.Top).ViewModel.Question;
        // Spoken entries carry a language prefix. The wait is for an English one, and then the
        // latest entry must be exactly the question.
        device.Until(() => TextToSpeech.Spoken.LastOrDefault()?.StartsWith("en: ") == true);
        Assert.Equal("en: " + question, TextToSpeech.Spoken.Last());
    }
}

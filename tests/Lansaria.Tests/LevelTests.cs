/*
 * Plays whole quiz, writing and speaking rounds on small own sets, answering each question from
 * its text, then checks the counts in the summary that follows. TestApp.Play calls the given
 * action once per question until the round ends, so each action must answer or move on. The word
 * list gives duży two meanings, big and large, so each mode is checked to accept a synonym.
 */
using Lansaria.Core;
using Lansaria.Core.ViewModel;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.Tests;

public class LevelTests
{
    private static readonly (string, string)[] Words = { ("duży", "big"), ("duży", "large"), ("mały", "small"), ("kot", "cat"), ("pies", "dog"), ("koń", "horse") };

    [Fact]
    public async Task QuizOffersFiveChoicesWithTheRightOneAndSynonymsMarkedRight()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Przymiotniki", null, Words);
        // Maps each word to all its translations in both directions, so duży gives big and large,
        // and big gives duży.
        var meanings = Words.SelectMany(x => new[] { x, (x.Item2, x.Item1) }).ToLookup(x => x.Item1, x => x.Item2);
        var level = await app.OpenLevel<QuizLevelViewModel>(set, x => x.SelectQuizLearnCommand);
        var questions = 0;

        await TestApp.Play(level, level.SetQuestionAndAnswers, () =>
        {
            questions++;
            Assert.Equal(5, level.Answers.Count);
            // Every choice that is any meaning of the question is marked right, so for duży both
            // big and large can be right.
            Assert.All(level.Answers, x => Assert.Equal(meanings[level.Question].Contains(x.AnswerText), x.IsCorrect));
            level.SelectAnswerCommand.Execute(level.Answers.First(x => x.IsCorrect));
        });

        // There is one question per pair, six in all, each answered right.
        Assert.Equal(6, questions);
        Assert.Equal(6, (await app.Shown<LevelSummaryViewModel>()).LevelResult.CorrectAnswers);
    }

    [Fact]
    public async Task WriteAcceptsTheNormalisedAnswerOrASynonymOnly()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Słówka", null, Words.Append(("lody", "ice-cream")).ToArray());
        // The writing round asks Polish words. "large" matches both duży questions, and "Cat" and
        // " horse " pass once case and spaces are ignored. "smal", the empty answer and "ice
        // cream" for ice-cream fail, giving 4 right and 3 wrong.
        var typed = new Dictionary<string, string> { ["duży"] = "large", ["mały"] = "smal", ["kot"] = "Cat", ["pies"] = "", ["koń"] = " horse ", ["lody"] = "ice cream" };
        var level = await app.OpenLevel<WriteLevelViewModel>(set, x => x.SelectWriteLearnCommand);

        await TestApp.Play(level, level.SetQuestion, () =>
        {
            Assert.Equal(level.QuestionModel.Entity.ValuePL, level.Question);
            level.Answer = typed[level.Question];
            level.CheckAnswerCommand.Execute();
            // When the continue button shows, the right translation is shown with it, and the next
            // question waits for the command.
            if (level.IsContinueButtonVisible)
            {
                Assert.Equal(level.QuestionModel.Entity.ValueEN, level.CorrectAnswer);
                level.SetNextQuestionCommand.Execute();
            }
        });

        var summary = await app.Shown<LevelSummaryViewModel>();
        Assert.Equal((4, 3), (summary.LevelResult.CorrectAnswers, summary.LevelResult.IncorrectAnswers));
    }

    [Fact]
    public async Task SpeechCountsASimilarityAboveSevenTenthsOrASynonymAndGivesASecondTry()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Mowa", null, Words.Skip(3).Concat(new[] { ("duży", "big"), ("duży", "large"), ("słoń", "elephant") }).ToArray());
        // There are six questions. "large" is right for both duży questions, "elefant" is near
        // enough to elephant, and "DOG" passes regardless of case. "hat" and the empty answer are
        // wrong, giving 4 right and 2 wrong.
        var spoken = new Dictionary<string, string> { ["duży"] = "large", ["słoń"] = "elefant", ["kot"] = "hat", ["pies"] = "DOG", ["koń"] = "" };
        await app.Navigation.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { CustomSetModel = new CustomSetModel(set) });
        var screen = await app.Shown<LearnTypeViewModel>();
        // Answering the permission request by running the show command lets the speech round
        // start.
        screen.CheckPermissionEvent += (sender, e) => screen.ShowSpeechLearnCommand.Execute();
        screen.SelectSpeechLearnCommand.Execute();
        var level = await app.Shown<SpeechLevelViewModel>();

        await TestApp.Play(level, level.SetQuestion, () =>
        {
            level.CheckAnswer(spoken[level.Question]);
            // A hidden continue button means the round has already moved on.
            if (!level.IsContinueButtonVisible)
                return;
            // For kot, a right second try still leaves the answer counted wrong in the summary,
            // and one speech mistake is recorded on the word.
            if (level.Question == "kot")
                level.CheckSecondAnswer("cat");
            else
                level.SetNextQuestionCommand.Execute();
        });

        var summary = await app.Shown<LevelSummaryViewModel>();
        Assert.Equal((4, 2), (summary.LevelResult.CorrectAnswers, summary.LevelResult.IncorrectAnswers));
        Assert.Equal(1, (await app.Resolve<IWordRepository>().Get(set.Id)).Single(x => x.ValuePL == "kot").SpeechIncorrectAnswers);
    }
}

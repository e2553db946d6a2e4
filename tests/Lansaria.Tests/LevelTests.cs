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
    public void LevelWordsHoldEveryWordOnceAskedInOneDirection()
    {
        var words = Words.Select(x => new WordEntity { Id = Guid.NewGuid(), ValuePL = x.Item1, ValueEN = x.Item2 }).ToList();

        foreach (var learnType in Enum.GetValues<LearnType>())
        {
            var levelWords = Helpers.GetLevelWords(words, learnType);
            Assert.Equal(words.Select(x => x.Id).OrderBy(x => x), levelWords.Keys.Select(x => x.Id).OrderBy(x => x));
            Assert.All(levelWords, x => Assert.False(x.Value));
            Assert.Single(levelWords.Keys.Select(x => x.IsQuestionInPolish).Distinct());
            if (learnType != LearnType.Quiz)
                Assert.All(levelWords.Keys, x => Assert.Equal(x.Entity.ValueEN, x.EnglishValue));
        }
    }

    [Fact]
    public async Task QuizOffersFiveChoicesWithTheRightOneAndSynonymsMarkedRight()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Przymiotniki", null, Words);
        var meanings = Words.SelectMany(x => new[] { x, (x.Item2, x.Item1) }).ToLookup(x => x.Item1, x => x.Item2);
        var level = await app.OpenLevel<QuizLevelViewModel>(set, x => x.SelectQuizLearnCommand);
        var questions = 0;

        await TestApp.Play(level, level.SetQuestionAndAnswers, () =>
        {
            questions++;
            Assert.Equal(5, level.Answers.Count);
            Assert.All(level.Answers, x => Assert.Equal(meanings[level.Question].Contains(x.AnswerText), x.IsCorrect));
            level.SelectAnswerCommand.Execute(level.Answers.First(x => x.IsCorrect));
        });

        Assert.Equal(6, questions);
        Assert.Equal(6, (await app.Shown<LevelSummaryViewModel>()).LevelResult.CorrectAnswers);
    }

    [Fact]
    public async Task ListenLevelEndSavesTheResultCountsTheWordsAndOpensTheSummary()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Zwierzęta", null, Words.Skip(2).Append(("krowa", "cow")).ToArray());
        var level = await app.OpenLevel<ListenLevelViewModel>(set, x => x.SelectListenLearnCommand);
        WordModel missed = null;

        await TestApp.Play(level, level.SetQuestionAndAnswers, () =>
        {
            Assert.Equal(level.QuestionModel.Entity.ValueEN, level.Question);
            missed ??= level.QuestionModel;
            level.SelectAnswerCommand.Execute(level.Answers.First(x => x.IsCorrect != (missed == level.QuestionModel)));
        });

        var summary = await app.Shown<LevelSummaryViewModel>();
        Assert.Equal("Poprawne odpowiedzi: 4", summary.CorrectAnswersText);
        Assert.Equal("Niepoprawne odpowiedzi: 1", summary.IncorrectAnswersText);
        Assert.Equal("Zwierzęta", summary.SetName);
        Assert.Equal(80, summary.PercentageResult);
        Assert.Contains(level, app.Presenter.Closed);
        var result = Assert.Single(await app.Resolve<ILevelResultRepository>().GetAll());
        Assert.Equal((LearnType.Listen, 4, 1, 80f), (result.LearnType, result.CorrectAnswers, result.IncorrectAnswers, result.Result));
        var words = await app.Resolve<IWordRepository>().Get(set.Id);
        Assert.All(words, x => Assert.Equal(x.Id == missed.Id ? (0, 1) : (1, 0), (x.ListenCorrectAnswers, x.ListenIncorrectAnswers)));
        Assert.Equal(new[] { SoundType.Incorrect }, app.Sounds.Played.Where(x => x == SoundType.Incorrect));

        var learnType = await app.Shown<LearnTypeViewModel>();
        await TestApp.Until(() => learnType.ListenLearnProgress == "80 %");
    }

    [Fact]
    public async Task WriteAcceptsTheNormalisedAnswerOrASynonymOnly()
    {
        using var app = new TestApp();
        var set = await app.AddSet(SetType.Custom, "Słówka", null, Words.Append(("lody", "ice-cream")).ToArray());
        var typed = new Dictionary<string, string> { ["duży"] = "large", ["mały"] = "smal", ["kot"] = "Cat", ["pies"] = "", ["koń"] = " horse ", ["lody"] = "ice cream" };
        var level = await app.OpenLevel<WriteLevelViewModel>(set, x => x.SelectWriteLearnCommand);

        await TestApp.Play(level, level.SetQuestion, () =>
        {
            Assert.Equal(level.QuestionModel.Entity.ValuePL, level.Question);
            level.Answer = typed[level.Question];
            level.CheckAnswerCommand.Execute();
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
        var spoken = new Dictionary<string, string> { ["duży"] = "large", ["słoń"] = "elefant", ["kot"] = "hat", ["pies"] = "DOG", ["koń"] = "" };
        await app.Navigation.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { CustomSetModel = new CustomSetModel(set) });
        var screen = await app.Shown<LearnTypeViewModel>();
        screen.CheckPermissionEvent += (sender, e) => screen.ShowSpeechLearnCommand.Execute();
        screen.SelectSpeechLearnCommand.Execute();
        var level = await app.Shown<SpeechLevelViewModel>();

        await TestApp.Play(level, level.SetQuestion, () =>
        {
            level.CheckAnswer(spoken[level.Question]);
            if (!level.IsContinueButtonVisible)
                return;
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

using System.Drawing;
using Lansaria.Models;
using static Lansaria.Models.Enums;

namespace Lansaria.Core;

public static class Helpers
{
    /// <summary>
    /// Every word of the set once, unanswered, in question order. Quiz asks the whole round in one
    /// direction picked at random, so the answers are in one language; listening asks in English;
    /// writing and speaking show the Polish word and check the English.
    /// </summary>
    public static Dictionary<WordModel, bool> GetLevelWords(List<WordEntity> words, LearnType learnType)
    {
        var isQuestionInPolish = learnType == LearnType.Quiz && Random.Shared.Next(2) == 0;
        var levelWords = words.Select(x => new WordModel(x, isQuestionInPolish)).ToList();
        levelWords.Shuffle();

        return levelWords.ToDictionary(x => x, x => false);
    }

    /// <summary>
    /// 33 steps from red (0 %) through yellow (50 %) to green (100 %), one every 3.125 %; NaN, as
    /// for an empty set, counts as 0.
    /// </summary>
    public static Color GetColor(float percent)
    {
        var step = float.IsNaN(percent) ? 0 : (int)(percent / 3.125);

        return Color.FromArgb(step <= 16 ? 255 : 256 - (step - 16) * 16, Math.Min(step * 16, 255), 0);
    }

    public static Color GetCalendarProgressColor(float result) => GetColor(result);

    /// <summary>
    /// 1.0 for equal texts, falling with the edit distance relative to the longer text; case is
    /// ignored.
    /// </summary>
    public static double CalculateSimilarity(string first, string second)
    {
        first = first.ToLowerInvariant();
        second = second.ToLowerInvariant();

        var length = Math.Max(first.Length, second.Length);
        if (length == 0)
            return 1.0;

        var distances = new int[first.Length + 1, second.Length + 1];
        for (int i = 0; i <= first.Length; i++)
            distances[i, 0] = i;
        for (int j = 0; j <= second.Length; j++)
            distances[0, j] = j;

        for (int i = 1; i <= first.Length; i++)
            for (int j = 1; j <= second.Length; j++)
                distances[i, j] = Math.Min(Math.Min(distances[i - 1, j] + 1, distances[i, j - 1] + 1),
                    distances[i - 1, j - 1] + (first[i - 1] == second[j - 1] ? 0 : 1));

        return 1.0 - (double)distances[first.Length, second.Length] / length;
    }
}

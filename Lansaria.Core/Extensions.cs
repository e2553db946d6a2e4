namespace Lansaria.Core;

public static class Extensions
{
    /// <summary>
    /// Shuffles the list in place.
    /// </summary>
    public static void Shuffle<T>(this IList<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            var j = Random.Shared.Next(i + 1);
            (list[i], list[j]) = (list[j], list[i]);
        }
    }

    /// <summary>
    /// Keeps letters (Polish ones too), digits and spaces, in their case.
    /// </summary>
    public static string RemoveSpecialChars(this string value) =>
        new(value.Where(x => char.IsLetterOrDigit(x) || x == ' ').ToArray());

    /// <summary>
    /// Seconds as "mm:ss", for example 75 gives "01:15".
    /// </summary>
    public static string GetTimeText(this int seconds) => $"{seconds / 60:00}:{seconds % 60:00}";
}

/*
 * Extension helpers for dp and pixel conversion, year-month extraction from ThreeTen dates, and
 * Polish month names.
 */
using Android.Content;
using Org.Threeten.BP;

namespace Lansaria.Droid;

public static class Extensions
{
    #region Public Methods and Operators

    /// <summary>
    /// The cast truncates toward zero, so 10 dp at density 2.75 gives 27 px, not 28. PxToDp
    /// truncates the same way, so a round trip can lose a unit.
    /// </summary>
    public static int DpToPx(
        this int dp,
        Context context) => (int)(dp * context.Resources.DisplayMetrics.Density);

    public static int PxToDp(
        this int px,
        Context context) => (int)(px / context.Resources.DisplayMetrics.Density);

    public static YearMonth YearMonth(this LocalDate date) =>
        Org.Threeten.BP.YearMonth.Of(date.Year, date.Month);

    /// <summary>
    /// Only the exact strings "1" to "12" match. Padded forms such as "01", and any other input,
    /// give an empty string.
    /// </summary>
    public static string ToMonthName(
        this string month) =>
        month switch
        {
            "1" => "Styczeń",
            "2" => "Luty",
            "3" => "Marzec",
            "4" => "Kwiecień",
            "5" => "Maj",
            "6" => "Czerwiec",
            "7" => "Lipiec",
            "8" => "Sierpień",
            "9" => "Wrzesień",
            "10" => "Październik",
            "11" => "Listopad",
            "12" => "Grudzień",
            _ => string.Empty
        };

    #endregion
}

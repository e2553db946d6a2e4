namespace Lansaria.Models.ViewModel;

/// <summary>
/// Plain totals for statistics screens, with no change notification.
/// </summary>
public class StatisticsModel
{
    public string Name { get; set; }
    public int CorrectAnswersValue { get; set; }
    public int IncorrectAnswersValue { get; set; }
    public string StudyTimeValue { get; set; }
    public int CompletedStudiesValue { get; set; }
}

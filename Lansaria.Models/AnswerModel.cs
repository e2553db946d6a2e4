using System.Drawing;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class AnswerModel : MvxViewModel
{
    public string Icon { get; set; }
    public string Question { get; set; }
    public string Answer { get; set; }
    public Color IconColor { get; set; }

    /// <summary>
    /// Removes the "Pytanie: " and "Odpowiedź: " labels that ProgressItem.UpdateIcon adds, leaving
    /// the bare texts.
    /// </summary>
    public AnswerModel(ProgressItem progressItem)
    {
        this.Question = progressItem.Question.Replace("Pytanie: ", string.Empty);
        this.Answer = progressItem.Answer.Replace("Odpowiedź: ", string.Empty);

        if (progressItem.IsCorrect)
        {
            this.Icon = "ic_check";
            this.IconColor = Color.GreenYellow;
        }
        else
        {
            this.Icon = "ic_cancel";
            this.IconColor = Color.Red;
        }
    }
}

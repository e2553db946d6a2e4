using System.Drawing;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class AnswerButtonModel : MvxViewModel
{
    private readonly Color _defaultTextColor;

    public bool IsCorrect { get; set; }
    
    /// <summary>
    /// In dark mode the text is white, otherwise it uses the same colour as the background, which
    /// frames the answer, until an answer is revealed.
    /// </summary>
    public AnswerButtonModel(string answerText, bool isCorrect, bool isDarkMode)
    {
        this.AnswerText = answerText;
        this.IsCorrect = isCorrect;

        this._defaultTextColor = isDarkMode ? Color.White : Color.FromArgb(174, 124, 255);

        this.ResetColors();
    }
    
    /// <summary>
    /// Text and background take the same colour once results are shown: green for a right answer,
    /// red for a wrong one.
    /// </summary>
    public void SetColors()
    {
        this.TextColor = this.BackgroundColor = this.IsCorrect ? Color.GreenYellow : Color.Red;
    }
    
    private void ResetColors()
    {
        this.TextColor = this._defaultTextColor;
        this.BackgroundColor = Color.FromArgb(174, 124, 255);
    }
    
    private string _answerText;
    public string AnswerText
    {
        get => _answerText;
        set => this.SetProperty(ref _answerText, value);
    }

    private Color _textColor;
    public Color TextColor
    {
        get => _textColor;
        set => this.SetProperty(ref _textColor, value);
    }
    
    private Color _backgroundColor;
    public Color BackgroundColor
    {
        get => _backgroundColor;
        set => this.SetProperty(ref _backgroundColor, value);
    }
}

using System.Drawing;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class ProgressItem : MvxViewModel
{
    public WordModel WordModel { get; set; }
    public bool IsCorrect { get; set; }

    /// <summary>
    /// Every item starts as a neutral circle until UpdateIcon records an answer.
    /// </summary>
    public ProgressItem(WordModel word, bool isDarkMode)
    {
        this.WordModel = word;

        this.Icon = "ic_circle";
        this.TextColor = isDarkMode ? Color.FromArgb(30, 37, 43) : Color.FromArgb(174, 124, 255);
    }
    
    public ProgressItem()
    {
    }

    /// <summary>
    /// Stores the result and sets the icon, colour and labelled question and answer texts together.
    /// AnswerModel strips these same labels later.
    /// </summary>
    public void UpdateIcon(bool isCorrect, string question, string answer)
    {
        this.IsCorrect = isCorrect;

        if (isCorrect)
        {
            this.Icon = "ic_check";
            this.TextColor = Color.GreenYellow;
        }
        else
        {
            this.Icon = "ic_cancel";
            this.TextColor = Color.Red;
        }

        this.Question = "Pytanie: " + question;
        this.Answer = "Odpowiedź: " + answer;
    }
    
    private string _icon;
    public string Icon
    {
        get => _icon;
        set => this.SetProperty(ref _icon, value);
    }

    private Color _textColor;
    public Color TextColor
    {
        get => _textColor;
        set => this.SetProperty(ref _textColor, value);
    }

    private string _answer;
    public string Answer
    {
        get => _answer;
        set => this.SetProperty(ref _answer, value);
    }

    private string _question;
    public string Question
    {
        get => _question;
        set => this.SetProperty(ref _question, value);
    }
}

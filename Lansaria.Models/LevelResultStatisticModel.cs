using System;
using System.Drawing;
using MvvmCross.ViewModels;
using static Lansaria.Models.Enums;

namespace Lansaria.Models;

public class LevelResultStatisticModel : MvxViewModel
{
    public LevelResultStatisticModel(LevelResultEntity entity, Color color)
    {
        this.SetId = entity.SetId;
        this.LearnType = entity.LearnType;
        // Date shown as zero-padded hours and minutes, for example 9:05 becomes "09:05".
        this.Time = $"{entity.Date.Hour:00}:{entity.Date.Minute:00}";
        // Math.Round rounds to even by default, so 72.5 shows as "72%" and 73.5 shows as "74%".
        this.ResultText = $"{(int)Math.Round(entity.Result)}%";
        this.SetName = entity.SetName;
        this.ResultColor = color;
        this.Date = entity.Date;
        this.LevelTime = entity.LevelTime;
        this.SerializedProgress = entity.SerializedProgress;
        this.CorrectAnswers = entity.CorrectAnswers;
        this.IncorrectAnswers = entity.IncorrectAnswers;
        // Must run after LearnType is assigned, because it picks the icon and colour from that
        // value.
        this.SetIcon();
    }

    public LevelResultStatisticModel()
    {
        
    }

    public Guid SetId { get; set; }
    public string Icon { get; set; }
    public string Time { get; set; }
    public string ResultText { get; set; }
    public string SetName { get; set; }
    public string SerializedProgress { get; set; }
    public DateTime Date { get; set; }
    public TimeSpan LevelTime { get; set; }
    public int CorrectAnswers { get; set; }
    public int IncorrectAnswers { get; set; }
    
    public Color ResultColor { get; set; }
    public Color Color { get; set; }
    
    public LearnType LearnType { get; set; }

    /// <summary>
    /// A learn type outside the four cases leaves Icon null and Color empty.
    /// </summary>
    private void SetIcon()
    {
        switch (this.LearnType)
        {
            case LearnType.Quiz:
            {
                this.Icon = "ic_quiz";
                this.Color = Color.FromArgb(41, 121, 255);
                break;
            }
            case LearnType.Listen:
            {
                this.Icon = "ic_headset";
                this.Color = Color.FromArgb(255, 23, 68);
                break;
            }
            case LearnType.Write:
            {
                this.Icon = "ic_write";
                this.Color = Color.FromArgb(100, 221, 23);
                break;
            }
            case LearnType.Speech:
            {
                this.Icon = "ic_speak_2";
                this.Color = Color.FromArgb(255, 109, 0);
                break;
            }
        }
    }
}

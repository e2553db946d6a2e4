using System;
using SQLite;
using static Lansaria.Models.Enums;

namespace Lansaria.Models;

public class LevelResultEntity
{
    public LevelResultEntity()
    {
    }
    
    public LevelResultEntity(LevelResultModel levelResult)
    {
        this.SetId = levelResult.SetId;
        this.LearnType = levelResult.LearnType;
        this.LevelTime = levelResult.LevelTime;
        this.CorrectAnswers = levelResult.CorrectAnswers;
        this.IncorrectAnswers = levelResult.IncorrectAnswers;
        // Percentage of correct answers, for example 3 correct and 1 incorrect gives 75. With no
        // answers at all, 0/0 gives NaN in float.
        this.Result = (float)this.CorrectAnswers / (this.CorrectAnswers + this.IncorrectAnswers) * 100;
        // Local time, which the statistics view formats as hours and minutes.
        this.Date = DateTime.Now;
        this.SerializedProgress = levelResult.SerializedProgress;
        this.SetName = levelResult.SetName;
    }
    
    [PrimaryKey, AutoIncrement] public Guid Id { get; set; }
    public Guid SetId { get; set; }
    public LearnType LearnType { get; set; }
    public TimeSpan LevelTime { get; set; }
    public int CorrectAnswers { get; set; }
    public int IncorrectAnswers { get; set; }
    public float Result { get; set; }
    public DateTime Date { get; set; }
    public string SerializedProgress { get; set; }
    public string SetName { get; set; }
}

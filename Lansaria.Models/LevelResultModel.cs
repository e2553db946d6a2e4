using System;
using static Lansaria.Models.Enums;

namespace Lansaria.Models;

public class LevelResultModel : LevelResultEntity
{
    public Guid CategoryId { get; set; }

    public LevelResultModel()
    {
        
    }

    /// <summary>
    /// Copies raw answer counts only, and LearnType and CategoryId keep their defaults.
    /// </summary>
    public LevelResultModel(LevelResultStatisticModel model)
    {
        this.SetId = model.SetId;
        this.SetName = model.SetName;
        this.LevelTime = model.LevelTime;
        this.SerializedProgress = model.SerializedProgress;
        this.CorrectAnswers = model.CorrectAnswers;
        this.IncorrectAnswers = model.IncorrectAnswers;
    }
}

using System;
using SQLite;
using static Lansaria.Models.Enums;
using Lansaria.Models.Json;

namespace Lansaria.Models;

/// <summary>
/// A word pair with separate correct and incorrect counters for each learn type.
/// </summary>
[Table("Words")]
public class WordEntity
{
    public WordEntity()
    {
    }
    
    /// <summary>
    /// Answer counters start at zero for words imported from JSON.
    /// </summary>
    public WordEntity(WordJson word)
    {
        this.Id = word.Id;
        this.SetId = word.SetId;
        this.ValuePL = word.ValuePL;
        this.ValueEN = word.ValueEN;
    }

    [PrimaryKey]
    public Guid Id { get; set; }
    public Guid SetId { get; set; }
    public string ValuePL { get; set; }
    public string ValueEN { get; set; }
    public long QuizCorrectAnswers { get; set; }
    public long QuizIncorrectAnswers { get; set; }
    public long ListenCorrectAnswers { get; set; }
    public long ListenIncorrectAnswers { get; set; }
    public long WriteCorrectAnswers { get; set; }
    public long WriteIncorrectAnswers { get; set; }
    public long SpeechCorrectAnswers { get; set; }
    public long SpeechIncorrectAnswers { get; set; }
    
    /// <summary>
    /// Adds one to the correct or incorrect counter of the given learn type. Any value outside the
    /// four known types changes nothing.
    /// </summary>
    public void IncreaseAnswersCount(LearnType learnType, bool isCorrect)
    {
        switch (learnType)
        {
            case LearnType.Quiz:
            {
                if (isCorrect)
                    this.QuizCorrectAnswers++;
                else
                    this.QuizIncorrectAnswers++;

                break;
            }
            case LearnType.Listen:
            {
                if (isCorrect)
                    this.ListenCorrectAnswers++;
                else
                    this.ListenIncorrectAnswers++;

                break;
            }
            case LearnType.Write:
            {
                if (isCorrect)
                    this.WriteCorrectAnswers++;
                else
                    this.WriteIncorrectAnswers++;

                break;
            }
            case LearnType.Speech:
            {
                if (isCorrect)
                    this.SpeechCorrectAnswers++;
                else
                    this.SpeechIncorrectAnswers++;

                break;
            }
        }
    }
    
    /// <summary>
    /// Returns 0 for a learn type outside the four known ones.
    /// </summary>
    public long GetCorrectAnswers(LearnType learnType)
    {
        switch (learnType)
        {
            case LearnType.Quiz:
            {
                return this.QuizCorrectAnswers;
            }
            case LearnType.Listen:
            {
                return this.ListenCorrectAnswers;
            }
            case LearnType.Write:
            {
                return this.WriteCorrectAnswers;
            }
            case LearnType.Speech:
            {
                return this.SpeechCorrectAnswers;
            }
        }

        return 0;
    }
    
    public long GetIncorrectAnswers(LearnType learnType)
    {
        switch (learnType)
        {
            case LearnType.Quiz:
            {
                return this.QuizIncorrectAnswers;
            }
            case LearnType.Listen:
            {
                return this.ListenIncorrectAnswers;
            }
            case LearnType.Write:
            {
                return this.WriteIncorrectAnswers;
            }
            case LearnType.Speech:
            {
                return this.SpeechIncorrectAnswers;
            }
        }

        return 0;
    }
    
    /// <summary>
    /// Sum of correct and incorrect answers for a single learn type. An unknown type gives 0.
    /// </summary>
    public long GetTotalAnswers(LearnType learnType)
    {
        switch (learnType)
        {
            case LearnType.Quiz:
            {
                return this.QuizCorrectAnswers + this.QuizIncorrectAnswers;
            }
            case LearnType.Listen:
            {
                return this.ListenCorrectAnswers + this.ListenIncorrectAnswers;
            }
            case LearnType.Write:
            {
                return this.WriteCorrectAnswers + this.WriteIncorrectAnswers;
            }
            case LearnType.Speech:
            {
                return this.SpeechCorrectAnswers + this.SpeechIncorrectAnswers;
            }
        }

        return 0;
    }
}

using System;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class WordModel : MvxViewModel
{
    /// <summary>
    /// When the question is in Polish the two values are swapped, so EnglishValue holds the Polish
    /// text and PolishValue the English text.
    /// </summary>
    public WordModel(WordEntity entity, bool isQuestionInPolish = false)
    {
        this.Entity = entity;
        this.Id = entity.Id;
        this.IsQuestionInPolish = isQuestionInPolish;

        if (isQuestionInPolish)
        {
            this.EnglishValue = entity.ValuePL;
            this.PolishValue = entity.ValueEN;
        }
        else
        {
            this.EnglishValue = entity.ValueEN;
            this.PolishValue = entity.ValuePL;
        }
    }
    
    /// <summary>
    /// No Entity is attached here, so anything that needs counters has to handle Entity being null.
    /// </summary>
    public WordModel(Guid id, string polishValue, string englishValue)
    {
        this.Id = id;
        this.PolishValue = polishValue;
        this.EnglishValue = englishValue;
    }

    public WordModel()
    {
    }

    public Guid Id { get; set; }
    
    public bool IsQuestionInPolish { get; set; }
    public WordEntity Entity { get; set; }
    
    private string _englishValue;
    public string EnglishValue
    {
        get => _englishValue;
        set => this.SetProperty(ref _englishValue, value);
    }

    private string _polishValue;
    public string PolishValue
    {
        get => _polishValue;
        set => this.SetProperty(ref _polishValue, value);
    }
}

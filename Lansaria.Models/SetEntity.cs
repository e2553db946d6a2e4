using System;
using System.Collections.Generic;
using SQLite;
using static Lansaria.Models.Enums;
using Lansaria.Models.Json;

namespace Lansaria.Models;

[Table("Sets")]
public class SetEntity
{
    public SetEntity()
    {
    }
    
    /// <summary>
    /// Sets built from JSON are always of type Application and get no FolderId or CreatedDate.
    /// </summary>
    public SetEntity(SetJson set, bool isFavorite, bool isStarred)
    {
        this.Id = set.Id;
        this.CategoryId = set.CategoryId;
        this.Name = set.Name;
        this.Level = set.Level;
        this.SetType = SetType.Application;
        this.WordsCount = set.Words.Count;
        this.IsFavorite = isFavorite;
        this.IsStarred = isStarred;
    }

    [PrimaryKey]
    public Guid Id { get; set; }
    public Guid CategoryId { get; set; }
    public Guid? FolderId { get; set; }
    public string Name { get; set; }
    public string Level { get; set; }
    public SetType SetType { get; set; }
    public int WordsCount { get; set; }
    public DateTime CreatedDate { get; set; }
    public bool IsFavorite { get; set; }
    public bool IsStarred { get; set; }
    /// <summary>
    /// Not stored as a column, so it has to be filled in separately after loading.
    /// </summary>
    [Ignore]
    public List<WordEntity> Words { get; set; }
}

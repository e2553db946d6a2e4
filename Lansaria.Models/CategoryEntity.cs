using System;
using Lansaria.Models.Json;
using SQLite;

namespace Lansaria.Models;

[Table("Categories")]
public class CategoryEntity
{
    public CategoryEntity()
    {
        
    }
    
    /// <summary>
    /// SetsCount holds the number of sets at import time and does not track later changes.
    /// </summary>
    public CategoryEntity(CategoryJson category, bool isStarred)
    {
        this.Id = category.Id;
        this.Name = category.Name;
        this.Image = category.Image;
        this.SetsCount = category.Sets.Count;
        this.IsStarred = isStarred;
    }

    [PrimaryKey] public Guid Id { get; set; }
    public string Name { get; set; }
    public string Image { get; set; }
    public int SetsCount { get; set; }
    public bool IsStarred { get; set; }
}

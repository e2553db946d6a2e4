using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class ManageSetItemModel : MvxViewModel
{
    public ManageSetItemModel(FolderEntity entity)
    {
        this.Id = entity.Id;
        this.Name = entity.Name;
        this.CreatedDate = entity.CreatedDate;
        this.IsFolder = true;
        // Wraps each set in the folder. Sets must not be null.
        this.FolderSets = entity.Sets.Select(x => new CustomSetModel(x)).ToList();
        // For example, a folder holding 3 sets shows "Liczba zestawów: 3".
        this.FolderDescription = $"Liczba zestawów: {this.FolderSets.Count}";
        this.Folder = entity;
    }

    public ManageSetItemModel(SetEntity entity)
    {
        this.Id = entity.Id;
        this.Name = entity.Name;
        this.CreatedDate = entity.CreatedDate;
        this.Set = new CustomSetModel(entity);
        this.Entity = entity;
        this.SetDescription = $"Liczba słówek: {entity.WordsCount}";
    }

    public ManageSetItemModel()
    {
    }
    
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string FolderDescription { get; set; }
    public string SetDescription { get; set; }
    public DateTime CreatedDate { get; set; }
    public CustomSetModel Set { get; set; }
    public SetEntity Entity { get; set; }
    public FolderEntity Folder { get; set; }
    public bool IsFolder { get; set; }
    public List<CustomSetModel> FolderSets { get; set; }
}

using System;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class CustomSetModel : ManageSetItemModel
{
    public Guid? FolderId { get; set; }
    public string CreatedDateText { get; set; }
    
    /// <summary>
    /// SetDescription is set here because the base constructor in use is the parameterless one.
    /// </summary>
    public CustomSetModel(SetEntity entity)
    {
        this.Id = entity.Id;
        this.Name = entity.Name;
        this.CreatedDate = entity.CreatedDate;
        this.FolderId = entity.FolderId;
        this.Entity = entity;
        this.SetDescription = $"Liczba słówek: {entity.WordsCount}";
    }

    public CustomSetModel()
    {
    }

}

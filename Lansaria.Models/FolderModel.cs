using System;

namespace Lansaria.Models;

public class FolderModel : ManageSetItemModel
{
    /// <summary>
    /// IsFolder remains false and FolderSets remains null with this constructor, unlike
    /// ManageSetItemModel(FolderEntity).
    /// </summary>
    public FolderModel(FolderEntity folder)
    {
        this.Id = folder.Id;
        this.Name = folder.Name;
        this.CreatedDate = folder.CreatedDate;
    }

    public FolderModel(Guid id, string name)
    {
        this.Id = id;
        this.Name = name;
    }

    public FolderModel()
    {
    }
}

using System;
using System.Collections.Generic;
using SQLite;

namespace Lansaria.Models;

[Table("Folders")]
public class FolderEntity
{
    [PrimaryKey] public Guid Id { get; set; }
    public string Name { get; set; }
    public DateTime CreatedDate { get; set; }
    /// <summary>
    /// Not stored as a column; filled from the sets whose FolderId is this folder's Id.
    /// </summary>
    [Ignore]
    public List<SetEntity> Sets { get; set; }
}

using Lansaria.Models;

namespace Lansaria.Core;

/// <summary>
/// The set to learn, as the screen that opens LearnTypeViewModel holds it; one of them is set.
/// </summary>
public class LearnTypeParameter
{
    public SetModel SetModel { get; set; }
    public FavoriteSetModel FavoriteSetModel { get; set; }
    public CustomSetModel CustomSetModel { get; set; }
    public ManageSetItemModel ManageSetItemModel { get; set; }
}

/// <summary>
/// The set to edit, or none for a new set, which goes into FolderId when it is given.
/// </summary>
public class ManageSetParameter
{
    public SetEntity SetEntity { get; set; }
    public Guid? FolderId { get; set; }
}

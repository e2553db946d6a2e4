using System;
using MvvmCross.Plugin.Messenger;

namespace Lansaria.Models;

/// <summary>
/// Broadcasts carrying no data, sent through the MvvmCross messenger, and subscribers reload on
/// receipt.
/// </summary>
public class RefreshProgressMessage : MvxMessage
{
    public RefreshProgressMessage(object sender) : base(sender)
    {
    }
}

public class UpdateLearnTypeSetMessage : MvxMessage
{
    public bool IsFavorite { get; set; }
    
    public UpdateLearnTypeSetMessage(object sender, bool isFavorite) : base(sender)
    {
        IsFavorite = isFavorite;
    }
}

public class RefreshFavoritesMessage : MvxMessage
{
    public RefreshFavoritesMessage(object sender) : base(sender)
    {
    }
}

public class RefreshFoldersAndSetsMessage : MvxMessage
{
    public RefreshFoldersAndSetsMessage(object sender) : base(sender)
    {
    }
}

public class RefreshStatisticsMessage : MvxMessage
{
    public RefreshStatisticsMessage(object sender) : base(sender)
    {
    }
}

/// <summary>
/// Carries the Id of the item the receiver should remove.
/// </summary>
public class DeleteItemMessage : MvxMessage
{
    public Guid Id { get; set; }

    public DeleteItemMessage(object sender, Guid id) : base(sender)
    {
        this.Id = id;
    }
}

/// <summary>
/// Carries the category Id together with its new starred state once the toggle has happened.
/// </summary>
public class UpdateCategoryIsStarredMessage : MvxMessage
{
    public Guid Id { get; set; }
    public bool IsStarred { get; set; }
    
    public UpdateCategoryIsStarredMessage(object sender, Guid id, bool isStarred) : base(sender)
    {
        this.Id = id;
        this.IsStarred = isStarred;
    }
}

public class UpdateSetIsStarredMessage : MvxMessage
{
    public Guid Id { get; set; }
    public bool IsStarred { get; set; }
    
    public UpdateSetIsStarredMessage(object sender, Guid id, bool isStarred) : base(sender)
    {
        this.Id = id;
        this.IsStarred = isStarred;
    }
}

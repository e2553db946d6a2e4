using System;
using Lansaria.Models.Common;
using MvvmCross.Plugin.Messenger;

namespace Lansaria.Models;

public class FavoriteSetModel : DeletableItem
{
    /// <summary>
    /// The set Id also identifies the item for deletion.
    /// </summary>
    public FavoriteSetModel(SetEntity set, IMvxMessenger messenger) : base(set.Id, messenger)
    {
        this.Id = set.Id;
        this.CategoryId = set.CategoryId;
        this.Name = set.Name;
        this.WordsCountText = $"Liczba słówek: {set.WordsCount}";
        this.Entity = set;
    }

    public Guid Id { get; set; }
    public Guid CategoryId { get; set; }
    public string Name { get; set; }
    public string WordsCountText { get; set; }
    public SetEntity Entity { get; set; }
}

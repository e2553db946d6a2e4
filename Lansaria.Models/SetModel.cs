using System;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class SetModel : MvxViewModel
{
    private readonly IMvxMessenger _messenger;

    public SetModel(SetEntity set, IMvxMessenger messenger)
    {
        this._messenger = messenger;
        
        this.Id = set.Id;
        this.CategoryId = set.CategoryId;
        this.Name = set.Name;
        this.Level = set.Level;
        this.WordsCountText = $"Liczba słówek: {set.WordsCount}";
        this.IsStarred = set.IsStarred;
        this.Entity = set;
    }
    
    /// <summary>
    /// Without a messenger, running UpdateStarredCommand fails when Publish is called on null.
    /// </summary>
    public SetModel(SetEntity set)
    {
        this.Id = set.Id;
        this.CategoryId = set.CategoryId;
        this.Name = set.Name;
        this.Level = set.Level;
        this.WordsCountText = $"Liczba słówek: {set.WordsCount}";
        this.IsStarred = set.IsStarred;
        this.Entity = set;
    }

    public SetModel()
    {
    }

    public Guid Id { get; set; }
    public Guid CategoryId { get; set; }
    public string Name { get; set; }
    public string Level { get; set; }
    public string WordsCountText { get; set; }
    public SetEntity Entity { get; set; }

    private IMvxCommand _updateStarredCommand;
    public IMvxCommand UpdateStarredCommand
    {
        get
        {
            return this._updateStarredCommand ?? (this._updateStarredCommand = new MvxCommand(() =>
            {
                // Flips the starred state locally first, then tells other screens through the
                // messenger.
                this.IsStarred = !this.IsStarred;
                // StarIcon is derived from IsStarred, so it needs its own change notification.
                this.RaisePropertyChanged(nameof(this.StarIcon));

                this._messenger.Publish(new UpdateSetIsStarredMessage(this, this.Id, this.IsStarred));
            }));
        }
    }
    
    private bool _isStarred;
    public bool IsStarred
    {
        get => this._isStarred;
        set => this.SetProperty(ref this._isStarred, value);
    }
    
    public string StarIcon => this.IsStarred ? "ic_star" : "ic_star_o";
}

using System;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Models;

public class CategoryModel : MvxViewModel
{
    /// <summary>
    /// The messenger is needed by UpdateStarredCommand. The parameterless constructor leaves it
    /// null.
    /// </summary>
    public CategoryModel(CategoryEntity category, IMvxMessenger messenger)
    {
        this._messenger = messenger;
        
        this.Id = category.Id;
        this.Name = category.Name;
        this.Icon = category.Image;
        this.IsStarred = category.IsStarred;
        this.SetsCountText = $"Liczba zestawów: {category.SetsCount}";
    }

    public CategoryModel()
    {
    }

    private readonly IMvxMessenger _messenger;

    public Guid Id { get; set; }
    public string Name { get; set; }
    public string Icon { get; set; }
    public string SetsCountText { get; set; }

    private IMvxCommand _updateStarredCommand;
    public IMvxCommand UpdateStarredCommand
    {
        get
        {
            // Built once on first access and reused afterwards.
            return this._updateStarredCommand ?? (this._updateStarredCommand = new MvxCommand(() =>
            {
                this.IsStarred = !this.IsStarred;
                // StarIcon is computed from IsStarred and is not raised by its setter, so it has
                // to be raised here.
                this.RaisePropertyChanged(nameof(this.StarIcon));

                this._messenger.Publish(new UpdateCategoryIsStarredMessage(this, this.Id, this.IsStarred));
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

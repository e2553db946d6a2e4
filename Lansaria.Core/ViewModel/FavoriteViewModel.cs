/*
 * Shows the sets marked as favourite, sorted by name, as a full list and a displayed, searchable
 * copy. A DeleteItemMessage clears a set's favourite flag, saves it, removes it from both lists
 * and remembers the entity so RestoreRemovedItem can undo the change. A RefreshFavoritesMessage
 * forces a reload. Selecting a set opens LearnTypeViewModel with that set.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Lansaria.Models.Common;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Core.ViewModel;

public class FavoriteViewModel : BaseViewModel
{
    /// <summary>
    /// Raised with the removed set's name only after its update has been saved.
    /// </summary>
    public EventHandler<string> DeleteSetEvent { get; set; }
    private readonly ISetRepository _setRepository;
    private List<FavoriteSetModel> allSets;
    private MvxSubscriptionToken deleteItemMessageToken;
    private MvxSubscriptionToken refreshFavoritesMessageToken;
    /// <summary>
    /// Holds only the most recent removal, so a second delete before a restore replaces it and only
    /// that later set can be restored.
    /// </summary>
    private SetEntity deletedItem;
    private bool isDataInitialized;

    public FavoriteViewModel
    (
        ILoggerFactory logProvider,
        IMvxNavigationService navigationService,
        ISetRepository setRepository)
        : base(logProvider, navigationService)
    {
        _setRepository = setRepository;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();
        // Passes force so the reload runs even after the first load has finished.
        refreshFavoritesMessageToken = messenger.Subscribe<RefreshFavoritesMessage>(message =>
        {
            InitData(true);
        });
        deleteItemMessageToken = messenger.Subscribe<DeleteItemMessage>(message =>
        {
            Task.Run(async () =>
            {
                // Messages from other senders, or with an Id not in allSets, are ignored.
                if (message.Sender is DeletableItem)
                {
                    var item =  allSets.FirstOrDefault(x => x.Id == message.Id);
                    if (item != null)
                    {
                        // The flag is cleared before the save; if the save fails, the set stays
                        // listed while its entity already reads as not favourite.
                        item.Entity.IsFavorite = false;
                        var result = await _setRepository.Update(item.Entity, false);
                        if (result)
                        {
                            // Remembered before removal so RestoreRemovedItem has the entity to
                            // put back.
                            deletedItem = item.Entity;
                            allSets.Remove(item);
                            // Sets may be a filtered copy without this item; Remove then just
                            // returns false.
                            Sets.Remove(item);
                            IsNoAddedItemsVisible = !Sets.Any();
                            this.DeleteSetEvent?.Invoke(this, item.Name);
                        }
                    }
                }
            });
        });
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<DeleteItemMessage>(deleteItemMessageToken);
        messenger.Unsubscribe<RefreshFavoritesMessage>(refreshFavoritesMessageToken);
        base.ViewDestroy(viewFinishing);
    }

    public void Search(string value)
    {
        // Same matching as the category search: empty shows all, otherwise RemoveSpecialChars on
        // both sides and an ordinal Contains.
        Sets = string.IsNullOrEmpty(value) ? new MvxObservableCollection<FavoriteSetModel>(allSets) :
            new MvxObservableCollection<FavoriteSetModel>(allSets.Where(x=>x.Name.RemoveSpecialChars().Contains(value.RemoveSpecialChars())));
    }

    /// <summary>
    /// Needs a prior successful delete; with deletedItem still null the task faults without any
    /// notice. A restore clears deletedItem, so a second call doesn't add the set again.
    /// </summary>
    public void RestoreRemovedItem()
    {
        Task.Run(async () =>
        {
            deletedItem.IsFavorite = true;
            var result = await _setRepository.Update(deletedItem,false);
            if (result)
            {
                // A new model wraps the entity, so the removed model instance is not reused.
                allSets.Add(new FavoriteSetModel(deletedItem,messenger));
                deletedItem = null;
                // allSets is kept sorted by name; any active search filter is dropped.
                allSets = allSets.OrderBy(x=>x.Name).ToList();
                Sets = new MvxObservableCollection<FavoriteSetModel>(allSets);
                IsNoAddedItemsVisible = !Sets.Any();
            }
        });
    }

    public void InitData(bool force=false)
    {
        // With force false, calls after the first successful load do nothing.
        if (isDataInitialized && !force)
        {
            return;
        }

        Task.Run(async () =>
        {
            try
            {
                // Requests sets of every SetType; the filter below narrows the result to
                // favourites.
                var result = await _setRepository.GetAll(SetType.All, false);
                // GetAll asks for every set; the IsFavorite filter keeps the favourites and drops
                // entries whose flag was cleared.
                allSets = result.Where(x=>x.IsFavorite).Select(x=>new FavoriteSetModel(x,messenger)).OrderBy(x=>x.Name).ToList();
                // Sets and allSets are sorted by name, which Search and restore show.
                Sets = new MvxObservableCollection<FavoriteSetModel>(allSets.OrderBy(x=>x.Name));
                // Drives the empty-state view when no set is a favourite.
                IsNoAddedItemsVisible = !Sets.Any();
                isDataInitialized = true;
            }
            catch (Exception e)
            {
                // isDataInitialized stays false here, so the next InitData call tries the load
                // again.
                ShowToast("Błąd", false);
                logger.LogError(e,"");
            }
        });
    }

    private IMvxAsyncCommand<FavoriteSetModel> _selectSetCommand;
    /// <summary>
    /// Lazily created; the chosen set travels inside LearnTypeParameter.FavoriteSetModel.
    /// </summary>
    public IMvxAsyncCommand<FavoriteSetModel> SelectSetCommand => _selectSetCommand ??
                                                                         (_selectSetCommand =
                                                                             new MvxAsyncCommand<FavoriteSetModel>(
                                                                                 async set =>
                                                                                 {
                                                                                     await NavigationService
                                                                                         .Navigate<LearnTypeViewModel, LearnTypeParameter>(
                                                                                             new LearnTypeParameter()
                                                                                             {
                                                                                                 FavoriteSetModel = set
                                                                                             });
                                                                                 }));

    private MvxObservableCollection<FavoriteSetModel> _sets;
    public MvxObservableCollection<FavoriteSetModel> Sets
    {
        get => _sets;
        // Replaced as a whole by search, load and restore, and SetProperty notifies the view each
        // time.
        set => SetProperty(ref _sets, value);
    }
}

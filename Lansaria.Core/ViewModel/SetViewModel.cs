/*
 * Shows the sets of one category, sorted with starred sets first and then by name, and offers text
 * search and navigation to a set's learn-type choice. dbSets holds the repository entities,
 * allSets the SetModel wrappers built from them, and Sets the visible, possibly filtered, list.
 * ViewCreated subscribes to star-change messages and then loads data in the background.
 * ViewDestroy removes that subscription. A star change is applied to the matching entity and
 * saved, and the lists are re-sorted only if the save succeeds.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lansaria.Core.ViewModel;

public class SetViewModel : BaseViewModel<CategoryModel>
{
    private readonly ISetRepository _setRepository;
    /// <summary>
    /// Kept so ViewDestroy can remove the subscription made in ViewCreated.
    /// </summary>
    private MvxSubscriptionToken updateSetIsStarredMessageToken;
    private List<SetModel> allSets;
    /// <summary>
    /// The raw entities are kept so that star changes can be saved through the repository.
    /// </summary>
    private List<SetEntity> dbSets;
    private IMvxAsyncCommand<SetModel> _selectSetCommand;
    private MvxObservableCollection<SetModel> _sets;

    public CategoryModel CategoryModel { get; set; }

    public SetViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService, ISetRepository setRepository) : base(logProvider, navigationService)
    {
        _setRepository = setRepository;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();
        // MvxReference.Strong keeps the handler alive with no other reference to it, so the
        // Unsubscribe in ViewDestroy is what ends it.
        updateSetIsStarredMessageToken = messenger.Subscribe<UpdateSetIsStarredMessage>(
            async msg =>
            {
                var set = dbSets.FirstOrDefault(x => x.Id == msg.Id);
                set.IsStarred = msg.IsStarred;
                // The entity's flag is changed before the save, so dbSets keeps the new value even
                // when Update reports failure.
                var success = await _setRepository.Update(set, false);
                if (success)
                {
                    // Re-sorts the visible list and allSets so a newly starred set moves to the top.
                    allSets = allSets.OrderByDescending(x => x.IsStarred).ThenBy(x => x.Name).ToList();
                    // Re-sorting the current Sets, rather than copying allSets, keeps an active
                    // search filter in place.
                    Sets = new MvxObservableCollection<SetModel>(Sets.OrderByDescending(x => x.IsStarred).ThenBy(x => x.Name));
                    return;
                }

                ShowToast("Błąd", false);
            },
            MvxReference.Strong);
        InitData();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<UpdateSetIsStarredMessage>(updateSetIsStarredMessageToken);
        base.ViewDestroy(viewFinishing);
    }

    /// <summary>
    /// InitData reads CategoryModel.Id, so this must have run before ViewCreated.
    /// </summary>
    public override void SpecificPrepare(CategoryModel parameter)
    {
        CategoryModel = parameter;
    }

    public void Search(string value)
    {
        // Null or empty text shows every set. Otherwise both the set name and the search text go
        // through RemoveSpecialChars before the substring match.
        Sets = string.IsNullOrEmpty(value) ? new MvxObservableCollection<SetModel>(allSets) : new MvxObservableCollection<SetModel>(allSets.Where(x => x.Name.RemoveSpecialChars().Contains(value.RemoveSpecialChars())));
    }

    private void InitData()
    {
        Task.Run(async () =>
        {
            using (loaderService.Loading("Wczytywanie danych..."))
            {
                dbSets = await _setRepository.GetAll(CategoryModel.Id);
                allSets = dbSets.OrderByDescending(x => x.IsStarred).ThenBy(x => x.Name).Select(x => new SetModel(x, messenger)).ToList();
                Sets = new MvxObservableCollection<SetModel>(allSets);
                // Shows the empty-state flag when the category has no sets.
                IsNoAddedItemsVisible = !Sets.Any();
            }
        });
    }

    public IMvxAsyncCommand<SetModel> SelectSetCommand =>
        _selectSetCommand ??= new MvxAsyncCommand<SetModel>(async set => await NavigationService.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { SetModel = set }));

    public MvxObservableCollection<SetModel> Sets
    {
        get => _sets;
        set => SetProperty(ref _sets, value);
    }
}

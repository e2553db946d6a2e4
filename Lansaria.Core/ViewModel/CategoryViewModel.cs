/*
 * Loads every category from the repository once, keeps a full list sorted with starred categories
 * first and then by name, and shows a filtered copy of that list in Categories. InitData fills the
 * entity list, the model list and the bound collection together, and both Search and the
 * starred-message handler read those lists, so they need the load to have finished first. A
 * starred toggle is saved through the repository and then both lists are reordered. Picking a
 * category navigates to SetViewModel with it.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace Lansaria.Core.ViewModel;

public class CategoryViewModel : BaseViewModel
{
    public SortType SelectedSortOption { get; set; }

    private readonly ICategoryRepository _categoryRepository;
    /// <summary>
    /// Kept so ViewDestroy can remove the same subscription that ViewCreated adds.
    /// </summary>
    private MvxSubscriptionToken updateCategoryIsStarredMessageToken;
    /// <summary>
    /// Static, so every instance shares it; the starred handler looks entities up here by Id.
    /// </summary>
    private static List<CategoryEntity> dbCategories;
    /// <summary>
    /// The unfiltered list; Search always filters from here, so an empty query brings every
    /// category back.
    /// </summary>
    private List<CategoryModel> allCategories;
    /// <summary>
    /// Set only at the end of the background load, so an InitData call made while a load is still
    /// running starts another load.
    /// </summary>
    private bool isDataInitialized;

    public CategoryViewModel
    (
        ILoggerFactory logProvider,
        IMvxNavigationService navigationService,
        ICategoryRepository categoryRepository)
        : base(logProvider, navigationService)
    {
        _categoryRepository = categoryRepository;
    }

    public override void ViewCreated()
    {
        base.ViewCreated();
        // The message carries a category Id and its new starred state. The matching entity is
        // changed, saved, and on success both lists are reordered, e.g. starring "Zoo" among
        // unstarred "Apple" and "Zoo" gives "Zoo", "Apple".
        updateCategoryIsStarredMessageToken = messenger.Subscribe<UpdateCategoryIsStarredMessage>(async msg =>
        {
            var category = dbCategories.FirstOrDefault(x => x.Id == msg.Id);
            category.IsStarred = msg.IsStarred;
            var result = await _categoryRepository.Update(category);
            if (result)
            {
                // The full list is reordered too, so clearing the search keeps the new order.
                allCategories = allCategories.OrderByDescending(x => x.IsStarred).ThenBy(x => x.Name).ToList();
                // Reordered from its own contents rather than from allCategories, so a search
                // filter that is in effect stays in effect.
                Categories = new MvxObservableCollection<CategoryModel>(Categories
                    .OrderByDescending(x => x.IsStarred)
                    .ThenBy(x => x.Name));
            }
            else
            {
                // The entity's IsStarred was already changed in memory before the failed save, and
                // neither list is reordered.
                ShowToast("Błąd", false);
            }
        });
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        messenger.Unsubscribe<UpdateCategoryIsStarredMessage>(updateCategoryIsStarredMessageToken);
        base.ViewDestroy(viewFinishing);
    }

    public void Search(string value)
    {
        // Null or empty shows every category. Otherwise both the name and the query go through
        // RemoveSpecialChars, and the match uses string.Contains, which compares ordinally.
        Categories = string.IsNullOrEmpty(value)
            ? new MvxObservableCollection<CategoryModel>(allCategories)
            : new MvxObservableCollection<CategoryModel>(
                allCategories.Where(x=>x.Name.RemoveSpecialChars().Contains(value.RemoveSpecialChars())));
    }

    public void InitData()
    {
        if(isDataInitialized)
        {
            return;
        }
        // Returns at once; Categories is filled later on a pool thread.
        Task.Run(async () =>
        {
            dbCategories = await _categoryRepository.GetAll();
            // Orders by IsStarred descending and then by Name, so starred "B" comes before
            // unstarred "A".
            allCategories = dbCategories.OrderByDescending(x => x.IsStarred)
                .ThenBy(x => x.Name)
                .Select(x => new CategoryModel(x, messenger))
                .ToList();
            Categories = new MvxObservableCollection<CategoryModel>(allCategories);
            // Drives the empty-state view; it is true when the repository returned no categories.
            IsNoAddedItemsVisible = !Categories.Any();
            isDataInitialized = true;
        });
    }

    private IMvxAsyncCommand<CategoryModel> _selectCategoryCommand;
    /// <summary>
    /// Created on first access and cached; the chosen category is passed as the navigation
    /// parameter.
    /// </summary>
    public IMvxAsyncCommand<CategoryModel> SelectCategoryCommand => _selectCategoryCommand ??
                                                                    (_selectCategoryCommand =
                                                                        new MvxAsyncCommand<CategoryModel>(async category =>
                                                                        {
                                                                            await NavigationService
                                                                                .Navigate<SetViewModel, CategoryModel>(
                                                                                    category);
                                                                        }));

    private MvxObservableCollection<CategoryModel> _categories;
    public MvxObservableCollection<CategoryModel> Categories
    {
        get => _categories;
        // SetProperty raises the change notification, which is why the code replaces the whole
        // collection when filtering or reordering.
        set => SetProperty(ref _categories, value);
    }

}

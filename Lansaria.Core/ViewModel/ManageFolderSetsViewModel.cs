/*
 * Backs a screen that lists folders and custom sets side by side. InitData loads both kinds from
 * the repositories into allData on a background task. SetData sorts allData by SelectedSortOption,
 * copies it into Data and raises RefreshAdapterEvent, while SearchItems filters allData into Data
 * without re-sorting. The commands rename, create and delete items through the repositories and
 * change the in-memory lists only after the repository reports success. The last deleted item is
 * kept so RestoreRemovedItem can add it back, and a RefreshFoldersAndSetsMessage received between
 * ViewCreated and ViewDestroy forces a full reload.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lansaria.Core.ViewModel
{
    public class ManageFolderSetsViewModel : BaseViewModel
    {
        /// <summary>
        /// Repositories for loading, saving and deleting folders and sets, and for loading the
        /// words of a set.
        /// </summary>
        private readonly IFolderRepository _folderRepository;
        private readonly ISetRepository _setRepository;
        private readonly IWordRepository _wordRepository;

        /// <summary>
        /// Full unfiltered list of folder and set items. It is assigned by InitData's background
        /// task, and SetData replaces it with a sorted copy.
        /// </summary>
        private List<ManageSetItemModel> allData;

        /// <summary>
        /// Kept so ViewDestroy can unsubscribe the same subscription that ViewCreated made.
        /// </summary>
        MvxSubscriptionToken refreshFoldersAndSetsMessageToken;
        #region Public properties

        /// <summary>
        /// List exposed to the view: a sorted copy of allData after SetData, a filtered list after
        /// a search, or the allData instance itself after an empty search. In that last case Remove
        /// on both lists still works, because the second List.Remove just returns false.
        /// </summary>
        public List<ManageSetItemModel> Data { get; set; }
        /// <summary>
        /// Starts as TypeDesc, which matches the option preselected in GetDefaultSortOptions.
        /// </summary>
        public SortType SelectedSortOption { get; set; } = SortType.TypeDesc;
        #endregion

        #region Settings
        /// <summary>
        /// Radio options shown in the sort popup. Their IsSelected flags are read when the first
        /// popup callback runs.
        /// </summary>
        private List<RadioModel> sortOptions;

       
        #endregion

        /// <summary>
        /// Raised when the view disappears and right after the new-folder popup is shown.
        /// </summary>
        public EventHandler CollapseMenuEvent { get; set; }
        /// <summary>
        /// Carries the name of an item after a successful delete, once it has been stored in
        /// deletedItem.
        /// </summary>
        public EventHandler<string> DeleteSetEvent { get; set; }

        /// <summary>
        /// Last deleted item, overwritten by every successful delete and read by
        /// RestoreRemovedItem.
        /// </summary>
        private ManageSetItemModel deletedItem;

        #region Constructors
        /// <summary>
        /// messenger and popupService used below come from BaseViewModel; only the repositories and
        /// sort options are set here.
        /// </summary>
        public ManageFolderSetsViewModel(ILoggerFactory logProvider, IMvxNavigationService navigationService,
            IFolderRepository folderRepository, ISetRepository setRepository, IWordRepository wordRepository)
            : base(logProvider, navigationService)
        {
            _folderRepository = folderRepository;
            _setRepository = setRepository;
            _wordRepository = wordRepository;
            this.sortOptions = this.GetDefaultSortOptions();
        }


       
        #endregion

        public override void ViewCreated()
        {
            base.ViewCreated();
            // InitData(true) passes force, so the isDataInitialized guard does not stop the
            // reload.
            refreshFoldersAndSetsMessageToken = messenger.Subscribe<RefreshFoldersAndSetsMessage>((message) =>
            {
                this.InitData(true);
            });
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Without this, the subscription would keep triggering reloads after the view is gone.
            messenger.Unsubscribe<RefreshFoldersAndSetsMessage>(refreshFoldersAndSetsMessageToken);
            base.ViewDestroy(viewFinishing);
        }

        public override void ViewDisappearing()
        {
            this.CollapseMenuEvent?.Invoke(this, EventArgs.Empty);
            base.ViewDisappearing();
        }


        /// <summary>
        /// Both the item name and the search value go through RemoveSpecialChars, and the matching
        /// uses string.Contains, which is ordinal and case-sensitive. An empty or null value shows
        /// allData itself. A match keeps allData's current order, because nothing is re-sorted
        /// here.
        /// </summary>
        public void SearchItems(string value)
        {
            this.Data = string.IsNullOrEmpty(value) ? this.allData : this.allData.Where(x => x.Name.RemoveSpecialChars().Contains(value.RemoveSpecialChars())).ToList();
                this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
        }

        public void ShowSortPopup()
        {
            // The first callback maps the selected radio's int Value back to SortType and
            // re-sorts. The second callback rebuilds the options from defaults, so its selection
            // returns to TypeDesc whatever SelectedSortOption currently holds.
            this.popupService.ShowRadioGroupPopup("Sortuj", this.sortOptions, () =>
            {
                this.SelectedSortOption = (SortType)this.sortOptions.FirstOrDefault(x => x.IsSelected).Value;


                this.SetData();

            },
            () =>
            {
                this.sortOptions = this.GetDefaultSortOptions();
            });
        }

        /// <summary>
        /// Sorts allData by the current option, then copies it into Data, which also drops any
        /// search filter. Date orders break ties by name, and a SortType not listed leaves the
        /// order unchanged.
        /// </summary>
        private void SetData()
        {
            switch (this.SelectedSortOption)
            {
                case SortType.NameAsc:
                    this.allData = this.allData.OrderBy(x => x.Name).ToList();
                    break;
                case SortType.NameDesc:
                    this.allData = this.allData.OrderByDescending(x => x.Name).ToList();
                    break;
                case SortType.TypeAsc:
                    // OrderBy on a bool puts false before true, so sets come first and then
                    // folders, each group ordered by name.
                    this.allData = this.allData.OrderBy(x => x.IsFolder).ThenBy(x => x.Name).ToList();
                    break;
                case SortType.TypeDesc:
                    // Ordering by !IsFolder puts folders (false) first, then sets, each group by
                    // name.
                    this.allData = this.allData.OrderBy(x => !x.IsFolder).ThenBy(x => x.Name).ToList();
                    break;
                case SortType.DateAsc:
                    this.allData = this.allData.OrderBy(x => x.CreatedDate).ThenBy(x => x.Name).ToList();
                    break;
                case SortType.DateDesc:
                    this.allData = this.allData.OrderByDescending(x => x.CreatedDate).ThenBy(x => x.Name).ToList();
                    break;
            }
            
            // A separate copy, so a search result or a Remove on Data does not reorder or share
            // allData.
            this.Data = new List<ManageSetItemModel>(this.allData);

            this.IsNoAddedItemsVisible = !this.Data.Any();

            this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
        }

        IMvxAsyncCommand<ManageSetItemModel> _itemClickCommand;
        /// <summary>
        /// Clicking a folder opens ManageSetsViewModel with the item itself, while a set opens
        /// LearnTypeViewModel wrapped in a LearnTypeParameter. The command is created lazily and
        /// cached.
        /// </summary>
        public IMvxAsyncCommand<ManageSetItemModel> ItemClickCommand =>
            this._itemClickCommand ?? (this._itemClickCommand = new MvxAsyncCommand<ManageSetItemModel>(async (manageItem) =>
                {
                    if (manageItem.IsFolder)
                    {
                        await this.NavigationService.Navigate<ManageSetsViewModel, ManageSetItemModel>(manageItem);
                    }
                    else
                    {
                        await this.NavigationService.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter() { ManageSetItemModel = manageItem });
                    }
                }));

        IMvxAsyncCommand<ManageSetItemModel> _editCommand;
        /// <summary>
        /// Folders are renamed in place through an input popup prefilled with the current name,
        /// while sets open ManageSetViewModel with their entity.
        /// </summary>
        public IMvxAsyncCommand<ManageSetItemModel> EditCommand =>
            this._editCommand ?? (this._editCommand = new MvxAsyncCommand<ManageSetItemModel>(async (manageItem) =>
                {
                    if (manageItem.IsFolder)
                    {
                        this.popupService.ShowInputPopup("Zmień nazwę", "Nazwa", "OK", async () =>
                        {
                            // IsNullOrEmpty lets a whitespace-only name through.
                            if (string.IsNullOrEmpty(this.popupService.InputText))
                            {
                                ShowToast("Nazwa nie może być pusta.", false);

                                return;
                            }

                            // The comparison is case-insensitive and checks only folders in Data,
                            // which may be a search-filtered subset. The folder's own current name
                            // also counts as a duplicate, so re-entering it, in any case, is
                            // rejected.
                            if (this.Data.Any(x => x.IsFolder && x.Name.ToLower() == this.popupService.InputText.ToLower()))
                            {
                                ShowToast("Folder o takiej nazwie już istnieje.", false);

                                return;
                            }

                            // The new name is set on the entity before saving and taken back if the
                            // update fails. The list item is only renamed after a successful update.
                            manageItem.Folder.Name = this.popupService.InputText;
                            bool updatePerformed = await _folderRepository.Update(manageItem.Folder);
                            if (updatePerformed)
                            {
                                // The list item is found by Id and renamed. SetData then re-sorts,
                                // because the new name can change its position.
                                this.allData.FirstOrDefault(x => x.Id == manageItem.Id).Name = this.popupService.InputText;
                                SetData();
                            }
                            else
                            {
                                // The list item's Name is still the old one, so it restores the
                                // entity.
                                manageItem.Folder.Name = manageItem.Name;
                                ShowToast("Błąd", false);
                            }
                        }, manageItem.Name);
                    }
                    else
                    {
                        await this.NavigationService.Navigate<ManageSetViewModel, ManageSetParameter>(new ManageSetParameter() { SetEntity = manageItem.Entity });
                    }
                }));

        IMvxAsyncCommand<ManageSetItemModel> _deleteCommand;
        public IMvxAsyncCommand<ManageSetItemModel> DeleteCommand =>
            this._deleteCommand ?? (this._deleteCommand = new MvxAsyncCommand<ManageSetItemModel>(async (manageItem) =>
                {
                    if (manageItem.IsFolder)
                    {
                        foreach (var item in manageItem.Folder.Sets)
                        {
                            item.Words = await _wordRepository.Get(item.Id);
                        }

                        // A folder containing sets needs confirmation in a popup, while an empty
                        // folder is deleted at once.
                        if (manageItem.FolderSets.Any())
                        {
                            this.ShowPopup("Usuń", "Jestes pewien że chcesz usunać folder z całą zawartością?", "OK", async () =>
                            {
                                bool deletePerformed = await _folderRepository.Delete(manageItem.Id);
                                if (deletePerformed)
                                {
                                    this.allData.Remove(manageItem);
                                    this.Data.Remove(manageItem);
                                    // Stored only after a successful delete, so a failed delete
                                    // leaves the previous item restorable.
                                    this.deletedItem = manageItem;
                                    this.DeleteSetEvent?.Invoke(this, manageItem.Name);
                                    this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
                                    this.IsNoAddedItemsVisible = !this.Data.Any();
                                }
                                else
                                {
                                    ShowToast("Błąd", false);
                                }
                            }, "ANULUJ", () =>
                            { }, true);
                        }
                        else
                        {
                            bool deletePerformed = await _folderRepository.Delete(manageItem.Id);
                            if (deletePerformed)
                            {
                                this.allData.Remove(manageItem);
                                this.Data.Remove(manageItem);
                                this.deletedItem = manageItem;
                                this.DeleteSetEvent?.Invoke(this, manageItem.Name);
                                this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
                            }
                            else
                            {
                                ShowToast("Błąd", false);
                            }
                        }
                    }
                    else
                    {
                        // A set is deleted without confirmation, after its words are attached to
                        // its entity.
                        manageItem.Entity.Words = await _wordRepository.Get(manageItem.Id);
                        bool deletePerformed = await _setRepository.Delete(manageItem.Id);
                        if (deletePerformed)
                        {
                            this.allData.Remove(manageItem);
                            this.Data.Remove(manageItem);
                            this.deletedItem = manageItem;
                            this.DeleteSetEvent?.Invoke(this, manageItem.Name);
                            this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
                        }
                        else
                        {
                            ShowToast("Błąd", false);
                        }
                    }

                    // This line runs before the user answers the confirmation popup, so a
                    // confirmed folder delete updates the empty-state flag in the popup's action.
                    this.IsNoAddedItemsVisible = !this.Data.Any();
                }));
        /// <summary>
        /// Set only at the end of InitData's task, so two calls made before the first load finishes
        /// both load.
        /// </summary>
        private bool isDataInitialized;


        IMvxAsyncCommand _showSetManagerCommand;
        /// <summary>
        /// Counts every custom set in the repository. For example, with 9 sets it navigates to
        /// create one, while with 10 or more and no PRO licence it shows the limit popup and stops.
        /// </summary>
        public IMvxAsyncCommand ShowSetManagerCommand =>
            this._showSetManagerCommand ?? (this._showSetManagerCommand = new MvxAsyncCommand(async () =>
                {
                    var sets = await this._setRepository.GetAll(SetType.Custom);
                    if (sets.Count >= 10 && !SettingsService.IsPro)
                    {
                        this.ShowPopup("Informacja", "Osiągnięto limit własnych zestawów. Odblokuj wersję PRO, aby dodać więcej zestawów.",
                            "OK", () => { });

                        return;
                    }

                    await this.NavigationService.Navigate<ManageSetViewModel>();
                }));

        IMvxCommand _createFolderCommand;
        /// <summary>
        /// The input popup starts empty, and the menu collapses as soon as the popup is shown,
        /// before the user answers.
        /// </summary>
        public IMvxCommand CreateFolderCommand =>
            this._createFolderCommand ?? (this._createFolderCommand = new MvxCommand(() =>
            {
                this.popupService.ShowInputPopup("Nowy folder", "Nazwa", "OK", async () =>
                {
                    if (string.IsNullOrEmpty(this.popupService.InputText))
                    {
                        ShowToast("Nazwa nie może być pusta.", false);

                        return;
                    }

                    // Same case-insensitive duplicate check as in rename, against Data only.
                    if (this.Data.Any(x => x.IsFolder && x.Name.ToLower() == this.popupService.InputText.ToLower()))
                    {
                        ShowToast("Folder o takiej nazwie już istnieje.", false);

                        return;
                    }

                    // The new folder gets a fresh Guid, a UTC creation time and an empty set list.
                    var folder = new FolderEntity()
                    {
                        Id = Guid.NewGuid(),
                        CreatedDate = DateTime.UtcNow,
                        Name = this.popupService.InputText,
                        Sets = new List<SetEntity>()
                    };
                    var isInserted = await _folderRepository.Add(folder);

                    if (isInserted)
                    {
                        // SetData places the new folder according to the current sort order and
                        // clears any active search.
                        this.allData.Add(new ManageSetItemModel(folder));
                        this.SetData();
                    }
                    else
                    {
                        this.ShowToast("Błąd", false);
                    }
                }, "");

                this.CollapseMenuEvent?.Invoke(this, EventArgs.Empty);
            })
            );

        /// <summary>
        /// Returns at once when data is already loaded, unless force is set. The load runs on the
        /// thread pool and is not awaited, so this method returns before Data is filled, and the
        /// events are raised from that background thread.
        /// </summary>
        public void InitData(bool force = false)
        {
            if (this.isDataInitialized && !force)
            {
                return;
            }

            Task.Run(async () =>
           {
               //Folders & sets
               var folders = await this._folderRepository.GetAll(true);
               // Folders are loaded first and custom sets appended, but SetData replaces this
               // order with the selected sort.
               this.allData = folders.Select(x => new ManageSetItemModel(x)).ToList();
               this.allData.AddRange((await this._setRepository.GetAll(SetType.Custom, true)).Select(x => new ManageSetItemModel(x)));

               this.SetData();
               this.RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);

               // Set last, so a load that throws leaves the flag false and a later InitData call
               // tries again.
               this.isDataInitialized = true;
           });
        }

        /// <summary>
        /// Runs on a background task that is not awaited and works on whatever deletedItem holds at
        /// that moment.
        /// </summary>
        public void RestoreRemovedItem()
        {
            Task.Run(async () =>
          {
              if (this.deletedItem.IsFolder)
              {
                  // The folder is saved again before its sets, then each set is added back with
                  // its words that were loaded before the delete. A failed set add shows an error.
                  var isSaved = await this._folderRepository.Add(this.deletedItem.Folder);

                  if (isSaved)
                  {
                      if (this.deletedItem.FolderSets.Any())
                      {
                          foreach (var set in this.deletedItem.FolderSets)
                          {
                              // A set that fails to save shows an error but does not stop the
                              // loop, and the folder is still added back to the list.
                              if (!await this._setRepository.Add(set.Entity, true))
                                  ShowToast("Błąd", false);
                          }
                      }

                      // A new list item is built from the saved folder entity instead of reusing
                      // deletedItem, then SetData re-sorts.
                      this.allData.Add(new ManageSetItemModel(this.deletedItem.Folder));
                      this.SetData();
                  }
                  else
                  {
                      ShowToast("Błąd", false);
                  }
              }
              else
              {
                  // The item goes back into the list only when the set is saved again.
                  if (await this._setRepository.Add(this.deletedItem.Set.Entity, true))
                  {
                      this.allData.Add(new ManageSetItemModel(this.deletedItem.Set.Entity));
                      this.SetData();
                  }
                  else
                  {
                      ShowToast("Błąd", false);
                  }
              }
          });
        }

        /// <summary>
        /// Returns new instances on every call, so a selection left in a dismissed popup is not
        /// carried over. Each Value is the int of a SortType, and only the TypeDesc option starts
        /// selected.
        /// </summary>
        private List<RadioModel> GetDefaultSortOptions()
        {
            return new List<RadioModel>()
            {
                new RadioModel("Nazwa [A-Z]", (int)SortType.NameAsc, false),
                new RadioModel("Nazwa [Z-A]", (int)SortType.NameDesc, false),
                new RadioModel("Najnowsze", (int)SortType.DateDesc, false),
                new RadioModel("Najstarsze", (int)SortType.DateAsc, false),
                new RadioModel("Zestawy", (int)SortType.TypeAsc, false),
                new RadioModel("Foldery", (int)SortType.TypeDesc, true)
            };
        }

    }
}

/*
 * Lists the word sets of one folder, with search, sorting, deletion with restore, and navigation
 * to edit, create or learn. allSets holds every loaded set in the current sort order, and Sets is
 * the list shown to the view. InitData loads the sets and their words on a background task, then
 * SetData sorts them and raises RefreshAdapterEvent. From ViewCreated until ViewDestroy, every
 * RefreshFoldersAndSetsMessage triggers InitData again, including the messages this class
 * publishes itself.
 */
using Lansaria.DataAccess;
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Lansaria.Core.ViewModel
{
    public class ManageSetsViewModel : BaseViewModel<ManageSetItemModel>
    {
        private readonly ISetRepository _setRepository;
        private readonly IWordRepository _wordRepository;
        /// <summary>
        /// Taken from the parameter's Id. InitData queries with it, and ShowSetManagerCommand
        /// passes it on so new sets start in this folder.
        /// </summary>
        private Guid folderId;
        /// <summary>
        /// This stays null until the first InitData finishes. ViewAppeared uses that null to tell
        /// that nothing has been loaded yet.
        /// </summary>
        private List<CustomSetModel> allSets;
        private List<RadioModel> sortOptions;
        private MvxSubscriptionToken refreshFoldersAndSetsMessageToken;
        /// <summary>
        /// Only the most recently deleted set is kept here. It is assigned before the repository
        /// call, so a failed delete still replaces it.
        /// </summary>
        private CustomSetModel deletedItem = null;
        public SortType SelectedSortOption { get; set; }
        public EventHandler<string> DeleteSetEvent { get; set; }
        public List<CustomSetModel> Sets { get; set; }

        public ManageSetsViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService,
            ISetRepository setRepository,
            IWordRepository wordRepository) : base(logProvider, navigationService)
        {
            _setRepository = setRepository;
            _wordRepository = wordRepository;
            sortOptions = GetDefaultSortOptions();
        }

        public override void SpecificPrepare(ManageSetItemModel parameter)
        {
            folderId = parameter.Id;
            HeaderText = parameter.Name;
        }

        public override void ViewCreated()
        {
            base.ViewCreated();

            // A strong reference keeps the handler alive until ViewDestroy unsubscribes it.
            refreshFoldersAndSetsMessageToken = messenger.Subscribe((RefreshFoldersAndSetsMessage message) =>
            {
                InitData();
            }, MvxReference.Strong);
        }

        public override void ViewAppeared()
        {
            base.ViewAppeared();

            // Coming back to the screen does not reload the sets. Later reloads arrive through the
            // message.
            if (allSets == null)
            {
                InitData();
            }
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            messenger.Unsubscribe<RefreshFoldersAndSetsMessage>(refreshFoldersAndSetsMessageToken);

            base.ViewDestroy(viewFinishing);
        }

        public void SearchItems(string value)
        {
            // An empty value shows allSets itself. Any other value filters by a substring match
            // after RemoveSpecialChars is applied to both the name and the query.
            Sets = string.IsNullOrEmpty(value) ? allSets : allSets.Where(x => x.Name.RemoveSpecialChars().Contains(value.RemoveSpecialChars())).ToList();

            RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
        }

        public void ShowSortPopup()
        {
            popupService.ShowRadioGroupPopup("Sortuj", sortOptions, () =>
            {
                // The selected option's int value is cast back to SortType, so each option's Value
                // must be a SortType value.
                SelectedSortOption = (SortType)sortOptions.FirstOrDefault(x => x.IsSelected).Value;
                SetData();
            }, () =>
            {
                // Cancelling rebuilds the options from the defaults.
                sortOptions = GetDefaultSortOptions();
            });
        }

        public void RestoreRemovedItem()
        {
            Task.Run(async () =>
            {
                // The deleted set is stored again together with its words. On success it rejoins
                // allSets and is sorted into place by SetData.
                if (await _setRepository.Add(deletedItem.Entity, includeWords: true))
                {
                    allSets.Add(deletedItem);

                    SetData();
                    messenger.Publish(new RefreshFoldersAndSetsMessage(this));
                }
                else
                {
                    ShowToast("Błąd", false);
                }
            });
        }

        #region Private methods

        private void SetData()
        {
            // Both date sorts break ties by name in ascending order. For example, two sets with
            // the same CreatedDate named "B" and "A" list as A, then B, in either direction. A
            // SortType outside these cases leaves the order as it is.
            switch (SelectedSortOption)
            {
                case SortType.NameAsc:
                    allSets = allSets.OrderBy(x => x.Name).ToList();
                    break;
                case SortType.NameDesc:
                    allSets = allSets.OrderByDescending(x => x.Name).ToList();
                    break;
                case SortType.DateAsc:
                    allSets = allSets.OrderBy(x => x.CreatedDate).ThenBy(x => x.Name).ToList();
                    break;
                case SortType.DateDesc:
                    allSets = allSets.OrderByDescending(x => x.CreatedDate).ThenBy(x => x.Name).ToList();
                    break;
            }

            // A copy is taken so that removals from Sets do not change allSets.
            Sets = new List<CustomSetModel>(allSets);
            IsNoAddedItemsVisible = !Sets.Any();

            RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
        }

        private void InitData()
        {
            Task.Run(async () =>
            {
                var sets = await _setRepository.GetAllByFolderId(folderId);

                // Each set's words are loaded, one after another, before SetData shows the sets.
                foreach (var x in sets)
                {
                    x.Words = await _wordRepository.Get(x.Id);
                }

                // Sets are wrapped only after all their words are loaded.
                allSets = sets.Select(x => new CustomSetModel(x)).ToList();

                SetData();
            });
        }

        private List<RadioModel> GetDefaultSortOptions()
        {
            // The first option is preselected to match the default SelectedSortOption, assuming
            // NameAsc is the enum's default value.
            return new List<RadioModel>
            {
                new RadioModel("Nazwa [A-Z]", (int)SortType.NameAsc, true),
                new RadioModel("Nazwa [Z-A]", (int)SortType.NameDesc),
                new RadioModel("Najnowsze", (int)SortType.DateDesc),
                new RadioModel("Najstarsze", (int)SortType.DateAsc),
            };
        }
        #endregion

        #region Commands

        private IMvxAsyncCommand<CustomSetModel> _editCommand;

        public IMvxAsyncCommand<CustomSetModel> EditCommand => _editCommand ?? (_editCommand = new MvxAsyncCommand<CustomSetModel>(async set =>
        {
            // Passing the entity puts ManageSetViewModel into edit mode.
            await NavigationService.Navigate<ManageSetViewModel, ManageSetParameter>(new ManageSetParameter { SetEntity = set.Entity });
        }, null, false));

        private IMvxAsyncCommand<CustomSetModel> _deleteCommand;

        /// <summary>
        /// With allowConcurrentExecutions set to false, a second run is not started while a delete
        /// is in progress. On success the set is removed from both lists at once, and
        /// DeleteSetEvent hands its name to the view. RestoreRemovedItem can later add deletedItem
        /// back.
        /// </summary>
        public IMvxAsyncCommand<CustomSetModel> DeleteCommand => _deleteCommand ?? (_deleteCommand = new MvxAsyncCommand<CustomSetModel>(async set =>
        {
            deletedItem = set;

            if (await _setRepository.Delete(set.Id))
            {
                allSets.Remove(set);
                Sets.Remove(set);

                messenger.Publish(new RefreshFoldersAndSetsMessage(this));
                IsNoAddedItemsVisible = !Sets.Any();
                DeleteSetEvent?.Invoke(this, set.Name);
            }
            else
            {
                ShowToast("Błąd", false);
            }
        }, null, false));

        private IMvxAsyncCommand<CustomSetModel> _itemClickCommand;

        public IMvxAsyncCommand<CustomSetModel> ItemClickCommand => _itemClickCommand ?? (_itemClickCommand = new MvxAsyncCommand<CustomSetModel>(async set =>
        {
            // The learning screen gets the whole model, not only the entity.
            await NavigationService.Navigate<LearnTypeViewModel, LearnTypeParameter>(new LearnTypeParameter { CustomSetModel = set }, null, default);
        }, null, false));

        private IMvxAsyncCommand _showSetManagerCommand;

        public IMvxAsyncCommand ShowSetManagerCommand => _showSetManagerCommand ?? (_showSetManagerCommand = new MvxAsyncCommand(async () =>
        {
            var userSets = await _setRepository.GetAll(SetType.Custom);

            // Free users may own at most 10 sets of type Custom across all folders, not just this
            // one.
            if(userSets.Count >= 10 && !SettingsService.IsPro)
            {
                // For example, a free user who already has 10 custom sets sees this popup, while
                // one with 9 sets goes on to create a new set.
                ShowPopup("Informacja", "Osiągnięto limit własnych zestawów. Odblokuj wersję PRO, aby dodać więcej zestawów.", "OK", () => { });
            }
            else
            {
                // Passing only FolderId opens ManageSetViewModel in create mode with this folder
                // preselected.
                await NavigationService.Navigate<ManageSetViewModel, ManageSetParameter>(new ManageSetParameter { FolderId = folderId });
            }

            
        }));

        private string _headerText;

        public string HeaderText
        {
            get { return _headerText; }
            set { SetProperty(ref _headerText, value); }
        }

        #endregion
    }
}

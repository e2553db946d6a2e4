/*
 * Drives the screen that creates a new word set or edits an existing one. SpecificPrepare picks
 * the mode from its parameter, and ViewCreated then starts InitData on a background task, which
 * loads the folder choices, the name and the words. The word form shares selectedWord, PolishValue
 * and EnglishValue across Edit, ShowWordViewCommand, AddWordCommand and HideWordViewCommand.
 * SaveCommand checks the form, copies it into _set and calls Add or Update on the repository. It
 * then publishes RefreshFoldersAndSetsMessage so that list screens reload, and closes the screen.
 */
using Lansaria.DataAccess.Repository;
using Lansaria.Models;
using Microsoft.Extensions.Logging;
using MvvmCross.Navigation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;

namespace Lansaria.Core.ViewModel
{
    public class ManageSetViewModel : BaseViewModel<ManageSetParameter>
    {
        private readonly IFolderRepository _folderRepository;
        private readonly ISetRepository _setRepository;
        private readonly IWordRepository _wordRepository;
        /// <summary>
        /// When this is null, AddWordCommand adds a new word. When it is set, AddWordCommand
        /// overwrites that same WordModel. Edit sets it and HideWordViewCommand clears it.
        /// </summary>
        private WordModel selectedWord;
        /// <summary>
        /// In edit mode this is the entity passed in. In create mode InitData builds it with a
        /// fresh Id. SaveCommand writes the form into it before it is stored.
        /// </summary>
        private SetEntity _set;

        public bool IsEdit { get; private set; }
        public FolderModel SelectedFolder { get; set; }
        public List<FolderModel> Folders { get; set; }
        /// <summary>
        /// Read only in create mode, to preselect the folder the set is being created in.
        /// </summary>
        private Guid? folderId;
        public EventHandler UpdateCursorPositionEvent { get; set; }

        /// <summary>
        /// Edit, Delete and AddWordCommand set this to true, and nothing here resets it. Opening a
        /// word with Edit marks a change even if the word is left unchanged.
        /// </summary>
        public bool HasChanges { get; set; }

        public ManageSetViewModel(ILoggerFactory logProvider,
            IMvxNavigationService navigationService,
            IFolderRepository folderRepository,
            ISetRepository setRepository,
            IWordRepository wordRepository) : base(logProvider, navigationService)
        {
            _folderRepository = folderRepository;
            _setRepository = setRepository;
            _wordRepository = wordRepository;
        }

        public override void SpecificPrepare(ManageSetParameter parameter)
        {
            // A passed SetEntity means edit mode. This must run before ViewCreated, because
            // InitData reads IsEdit and _set.
            if(parameter.SetEntity != null)
            {
                IsEdit = true;
                _set = parameter.SetEntity;
            }
            else
            {
                this.folderId = parameter.FolderId;
            }
        }

        public override void ViewCreated()
        {
            base.ViewCreated(); 

            InitData();
        }

        #region Private methods

        private void InitData()
        {
            // The task is not awaited, so ViewCreated returns before the data is loaded.
            // RefreshAdapterEvent is then raised from a thread-pool thread.
            Task.Run(async () =>
            {
                // The "." entry with Guid.Empty stands for "no folder". SaveCommand turns
                // Guid.Empty into a null FolderId. Because this entry is always first, the
                // fallback through Folders.First() selects it.
                Folders = new List<FolderModel> { new FolderModel(Guid.Empty, ".") };
                Folders.AddRange((await _folderRepository.GetAll(false)).Select(x => new FolderModel(x)));

                if (IsEdit)
                {
                    Name = _set.Name;

                    if (_set.FolderId.HasValue)
                    {
                        // If the stored FolderId matches no loaded folder, FirstOrDefault returns
                        // null and the fallback below picks the no-folder entry.
                        SelectedFolder = Folders.FirstOrDefault(x => x.Id == _set.FolderId);
                    }

                    var words = await _wordRepository.Get(_set.Id);

                    Words = new MvxObservableCollection<WordModel>(words.Select(x => new WordModel(x)));

                    IsNoAddedItemsVisible = !Words.Any();
                }
                else
                {
                    // The new Id is fixed here, so SaveCommand can use it as the SetId of each new
                    // word before the set is stored.
                    _set = new SetEntity
                    {
                        Id = Guid.NewGuid(),
                        SetType = Models.Enums.SetType.Custom
                    };

                    Words = new MvxObservableCollection<WordModel>();

                    if(folderId.HasValue)
                    {
                        SelectedFolder = Folders.FirstOrDefault(x => x.Id == folderId);
                    }
                }

                // This covers three cases: a set without a folder, create mode without a folderId,
                // and a folder id that was not found.
                if(SelectedFolder == null)
                {
                    SelectedFolder = Folders.First();
                }

                // The view builds its lists from the loaded data.
                RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
            });
        }

        #endregion

        public void Edit(WordModel word)
        {
            // Remembering the word makes AddWordCommand update it in place instead of adding a
            // copy. The form fields are prefilled with its current values.
            selectedWord = word;
            PolishValue = word.PolishValue;
            EnglishValue = word.EnglishValue;
            UpdateCursorPositionEvent?.Invoke(this, EventArgs.Empty);

            IsWordViewVisible = true;
            HasChanges = true;
        }

        public void Delete(Guid id)
        {
            // An id that is not in the list gives null, and removing null leaves the collection
            // unchanged. This only changes the in-memory list; storage changes when SaveCommand
            // runs.
            Words.Remove(Words.FirstOrDefault(x => x.Id == id));
            RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
            IsNoAddedItemsVisible = !Words.Any();
            HasChanges = true;
        }

        public void DeleteSet()
        {
            // The cancel action does nothing. OK deletes by _set.Id. On success it publishes the
            // refresh message, shows a toast and closes the screen. On failure it shows an error
            // toast and stays open.
            ShowPopup("Usuń", "Jestes pewien że chcesz usunać ten zestaw?", "OK", async () =>
            {
                if (await _setRepository.Delete(_set.Id))
                {
                    messenger.Publish(new RefreshFoldersAndSetsMessage(this));
                    ShowToast("Zestaw został usunięty", false);
                    await NavigationService.Close(this);
                }
                else
                {
                    ShowToast("Błąd", false);
                }
            }, "ANULUJ", () => { }, isCancellable: true);
        }

        #region Commands

        private IMvxCommand _showWordViewCommand;

        /// <summary>
        /// Neither selectedWord nor the field values are touched here. After HideWordViewCommand
        /// has cleared them, the form opens empty in add mode.
        /// </summary>
        public IMvxCommand ShowWordViewCommand => _showWordViewCommand ?? (_showWordViewCommand = new MvxCommand(() =>
        {
            IsWordViewVisible = true;
            UpdateCursorPositionEvent?.Invoke(this, EventArgs.Empty);
        }));

        private IMvxCommand _hideWordViewCommand;

        public IMvxCommand HideWordViewCommand => _hideWordViewCommand ?? (_hideWordViewCommand = new MvxCommand(() =>
        {
            // Clearing the selection and the fields returns the form to add mode. AddWordCommand
            // runs this command at its end to reset the form after each accepted word.
            selectedWord = null;
            PolishValue = EnglishValue = string.Empty;
            HideKeyboardEvent?.Invoke(this, EventArgs.Empty);
            IsWordViewVisible = false;
        }));

        private IMvxCommand _addWordCommand;

        public IMvxCommand AddWordCommand => _addWordCommand ?? (_addWordCommand = new MvxCommand(() =>
        {
            // Whitespace-only input counts as empty.
            if (string.IsNullOrWhiteSpace(PolishValue) || string.IsNullOrWhiteSpace(EnglishValue))
            {
                ShowToast("Wypełnij wszystkie pola.", false);
                return;
            }

            // The word being edited is not its own duplicate; the input is compared trimmed, as it is stored.
            if (Words.Any(x => x != selectedWord && x.PolishValue.RemoveSpecialChars() == PolishValue.Trim().RemoveSpecialChars() && x.EnglishValue.RemoveSpecialChars() == EnglishValue.Trim().RemoveSpecialChars()))
            {
                ShowToast("Wprowadzone tłumaczenie zostało już dodane.", false);
                return;
            }

            // Edit mode mutates the WordModel already in Words, so its Id and any stored Entity
            // are kept for SaveCommand.
            if (selectedWord != null)
            {
                selectedWord.PolishValue = PolishValue.Trim();
                selectedWord.EnglishValue = EnglishValue.Trim();
            }
            else
            {
                Words.Add(new WordModel(Guid.NewGuid(), PolishValue.Trim(), EnglishValue.Trim()));
            }

            IsNoAddedItemsVisible = !Words.Any();

            RefreshAdapterEvent?.Invoke(this, EventArgs.Empty);
            HideWordViewCommand.Execute();

            HasChanges = true;
        }));


        private IMvxAsyncCommand _saveCommand;

        public IMvxAsyncCommand SaveCommand => _saveCommand ?? (_saveCommand = new MvxAsyncCommand(async () =>
        {
            if (string.IsNullOrEmpty(Name))
            {
                ShowToast("Wprowadź nazwę zestawu.", false);
                return;
            }

            // For example, 4 words show a toast and nothing is saved, while 5 words pass this
            // check.
            if (Words.Count < 5)
            {
                ShowToast("Dodaj przynajmniej 5 tłumaczeń.", false);
                return;
            }

            // The value is cleared first so that choosing the "." entry removes an existing folder
            // link when editing. This step needs InitData to have set SelectedFolder.
            _set.FolderId = null;

            if(SelectedFolder.Id != Guid.Empty)
            {
                _set.FolderId = SelectedFolder.Id;
            }

            _set.Name = Name;
            // The date is stamped with the current UTC time on every save, edits included.
            _set.CreatedDate = DateTime.UtcNow;
            _set.WordsCount = Words.Count;
            // The words list is rebuilt from the form; stored words keep their entity, so they stay
            // linked to their records with their answer counters.
            _set.Words = Words.Select(x =>
            {
                // A word added in this session gets a new entity that carries its model Id and
                // this set's Id.
                var word = x.Entity ?? new WordEntity { Id = x.Id, SetId = _set.Id };
                word.ValueEN = x.EnglishValue;
                word.ValuePL = x.PolishValue;
                return word;
            }).ToList();

            if (IsEdit)
            {
                // A failed Update or Add shows an error and keeps the screen open with the
                // user's changes.
                if (!await _setRepository.Update(_set, updateWords: true))
                {
                    ShowToast("Błąd", false);
                    return;
                }
                ShowToast("Zestaw został zapisany", false);
            }
            else
            {
                if (!await _setRepository.Add(_set, includeWords: true))
                {
                    ShowToast("Błąd", false);
                    return;
                }
                ShowToast("Zestaw został dodany", false);
            }

            // This runs only after a successful Add or Update.
            messenger.Publish(new RefreshFoldersAndSetsMessage(this));
            await NavigationService.Close(this);
        }));


        private string _name;

        public string Name
        {
            get { return _name; }
            set { SetProperty(ref _name, value); }
        }

        private string _polishValue;

        public string PolishValue
        {
            get { return _polishValue; }
            set { SetProperty(ref _polishValue, value); }
        }

        private string _englishValue;

        public string EnglishValue
        {
            get { return _englishValue; }
            set { SetProperty(ref _englishValue, value); }
        }

        private bool _isWordViewVisible;

        public bool IsWordViewVisible
        {
            get { return _isWordViewVisible; }
            set { SetProperty(ref _isWordViewVisible, value); }
        }

        private MvxObservableCollection<WordModel> _words;

        public MvxObservableCollection<WordModel> Words
        {
            get { return _words; }
            set { SetProperty(ref _words, value); }
        }


        #endregion
    }
}

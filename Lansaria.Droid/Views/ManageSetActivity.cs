/*
 * A screen for building or editing a word set. It lists the view model's words, each with a popup
 * menu, and offers a folder picker and two text fields for the Polish and English words. It reacts
 * to view model events that refresh the list, hide the keyboard or move the cursor, and it
 * forwards item clicks and menu choices to the view model's Edit, Delete and DeleteSet. The
 * adapters are built on the first refresh that finds both Words and SelectedFolder set, and later
 * refreshes only update the list. Every handler subscribed in OnCreate is unsubscribed in
 * OnDestroy.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Google.Android.Material.TextField;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Adapters;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using System;
using System.Linq;

namespace Lansaria.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance)]
    public class ManageSetActivity : BaseActivity<ManageSetViewModel>, IMenuProvider, PopupMenu.IOnMenuItemClickListener
    {
        protected override int ActivityId => Resource.Layout.activity_manage_set;

        /// <summary>
        /// The adapter receives this delegate's value when it is created and raises it with the
        /// clicked position, which opens that word for editing.
        /// </summary>
        public EventHandler<int> ItemClickEvent { get; set; }

        [BindView(Resource.Id.recyclerView)]
        private RecyclerView recyclerView;
        [BindView(Resource.Id.polishWordEditText)]
        private TextInputEditText polishWordEditText;
        [BindView(Resource.Id.englishWordEditText)]
        private TextInputEditText englishWordEditText;
        [BindView(Resource.Id.autoCompleteTextView)]
        private AutoCompleteTextView autoCompleteTextView;

        private PopupMenuRecyclerViewAdapter<WordModel> adapter;
        private AutoCompleteTextViewAdapter<FolderModel> autoCompleteAdapter;
        /// <summary>
        /// Set by the adapter's position callback when a popup menu opens, and read by
        /// OnMenuItemClick to find the word the menu belongs to.
        /// </summary>
        private int _contextMenuItemPosition;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // Makes OnCreateMenu and OnMenuItemSelected drive the toolbar menu until
            // RemoveMenuProvider in OnDestroy.
            AddMenuProvider(this);

            SetToolbar("Utwórz zestaw");
            this.OptimizeRecyclerView(recyclerView);

            this.ViewModel.RefreshAdapterEvent += RefreshAdapterEvent_Handler;
            this.ViewModel.HideKeyboardEvent += HideKeyboardEvent_Handler;
            this.ViewModel.UpdateCursorPositionEvent += UpdateCursorPositionEvent_Handler;
            // This must come before the first refresh below, because the adapter copies the
            // delegate's value at creation and a later += would not reach it.
            this.ItemClickEvent += ItemClickEvent_Handler;
            this.autoCompleteTextView.ItemClick += AutoCompleteTextView_ItemClick;

            // Fills the list at once if the view model already has its data; otherwise this
            // returns early and waits for the view model's refresh event.
            this.RefreshAdapterEvent_Handler(this, EventArgs.Empty);
        }

        public override void OnBackPressed()
        {
            // Back first closes the word view and stays on the screen.
            if (this.ViewModel.IsWordViewVisible)
            {
                this.ViewModel.IsWordViewVisible = false;
                return;
            }

            // With unsaved changes, back asks for confirmation: OK leaves through the base handler
            // and ANULUJ keeps the screen open.
            if (this.ViewModel.HasChanges)
            {
                this.ViewModel.ShowPopup("Informacja",
                    "Czy chcesz wyjść bez zapisywania zmian?",
                    "OK", () =>
                    {
                        base.OnBackPressed();
                    }, "ANULUJ", () =>
                    {
                        return;
                    }, true);
                return;
            }

            base.OnBackPressed();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            RemoveMenuProvider(this);

            this.ItemClickEvent -= ItemClickEvent_Handler;
            this.ViewModel.RefreshAdapterEvent -= RefreshAdapterEvent_Handler;
            this.ViewModel.HideKeyboardEvent -= HideKeyboardEvent_Handler;
            this.ViewModel.UpdateCursorPositionEvent -= UpdateCursorPositionEvent_Handler;
            this.autoCompleteTextView.ItemClick -= AutoCompleteTextView_ItemClick;
        }

        public bool OnMenuItemClick(IMenuItem item)
        {
            // The index comes from the last position the adapter reported when it opened a popup
            // menu.
            var selectedItem = adapter.Items[this._contextMenuItemPosition];

            if (selectedItem != null)
            {
                switch (item.ItemId)
                {
                    case Resource.Id.buttonRemove:
                        // In the item popup, buttonRemove deletes one word by Id. In the toolbar
                        // menu the same id deletes the whole set.
                        this.ViewModel.Delete(selectedItem.Id);
                        return true;
                    case Resource.Id.buttonEdit:
                        this.ViewModel.Edit(selectedItem);
                        return true;
                }
            }
            return false;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                // The toolbar menu is inflated only when IsEdit is true. An inflation error is
                // logged and not rethrown.
                if (this.ViewModel.IsEdit)
                {
                    inflater.Inflate(Resource.Menu.menu_manage_word, menu);
                }
            }
            catch (Exception ex)
            {
                Log.Error(TAG, ex.Message);
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.buttonRemove)
            {
                // A toolbar remove deletes the whole set, not a single word.
                this.ViewModel.DeleteSet();
                return true;
            }

            return false;
        }

        private void RefreshAdapterEvent_Handler(object sender, EventArgs e)
        {
            // The handler touches views, so the work runs on the UI thread.
            this.RunOnUiThread(() =>
            {
                // Until the view model's words and starting folder are loaded there is nothing to
                // show; its refresh event comes when they are.
                if (this.ViewModel.Words == null || this.ViewModel.SelectedFolder == null)
                {
                    return;
                }

                // Built once, from an array copy of Folders and with SelectedFolder's name as the
                // initial text. Later refreshes leave it as it is.
                if (this.autoCompleteAdapter == null)
                {
                    this.autoCompleteAdapter = new AutoCompleteTextViewAdapter<FolderModel>(this,
                        this.ViewModel.Folders.ToArray());

                    this.autoCompleteTextView.Adapter = this.autoCompleteAdapter;
                    this.autoCompleteTextView.Text = this.ViewModel.SelectedFolder.Name;
                    this.autoCompleteTextView.SetDropDownBackgroundDrawable(new ColorDrawable(new Color(ContextCompat.GetColor(this, Resource.Color.mainBackgroudColor))));
                }
                // On the first refresh this creates the layout manager and the adapter from a list
                // copy of Words. Each later refresh passes a fresh copy to Update.
                if (this.adapter == null)
                {
                    this.recyclerView.SetLayoutManager(new LinearLayoutManager(this));
                    this.adapter = new PopupMenuRecyclerViewAdapter<WordModel>(AndroidAdapterType.ManageWords,
                        this.ViewModel.Words.ToList(), Resource.Layout.independent_popup_menu_item,
                        ItemClickEvent, (pos) =>
                        {
                            _contextMenuItemPosition = pos;
                        }, Resource.Menu.menu_common, this);
                    this.recyclerView.SetAdapter(this.adapter);
                    this.RegisterForContextMenu(this.recyclerView);
                }
                else
                {
                    this.adapter.Update(this.ViewModel.Words.ToList());
                }
            });
        }

        private void HideKeyboardEvent_Handler(object sender, EventArgs e) => HideSoftKeyboard();

        private void AutoCompleteTextView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // e.Position indexes Folders directly; this relies on the dropdown having the order of
            // the Folders array it was built from.
            this.ViewModel.SelectedFolder = this.ViewModel.Folders[e.Position];
            this.autoCompleteTextView.Text = ViewModel.SelectedFolder.Name;
        }

        private void ItemClickEvent_Handler(object sender, int position)
        {
            // The position comes from the adapter's click event and indexes the adapter's own item
            // list.
            var clickedItem = adapter.Items[position];

            if (clickedItem != null)
            {
                this.ViewModel.Edit(clickedItem);
            }
        }

        private void UpdateCursorPositionEvent_Handler(object sender, EventArgs e)
        {
            this.RunOnUiThread(() =>
            {
                // The cursor moves to the end of both fields only when both have text; for
                // example, PolishValue "dom" puts the selection at 3. Focus and the keyboard go to
                // the Polish field in every case.
                if (!string.IsNullOrEmpty(this.ViewModel.PolishValue) && !string.IsNullOrEmpty(this.ViewModel.EnglishValue))
                {
                    this.polishWordEditText.SetSelection(this.ViewModel.PolishValue.Length);
                    this.englishWordEditText.SetSelection(this.ViewModel.EnglishValue.Length);
                }

                this.polishWordEditText.RequestFocus();
                this.ShowKeyboard(this.polishWordEditText);
            });
        }
    }
}

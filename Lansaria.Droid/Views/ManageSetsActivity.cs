/*
 * Shows the view model's custom sets in a recycler view and passes each user action back to it:
 * taps go through ItemClickEvent to ItemClickCommand, popup menu choices to DeleteCommand or
 * EditCommand, search text to SearchItems, and the filter icon to ShowSortPopup. The view model
 * drives the screen through two events: RefreshAdapterEvent builds or updates the list, and
 * DeleteSetEvent shows a snackbar whose undo button calls RestoreRemovedItem. The adapter's popup
 * callback and the popup menu handler share _contextMenuItemPosition, so a menu click acts on the
 * row whose popup was opened last. The handlers attached in OnCreate are removed again in
 * OnDestroy.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Google.Android.Material.Snackbar;
using Java.Lang;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Adapters;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using System;
using System.Linq;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Lansaria.Droid.Views
{
    /// <summary>
    /// Lists custom sets with search, sorting and deletion that can be undone from a snackbar.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance)]
    public class ManageSetsActivity : BaseActivity<ManageSetsViewModel>, IMenuProvider, PopupMenu.IOnMenuItemClickListener
    {
        protected override int ActivityId => Resource.Layout.activity_manage_sets;

        [BindView(Resource.Id.recyclerView)]
        private RecyclerView recyclerView;

        [BindView(Resource.Id.coordinatorLayout)]
        public AndroidX.CoordinatorLayout.Widget.CoordinatorLayout coordinatorLayout;

        /// <summary>
        /// The delegate is handed to the adapter when the adapter is built, and delegates are
        /// immutable, so a handler added after that point would never be called by the adapter.
        /// </summary>
        public EventHandler<int> ItemClickEvent { get; set; }

        private PopupMenuRecyclerViewAdapter<CustomSetModel> adapter;
        /// <summary>
        /// Written by the adapter's popup callback and read by OnMenuItemClick as an index into the
        /// adapter's items.
        /// </summary>
        private int _contextMenuItemPosition;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            AddMenuProvider(this);

            SetToolbar(this.ViewModel.HeaderText);
            this.OptimizeRecyclerView(recyclerView);

            // No refresh is run by hand here, so the list stays empty until the view model raises
            // this event.
            this.ViewModel.RefreshAdapterEvent += RefreshAdapterEvent_Handler;
            this.ViewModel.DeleteSetEvent += DeleteSetEvent_Handler;
            // Attached before any refresh can build the adapter, so the adapter receives a
            // delegate that already holds this handler.
            this.ItemClickEvent += ItemClickEvent_Handler;
        }

        protected override void OnDestroy()
        {
            RemoveMenuProvider(this);

            this.ViewModel.RefreshAdapterEvent -= RefreshAdapterEvent_Handler;
            this.ViewModel.DeleteSetEvent -= DeleteSetEvent_Handler;
            this.ItemClickEvent -= ItemClickEvent_Handler;

            base.OnDestroy();
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                inflater.Inflate(Resource.Menu.menu_manage_sets, menu);
                AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.miFilter)?.Icon, Color.White);

                // The search box is stretched to full width, and each text change filters the list
                // at once.
                var searchView = menu.FindItem(Resource.Id.miSearch).ActionView.JavaCast<SearchView>();
                searchView.MaxWidth = int.MaxValue;
                searchView.QueryTextChange += SearchView_QueryTextChange;
            }
            catch (System.Exception ex)
            {
                Log.Error(TAG, ex.Message);
            }
        }

        /// <summary>
        /// Works on the set at the position remembered from the popup callback, not on the menu
        /// item itself.
        /// </summary>
        public bool OnMenuItemClick(IMenuItem item)
        {
            var selectedItem = adapter.Items[this._contextMenuItemPosition];

            if (selectedItem != null)
            {
                switch (item.ItemId)
                {
                    case Resource.Id.buttonRemove:
                        this.ViewModel.DeleteCommand.Execute(selectedItem);
                        return true;

                    case Resource.Id.buttonEdit:
                        this.ViewModel.EditCommand.Execute(selectedItem);
                        return true;
                }
            }
            return false;
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.miFilter)
            {
                // The sort choices belong to the view model's popup; this screen only opens it.
                this.ViewModel.ShowSortPopup();
                return true;
            }
            return false;
        }

        private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
        {
            // Every change is passed on, including clearing the box to an empty string; matching
            // is left to the view model.
            this.ViewModel.SearchItems(e.NewText);
        }

        /// <summary>
        /// Builds the adapter on the first refresh and only updates it after that; runs on the UI
        /// thread because the event may come from another thread.
        /// </summary>
        private void RefreshAdapterEvent_Handler(object sender, EventArgs e)
        {
            this.RunOnUiThread(() =>
            {
                if (this.adapter == null)
                {
                    this.recyclerView.SetLayoutManager(new LinearLayoutManager(this));
                    // ToList gives the adapter its own list, so later changes to ViewModel.Sets
                    // reach the screen only through the next refresh.
                    this.adapter = new PopupMenuRecyclerViewAdapter<CustomSetModel>(AndroidAdapterType.ManageSets,
                        this.ViewModel.Sets.ToList(), Resource.Layout.item_set,
                        ItemClickEvent, (pos) =>
                        {
                            _contextMenuItemPosition = pos;
                        }, Resource.Menu.menu_common, this);
                    this.recyclerView.SetAdapter(this.adapter);
                    this.RegisterForContextMenu(this.recyclerView);
                }
                else
                {
                    // Each later refresh passes a fresh copy of the sets, in the same way as at
                    // creation.
                    this.adapter.Update(this.ViewModel.Sets.ToList());
                }
            });
        }

        private void ItemClickEvent_Handler(object sender, int position)
        {
            // The set is taken from the adapter's list at the tapped position, not from
            // ViewModel.Sets, so it matches the row the user sees.
            this.ViewModel.ItemClickCommand.Execute(adapter.Items[position]);
        }

        /// <summary>
        /// The snackbar stays until it is dismissed, so the undo button stays available until then.
        /// </summary>
        private void DeleteSetEvent_Handler(object sender, string name)
        {
            this.RunOnUiThread(() =>
            {
                // The deleted set's name comes from the event, so the message names it even after
                // it has left the list.
                this.ViewModel.ShowSnackbar(this.coordinatorLayout, "Usunięto: " + name,
                    Snackbar.LengthIndefinite,
                    "Cofnij", () => this.ViewModel.RestoreRemovedItem());
            });
        }
    }
}

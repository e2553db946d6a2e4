/*
 * Shows the manageable sets as the second tab, filled through a hand-built
 * PopupMenuRecyclerViewAdapter instead of a bound list. The view model drives the list with
 * RefreshAdapterEvent: the first event builds the layout manager and adapter from a copy of
 * ViewModel.Data, and later events pass a fresh copy to Update. The adapter gets a callback that
 * records a row position in _contextMenuItemPosition, and gets this fragment as the popup
 * listener. OnMenuItemClick then runs the delete or edit command on the recorded row. Row taps
 * travel through ItemClickEvent to ItemClickCommand. Events are subscribed in OnCreateView and
 * removed in OnDestroyView.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.View;
using Google.Android.Material.FloatingActionButton;
using CheeseBind;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Adapters;
using Lansaria.Droid.Listeners;
using Lansaria.Models;
using static Lansaria.Models.Enums;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Google.Android.Material.Snackbar;
using PopupMenu = Android.Widget.PopupMenu;
using SearchView = AndroidX.AppCompat.Widget.SearchView;


namespace Lansaria.Droid.Views;

[Register("ManageFolderSetsFragment")]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
public class ManageFolderSetsFragment : BaseFragment<ManageFolderSetsViewModel>, IMenuProvider, PopupMenu.IOnMenuItemClickListener
{
    /// <summary>
    /// Read directly by MainActivity.OnPageSelected for page 1.
    /// </summary>
    public static ManageFolderSetsFragment Instance { get; set; }

    /// <summary>
    /// Handed to the adapter when it is created. Delegates are immutable, so the adapter keeps the
    /// handlers attached at that moment.
    /// </summary>
    public EventHandler<int> ItemClickEvent { get; set; }

    /// <summary>
    /// Last row position reported by the adapter's callback. OnMenuItemClick indexes adapter.Items
    /// with it.
    /// </summary>
    private int _contextMenuItemPosition;
    /// <summary>
    /// Null until the first RefreshAdapterEvent. OnMenuItemClick and ItemClickEvent_Handler both
    /// index it, so they depend on a refresh having happened.
    /// </summary>
    private PopupMenuRecyclerViewAdapter<ManageSetItemModel> adapter;

    protected override int FragmentId => Resource.Layout.FragmentManageFolderSets;

    #region Views

    [BindView(Resource.Id.recyclerView)] public RecyclerView recyclerView;
    [BindView(Resource.Id.fab)] protected FloatingActionButton fab;

    #endregion

    #region Fragment

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        OptimizeRecyclerView(recyclerView);

        // Each handler added here is removed in OnDestroyView, so a recreated view does not run it
        // twice.
        ViewModel.RefreshAdapterEvent += RefreshAdapterEvent_Handler;

        ViewModel.CollapseMenuEvent += CollapseMenuEvent_Handler;
        // Must be attached before the first refresh builds the adapter, because the adapter
        // receives the delegate value at that point.
        ItemClickEvent += ItemClickEvent_Handler;

        ViewModel.DeleteSetEvent += DeleteSetEvent_Handler;

        Instance = this;

        return view;
    }

    public override bool UserVisibleHint
    {
        get => base.UserVisibleHint;
        set
        {
            base.UserVisibleHint = value;

            if (Activity != null)
            {
                if (value)
                {
                    // Reloads on every tab visit, which in turn can raise RefreshAdapterEvent.
                    ViewModel.InitData(false);

                    RequireActivity().AddMenuProvider(this);
                }
                else
                {
                    // Hiding the list lets MainActivity replay its layout animation when the tab
                    // returns.
                    recyclerView.Visibility = ViewStates.Invisible;
                    RequireActivity().RemoveMenuProvider(this);
                }
            }
        }
    }

    public override void OnDestroyView()
    {
        ViewModel.RefreshAdapterEvent -= RefreshAdapterEvent_Handler;

        ViewModel.CollapseMenuEvent -= CollapseMenuEvent_Handler;
        ItemClickEvent -= ItemClickEvent_Handler;

        ViewModel.DeleteSetEvent -= DeleteSetEvent_Handler;

        base.OnDestroyView();
    }

    #endregion


    #region EventHandler

    public bool OnMenuItemClick(IMenuItem item)
    {
        switch (item.ItemId)
        {
            case Resource.Id.menu_delete:
                // The item comes from adapter.Items at the recorded position, the list the adapter
                // reported positions for.
                ViewModel.DeleteCommand.Execute(adapter.Items[_contextMenuItemPosition]);
                return true;
            case Resource.Id.menu_edit:
                ViewModel.EditCommand.Execute(adapter.Items[_contextMenuItemPosition]);
                return true;
        }

        // Any other id returns false, so the click is left unhandled.
        return false;
    }

    public void OnCreateMenu(IMenu menu, MenuInflater inflater)
    {
        try
        {
            inflater.Inflate(Resource.Menu.menuManageSets, menu);

            // Tints the sort icon white. The null-conditional passes null instead of throwing when
            // the sort item is absent.
            AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.menu_sort)?.Icon, Color.White);

            // There is no null check on the search item; a failure here is caught below and only
            // logged.
            var searchView = menu.FindItem(Resource.Id.menu_search).ActionView.JavaCast<SearchView>();
            searchView.MaxWidth = int.MaxValue;
            searchView.QueryTextChange += SearchView_QueryTextChange;
        }
        catch (Exception ex)
        {
            Android.Util.Log.Error(TAG, ex.Message);
        }
    }

    /// <summary>
    /// Only the sort item is consumed, by returning true after showing the sort popup.
    /// </summary>
    public bool OnMenuItemSelected(IMenuItem item)
    {
        if (item.ItemId == Resource.Id.menu_sort)
        {
            ViewModel.ShowSortPopup();

            return true;
        }

        return false;
    }

    private void DeleteSetEvent_Handler(object sender, string name)
    {
        // Runs the snackbar code on the UI thread whichever thread raised the event. The snackbar
        // is anchored on MainActivity's coordinator layout and stays until dismissed or until its
        // restore action runs.
        Activity.RunOnUiThread(() =>
        {
            ViewModel.ShowSnackbar(MainActivity.Instance.coordinatorLayout, "Usunięto: " + name, Snackbar.LengthIndefinite, "Cofnij", () =>
            {
                ViewModel.RestoreRemovedItem();
            });
        });
    }

    private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
    {
        // This view model filters through SearchItems, unlike the Search used by the other
        // screens.
        ViewModel.SearchItems(e.NewText);
    }

    private void RefreshAdapterEvent_Handler(object sender, System.EventArgs e)
    {
        Activity.RunOnUiThread(() =>
        {
            // The first refresh sets the layout manager and adapter and registers the list for
            // context menus; later refreshes only swap data. ToList gives the adapter its own
            // list, so later changes to ViewModel.Data appear only after the next refresh.
            if (adapter == null)
            {
                recyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                adapter = new PopupMenuRecyclerViewAdapter<ManageSetItemModel>(AndroidAdapterType.ManageFolderSets, ViewModel.Data.ToList(), Resource.Layout.ListManageSetItem, ItemClickEvent, (int pos) => { _contextMenuItemPosition = pos; }, Resource.Menu.popupMenuSets, this);
                recyclerView.SetAdapter(adapter);
                RegisterForContextMenu(recyclerView);
            }
            else
            {
                adapter.Update(ViewModel.Data.ToList());
            }
        });
    }

    private void ItemClickEvent_Handler(object sender, int position)
    {
        // Position indexes the adapter's list, so adapter must already exist.
        ViewModel.ItemClickCommand.Execute(adapter.Items[position]);
    }

    [OnClick(Resource.Id.fab)]
    private void FabMenu_Click(object sender, System.EventArgs e)
    {
        // Expands the floating action button. The close text view and the view model's
        // CollapseMenuEvent both collapse it again.
        fab.SetExpanded(true);
    }

    [OnClick(Resource.Id.tvClose)]
    private void TvClose_Click(object sender, System.EventArgs e)
    {
        fab.SetExpanded(false);
    }

    private void CollapseMenuEvent_Handler(object sender, System.EventArgs e)
    {
        fab.SetExpanded(false);
    }

    #endregion
}

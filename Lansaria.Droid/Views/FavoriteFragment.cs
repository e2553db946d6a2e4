/*
 * Shows favorite sets as the third tab of the main view pager and offers an undo when a set is
 * deleted. OnCreateView attaches an ItemTouchHelper built on SwipeToDismissTouchHelperCallback to
 * the list and subscribes to the view model's DeleteSetEvent. OnDestroyView unsubscribes, pairing
 * each view with one subscription. Each time the tab is marked visible, data is reloaded with
 * InitData(false) and the search menu provider is added. Leaving the tab hides the list and
 * removes the provider. A DeleteSetEvent shows an indefinite snackbar whose action asks the view
 * model to restore the removed item.
 */
using System;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;
using CheeseBind;
using Lansaria.Droid.Listeners;
using static Lansaria.Models.Enums;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Snackbar;
using SearchView = AndroidX.AppCompat.Widget.SearchView;


namespace Lansaria.Droid.Views;

[Register("FavoriteFragment")]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
public class FavoriteFragment : BaseFragment<FavoriteViewModel>, IMenuProvider
{
    /// <summary>
    /// Set in OnCreateView and read directly by MainActivity.OnPageSelected for page 2.
    /// </summary>
    public static FavoriteFragment Instance { get; set; }

    protected override int FragmentId => Resource.Layout.FragmentFavorite;

    public EventHandler<int> ItemClickEvent { get; set; }

    #region Views

    [BindView(Resource.Id.recyclerView)] public MvxRecyclerView recyclerView;

    #endregion

    #region Fragment

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        OptimizeRecyclerView(recyclerView);

        // Attaching the helper routes swipe gestures on the list to the callback.
        var itemTouchHelper = new ItemTouchHelper(new SwipeToDismissTouchHelperCallback());
        itemTouchHelper.AttachToRecyclerView(recyclerView);

        // Without the removal in OnDestroyView, a recreated view would subscribe again, and one
        // deletion would show two snackbars.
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
                    // Unlike CategoryFragment, which loads once in OnCreateView, this fragment
                    // reloads on every tab visit.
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
        ViewModel.DeleteSetEvent -= DeleteSetEvent_Handler;

        base.OnDestroyView();
    }

    #endregion

    #region IMenuProvider

    public void OnCreateMenu(IMenu menu, MenuInflater inflater)
    {
        try
        {
            inflater.Inflate(Resource.Menu.menuSearch, menu);

            // Any failure here, such as a missing search item, is caught below and only logged.
            var searchView = menu.FindItem(Resource.Id.menu_search).ActionView.JavaCast<SearchView>();
            searchView.MaxWidth = int.MaxValue;
            searchView.QueryTextChange += SearchView_QueryTextChange;
        }
        catch (Exception ex)
        {
            Android.Util.Log.Error(TAG, ex.Message);
        }
    }

    public bool OnMenuItemSelected(IMenuItem item) => false;

    #endregion

    #region EventHandler

    private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
    {
        ViewModel.Search(e.NewText);
    }

    private void DeleteSetEvent_Handler(object sender, string name)
    {
        // RunOnUiThread runs the snackbar code on the UI thread whichever thread raised the event.
        // The snackbar is anchored on MainActivity.Instance's coordinator layout, so that activity
        // must already be created. With LengthIndefinite it stays until dismissed or until its
        // action is chosen. The message is the fixed prefix followed by the removed set's name.
        Activity.RunOnUiThread(() =>
        {
            ViewModel.ShowSnackbar(MainActivity.Instance.coordinatorLayout, "Usunięto: " + name, Snackbar.LengthIndefinite, "Cofnij", () =>
            {
                ViewModel.RestoreRemovedItem();
            });
        });
    }
    #endregion
}

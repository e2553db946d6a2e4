/*
 * Shows the category list as the first tab of the main screen's view pager. OnCreateView binds the
 * list, loads data through the view model and stores the fragment in the static Instance.
 * MainActivity reads Instance when switching pages so it can show the list again with its layout
 * animation. The UserVisibleHint setter adds the search menu provider when the tab is marked
 * visible, and hides the list and removes the provider when the tab is left. Search text changes
 * go straight to the view model's Search.
 */
using System;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;
using CheeseBind;
using static Lansaria.Models.Enums;
using Android.OS;
using Android.Runtime;
using Lansaria.Services;
using Android.Views;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SearchView = AndroidX.AppCompat.Widget.SearchView;


namespace Lansaria.Droid.Views;

[Register("CategoryFragment")]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
public class CategoryFragment : BaseFragment<CategoryViewModel>, IMenuProvider
{
    /// <summary>
    /// Assigned in OnCreateView. MainActivity.OnPageSelected dereferences it without a null check,
    /// so it must be set before page 0 is selected.
    /// </summary>
    public static CategoryFragment Instance { get; set; }

    protected override int FragmentId => Resource.Layout.FragmentCategory;

    #region Views

    [BindView(Resource.Id.recyclerView)] public MvxRecyclerView recyclerView;

    #endregion

    #region Fragment

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        OptimizeRecyclerView(recyclerView);

        ViewModel.InitData();

        // The list may have been hidden by the UserVisibleHint setter. Making it visible and
        // scheduling the layout animation replays the entry animation.
        if (recyclerView.Visibility != ViewStates.Visible)
        {
            recyclerView.Visibility = ViewStates.Visible;
            recyclerView.ScheduleLayoutAnimation();
        }

        Instance = this;

        return view;
    }

    public override bool UserVisibleHint
    {
        get => base.UserVisibleHint;
        set
        {
            base.UserVisibleHint = value;

            // The hint can be set while the fragment is not attached. Activity is null then and
            // RequireActivity would throw, so the menu changes are skipped.
            if (Activity != null)
            {
                if (value)
                {
                    RequireActivity().AddMenuProvider(this);
                }
                else
                {
                    // A hidden list is what MainActivity.OnPageSelected checks for before it
                    // replays the animation on return.
                    recyclerView.Visibility = ViewStates.Invisible;
                    RequireActivity().RemoveMenuProvider(this);
                }
            }
        }
    }


    #endregion

    #region IMenuProvider

    public void OnCreateMenu(IMenu menu, MenuInflater inflater)
    {
        try
        {
            inflater.Inflate(Resource.Menu.menuSearch, menu);

            // JavaCast turns the Java action view into the AndroidX SearchView so the managed
            // QueryTextChange event can be attached. A MaxWidth of int.MaxValue lets the field
            // take the full toolbar width.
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
    /// Returns false for every item, so this provider handles no selections.
    /// </summary>
    public bool OnMenuItemSelected(IMenuItem item) => false;

    #endregion

    #region EventHandler

    private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
    {
        ViewModel.Search(e.NewText);
    }

    #endregion
}

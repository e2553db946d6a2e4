/*
 * Shows one category's sets in a bound list and titles the toolbar with
 * ViewModel.CategoryModel.Name. A search field feeds ViewModel.Search. Unlike the tab fragments,
 * the activity adds its menu provider once in OnCreate and removes it in OnDestroy, because it has
 * no tab visibility to follow.
 */
using System;
using Acr.UserDialogs.Infrastructure;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Listeners;
using static Lansaria.Models.Enums;
using MvvmCross.DroidX.RecyclerView;
using SearchView = AndroidX.AppCompat.Widget.SearchView;

namespace Lansaria.Droid.Views;

[Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
public class SetActivity : BaseActivity<SetViewModel>, IMenuProvider
{
    protected override int ActivityId => Resource.Layout.ActivitySet;

    #region Views

    [BindView(Resource.Id.recyclerView)]
    protected MvxRecyclerView recyclerView;

    #endregion

    #region ActivityBase

    protected override void OnCreate(Bundle bundle)
    {
        base.OnCreate(bundle);

        AddMenuProvider(this);
        // CategoryModel is dereferenced here, so it must be set before OnCreate runs.
        SetToolbar(ViewModel.CategoryModel.Name, true);
        // Called after the toolbar is set up, on the list bound from the layout.
        OptimizeRecyclerView(recyclerView);
    }

    protected override void OnDestroy()
    {
        // Pairs with the AddMenuProvider call in OnCreate.
        RemoveMenuProvider(this);

        base.OnDestroy();
    }

    #endregion

    #region IMenuProvider

    public void OnCreateMenu(IMenu menu, MenuInflater inflater)
    {
        try
        {
            inflater.Inflate(Resource.Menu.menuSearch, menu);

            var searchView = menu.FindItem(Resource.Id.menu_search).ActionView.JavaCast<SearchView>();
            searchView.MaxWidth = int.MaxValue;
            searchView.QueryTextChange += SearchView_QueryTextChange;
        }
        catch (Exception ex)
        {
            // Log is the unqualified one from the imported namespaces, not the Android.Util.Log
            // used by the fragments.
            Log.Error(TAG, ex.Message);
        }
    }

    /// <summary>
    /// No item is handled here; search works through the QueryTextChange handler.
    /// </summary>
    public bool OnMenuItemSelected(IMenuItem item)
    {
        return false;
    }

    #endregion

    #region EventHandler

    private void SearchView_QueryTextChange(object sender, SearchView.QueryTextChangeEventArgs e)
    {
        ViewModel.Search(e.NewText);
    }

    #endregion
}

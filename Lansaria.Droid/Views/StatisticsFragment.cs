/*
 * Shows statistics as the fourth tab, with a toolbar menu that chooses which statistic type the
 * view model loads. Each time the tab is marked visible it reloads the daily type and adds its
 * menu provider. Leaving the tab hides the list and removes the provider. OnMenuItemSelected sends
 * the calendar item to ShowCalendarCommand and four other items to InitData with a fixed
 * StatisticType.
 */
using Android.Views;
using Android.Runtime;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;
using CheeseBind;
using Android.OS;
using static Lansaria.Models.Enums;
using Android.Graphics;
using AndroidX.Core.View;
using MvvmCross.Platforms.Android.Presenters.Attributes;


namespace Lansaria.Droid.Views;

[Register("StatisticsFragment")]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
public class StatisticsFragment : BaseFragment<StatisticsViewModel>, IMenuProvider
{
    protected override int FragmentId => Resource.Layout.FragmentStatistics;

    #region Views

    [BindView(Resource.Id.recyclerView)] public MvxRecyclerView recyclerView;

    #endregion

    /// <summary>
    /// Set in OnCreateView and read directly by MainActivity.OnPageSelected for page 3.
    /// </summary>
    public static StatisticsFragment Instance { get; set; }

    #region Fragment

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
    {
        var view = base.OnCreateView(inflater, container, savedInstanceState);

        OptimizeRecyclerView(recyclerView);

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
                    // Each visit resets to the daily statistics, with the second argument
                    // false; menu choices pass true.
                    ViewModel.InitData(StatisticType.Daily, false);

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

    #endregion

    #region IMenuProvider

    public void OnCreateMenu(IMenu menu, MenuInflater inflater)
    {
        try
        {
            inflater.Inflate(Resource.Menu.menuStatistics, menu);

            // Tints the calendar icon white. FindItem has no null check here, so a missing item
            // ends in the catch and is only logged.
            AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.menu_calendar).Icon, Color.White);
        }
        catch (Exception ex)
        {
            Android.Util.Log.Error(TAG, ex.Message);
        }
    }

    public bool OnMenuItemSelected(IMenuItem item)
    {
        // The ids map, in case order, to Daily, Weekly, Monthly and All; for example,
        // menu_mistakes loads Weekly. Unknown ids return false and stay unhandled.
        switch (item.ItemId)
        {
            case Resource.Id.menu_calendar:
                ViewModel.ShowCalendarCommand.Execute();
                return true;
            case Resource.Id.menu_knowledge:
                ViewModel.InitData(StatisticType.Daily, true);
                return true;
            case Resource.Id.menu_mistakes:
                ViewModel.InitData(StatisticType.Weekly, true);
                return true;
            case Resource.Id.menu_recently_learned:
                ViewModel.InitData(StatisticType.Monthly, true);
                return true;
            case Resource.Id.menu_favorite:
                ViewModel.InitData(StatisticType.All, true);
                return true;
            default:
                return false;
        }
    }

    #endregion
}

/*
 * Hosts the main screen: a view pager of five tab fragments driven by a bottom navigation bar,
 * plus a banner ad for non-pro users. OnCreate sets the toolbar, runs the view model's command for
 * the initial view models and configures the pager. It then registers the activity as the listener
 * for both page changes and navigation item selection. Choosing a navigation item moves the pager
 * without animation. OnPageSelected then sets the toolbar title, shows that page's list again
 * through the fragment's static Instance and checks the matching navigation item. The activity's
 * own static Instance lets fragments reach coordinatorLayout and Recreate.
 */
using Android.Content.PM;
using Android.Gms.Ads;
using Android.OS;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.BottomNavigation;
using Google.Android.Material.Navigation;
using Lansaria.Core.ViewModel;
using Lansaria.Services;
using Lansaria.Droid.Common;
using CheeseBind;
using MvvmCross.Commands;
using Android.Views;
using Android.Widget;
using LinearLayout = Android.Widget.LinearLayout;
using AndroidX.CoordinatorLayout.Widget;


namespace Lansaria.Droid.Views;

[Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
public class MainActivity : BaseActivity<MainViewModel>, ViewPager.IOnPageChangeListener, NavigationBarView.IOnItemSelectedListener
{
    /// <summary>
    /// Passed by ref to SetBannerAd, so that call can store the ad view it creates in this field.
    /// </summary>
    private AdView adView;

    /// <summary>
    /// Assigned at the end of OnCreate. FavoriteFragment and ManageFolderSetsFragment use it as the
    /// snackbar anchor, and SettingsFragment uses it to call Recreate.
    /// </summary>
    public static MainActivity Instance { get; set; }

    public ConsentManager ConsentManager { get; set; }

    protected override int ActivityId => Resource.Layout.ActivityMain;

    #region Views

    [BindView(Resource.Id.viewPager)] private CustomViewPager viewPager;
    [BindView(Resource.Id.bottomNavigation)] private BottomNavigationView bottomNavigation;
    /// <summary>
    /// Public so fragments can anchor snackbars on it through Instance.
    /// </summary>
    [BindView(Resource.Id.coordinatorLayout)] public CoordinatorLayout coordinatorLayout;
    [BindView(Resource.Id.bannerContainer)] private FrameLayout bannerContainer;

    #endregion

    #region ActivityBase

    protected override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        SetToolbar(GetString(Resource.String.menu_categories_title), false);

        ViewModel.ShowInitialViewModelsCommand.Execute();

        // A limit of 5 covers the other four pages from any position. Every tab fragment therefore
        // stays created and its static Instance stays set, which OnPageSelected relies on.
        viewPager.OffscreenPageLimit = 5;
        // Tab changes are driven by the bottom navigation bar, which calls SetCurrentItem in
        // OnNavigationItemSelected.
        viewPager.SetPagingEnabled(false);
        viewPager.AddOnPageChangeListener(this);

        bottomNavigation.SetOnItemSelectedListener(this);

        // For non-pro users, a consent info update is requested before the banner is placed in
        // bannerContainer.
        if (!SettingsService.IsPro)
        {
            ConsentManager = new ConsentManager(this);
            ConsentManager.RequestConsentInfoUpdate();

            SetBannerAd(bannerContainer, ref adView);
        }

        Instance = this;
    }

    #endregion

    #region NavigationBarView.IOnItemSelectedListener
    public bool OnNavigationItemSelected(IMenuItem menuItem)
    {
        // Item ids map to pager positions 0 to 4. An unknown id leaves the pager unchanged but
        // still returns true, which marks the item as selected.
        switch (menuItem.ItemId)
        {
            case Resource.Id.menu_menu:
                // A smoothScroll of false jumps to the page without the scroll animation.
                viewPager.SetCurrentItem(0, false);
                break;
            case Resource.Id.menu_menager:
                viewPager.SetCurrentItem(1, false);
                break;
            case Resource.Id.menu_favorite:
                viewPager.SetCurrentItem(2, false);
                break;
            case Resource.Id.menu_statistics:
                viewPager.SetCurrentItem(3, false);
                break;
            case Resource.Id.menu_settings:
                viewPager.SetCurrentItem(4, false);
                break;
        }

        return true;
    }
    #endregion

    #region ViewPager.IOnPageChangeListener

    public void OnPageScrollStateChanged(int state)
    {
    }

    public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
    {
    }

    /// <summary>
    /// Each case sets the title and, if the fragment's UserVisibleHint setter hid the page's list,
    /// shows the list and replays its layout animation. Instance is dereferenced directly, so that
    /// fragment must already have run OnCreateView.
    /// </summary>
    public void OnPageSelected(int position)
    {
        switch (position)
        {
            case 0:
                SetToolbar(GetString(Resource.String.menu_categories_title), false);

                if (CategoryFragment.Instance.recyclerView.Visibility != ViewStates.Visible)
                {
                    CategoryFragment.Instance.recyclerView.Visibility = ViewStates.Visible;
                    CategoryFragment.Instance.recyclerView.ScheduleLayoutAnimation();
                }
                break;
            case 1:
                SetToolbar(GetString(Resource.String.menu_manage_title), false);

                if (ManageFolderSetsFragment.Instance.recyclerView.Visibility != ViewStates.Visible)
                {
                    ManageFolderSetsFragment.Instance.recyclerView.Visibility = ViewStates.Visible;
                    ManageFolderSetsFragment.Instance.recyclerView.ScheduleLayoutAnimation();
                }
                break;
            case 2:
                SetToolbar(GetString(Resource.String.menu_favorite_title), false);

                if (FavoriteFragment.Instance.recyclerView.Visibility != ViewStates.Visible)
                {
                    FavoriteFragment.Instance.recyclerView.Visibility = ViewStates.Visible;
                    FavoriteFragment.Instance.recyclerView.ScheduleLayoutAnimation();
                }
                break;
            case 3:
                SetToolbar(GetString(Resource.String.menu_statistics_title), false);

                if (StatisticsFragment.Instance.recyclerView.Visibility != ViewStates.Visible)
                {
                    StatisticsFragment.Instance.recyclerView.Visibility = ViewStates.Visible;
                    StatisticsFragment.Instance.recyclerView.ScheduleLayoutAnimation();
                }
                break;
            case 4:
                SetToolbar(GetString(Resource.String.menu_settings_title), false);

                if (SettingsFragment.Instance.recyclerView.Visibility != ViewStates.Visible)
                {
                    SettingsFragment.Instance.recyclerView.Visibility = ViewStates.Visible;
                    SettingsFragment.Instance.recyclerView.ScheduleLayoutAnimation();
                }
                break;
        }

        // Keeps the bottom bar in step with the pager. Position N checks the menu item at index N,
        // so the menu order must match the page order.
        bottomNavigation.Menu.GetItem(position).SetChecked(true);
    }

    #endregion
}

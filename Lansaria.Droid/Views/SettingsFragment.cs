/*
 * Shows the settings list as the fifth tab and recreates the main activity when the view model
 * raises RestartAppEvent. That handler follows the fragment's lifetime, from OnCreate to
 * OnDestroy, instead of the view's, so it stays subscribed while the view is recreated. The tab
 * adds no menu. Leaving it only hides the list, so MainActivity can replay the list's layout
 * animation.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.DroidX.RecyclerView;
using CheeseBind;
using Lansaria.Core.ViewModel;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Lansaria.Droid.Listeners;
using Android.Content;


namespace Lansaria.Droid.Views;

[Register("SettingsFragment")]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, ActivityHostViewModelType = typeof(MainViewModel))]
[MvxTabLayoutPresentation(TabLayoutResourceId = Resource.Id.tabLayout, ViewPagerResourceId = Resource.Id.viewPager, FragmentHostViewType = typeof(MainActivity))]
public class SettingsFragment : BaseFragment<SettingsViewModel>
{
    protected override int FragmentId => Resource.Layout.FragmentSettings;

    #region Views

    [BindView(Resource.Id.recyclerView)] public MvxRecyclerView recyclerView;

    #endregion

    public static SettingsFragment Instance { get; set; }

    #region Fragment

    public override void OnCreate(Bundle savedInstanceState)
    {
        base.OnCreate(savedInstanceState);

        ViewModel.RestartAppEvent += RestartAppEvent_Handler;
    }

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
                // Only hiding matters; MainActivity.OnPageSelected makes the list visible again.
                if (!value) recyclerView.Visibility = ViewStates.Invisible;
            }
        }
    }

    public override void OnDestroy()
    {
        // Pairs with the subscription in OnCreate, so a destroyed fragment is not called back.
        ViewModel.RestartAppEvent -= RestartAppEvent_Handler;

        base.OnDestroy();
    }

    #endregion

    #region EventHandler

    private void RestartAppEvent_Handler(object sender, System.EventArgs e)
    {
        // RunOnUiThread keeps Recreate on the UI thread whichever thread raised the event.
        // Activity and MainActivity.Instance are both dereferenced, so the fragment must still be
        // attached.
        Activity.RunOnUiThread(() =>
        {
            MainActivity.Instance.Recreate();
        });
    }

    #endregion
}

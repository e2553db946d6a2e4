/*
 * Shows an MvvmCross-bound recycler list for StatisticsAnswersViewModel in portrait, with the
 * toolbar titled by the view model's set name.
 */
using Android.App;
using Android.Content.PM;
using CheeseBind;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;

namespace Lansaria.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleInstance)]
    public class StatisticsAnswersActivity : BaseActivity<StatisticsAnswersViewModel>
    {
        protected override int ActivityId => Resource.Layout.activity_statistics_answers;

        [BindView(Resource.Id.recyclerView)]
        private MvxRecyclerView recyclerView;

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);

            // The view model's Model must already be set when base.OnCreate returns, because
            // SetName is read here right away.
            this.SetToolbar(ViewModel.Model.SetName);
            this.OptimizeRecyclerView(recyclerView);
        }
    }
}

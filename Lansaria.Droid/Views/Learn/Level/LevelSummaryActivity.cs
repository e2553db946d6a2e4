/*
 * Shows a level result screen where a circular bar fills from zero to the achieved percentage over
 * about one second. A 10 ms timer drives it, and each tick updates the view model's percentage
 * text and the bar colour. A result of exactly 100 also launches confetti. A favourite icon in the
 * toolbar menu toggles the set's favourite state. When the view model raises its ad event, an
 * interstitial ad is shown if one is available; otherwise the close command runs at once.
 */
using Android.Content.PM;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using CheeseBind;
using Lansaria.Core;
using ME.Tankery.Lib.Circularseekbar;
using MvvmCross;
using NL.Daltevio.Konfetti;
using NL.Daltevio.Konfetti.Models;
using System.Timers;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Listeners;
using AndroidX.Core.View;
using Microsoft.Extensions.Logging;
using System;

namespace Lansaria.Droid.Views.Learn.Level
{
    [Activity(
        ScreenOrientation = ScreenOrientation.Portrait,
        LaunchMode = LaunchMode.SingleTop,
        WindowSoftInputMode = SoftInput.AdjustNothing)]
	public class LevelSummaryActivity : BaseActivity<LevelSummaryViewModel>, IMenuProvider
    {
        /// <summary>
        /// Tick counter: the animation runs for loadProgressTime ticks, and the next tick finishes
        /// it.
        /// </summary>
        private int currentProgressTime = 0;
        private System.Timers.Timer? progressTimer;
        private int progressValue = 0;
        private double progress = 0;
        private readonly int loadProgressTime = 100;
#pragma warning disable CS8618 
        [BindView(Resource.Id.circularSeekBar)]
        private CircularSeekBar? circularSeekBar;
        protected override int ActivityId => Resource.Layout.activity_level_summary;

        protected override void OnCreate(Bundle? bundle)
        {
            base.OnCreate(bundle);

            this.AddMenuProvider(this);

            SetToolbar("Podsumowanie", true);

            circularSeekBar!.Max = 10000;
            circularSeekBar.Progress = 0;

            // Per-tick step in bar units, where Max 10000 is percent times 100. For a result of
            // 87.5, (int)8750 / 100 = 87, so after 100 ticks the bar reaches 8700. Integer
            // division can leave the bar just short of the exact result.
            progressValue = (int)(ViewModel.PercentageResult * 100) / loadProgressTime;
            progressTimer = new System.Timers.Timer
            {
                Interval = 10
            };
            progressTimer.Elapsed += ProgressTimer_Elapsed;

            progressTimer.Start();

            if (ViewModel.PercentageResult == 100)
                ShowKonfetti();

            ViewModel.ShowAdEvent += ShowAdEvent_Handler;
        }

        protected override void OnDestroy()
        {
            this.RemoveMenuProvider(this);
            // Disposing the timer stops further ticks, and the ad handler is removed so it cannot
            // fire on this destroyed activity.
            progressTimer?.Dispose();

            ViewModel.ShowAdEvent -= ShowAdEvent_Handler;
            base.OnDestroy();
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                inflater.Inflate(Resource.Menu.menu_image, menu);

                AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.ic_favorite)!.Icon!, ViewModel.SetEntity.IsFavorite ? Color.Red : Color.Gray);
            }
            catch(Exception e) { Android.Util.Log.Error(TAG, e.Message); }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if(item.ItemId == Resource.Id.ic_favorite)
            {
                    ViewModel.UpdateFavoriteState();
                    AndroidHelper.SetColorFilter(item.Icon!, ViewModel.SetEntity?.IsFavorite == true ? Color.Red : Color.Gray);

                    return true;
            }

            return false;
        }

        /// <summary>
        /// This runs on a timer thread, so changes to the seek bar are posted with RunOnUiThread.
        /// Ticks 1 to 100 advance the bar. From tick 101 the timer is stopped and the label shows
        /// the rounded exact result.
        /// </summary>
        private void ProgressTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            if (++currentProgressTime > loadProgressTime)
            {
                if (progressTimer!.Enabled)
                    progressTimer!.Stop();
                ViewModel.ProgressValue = $"{(int)Math.Round(ViewModel.PercentageResult)} %";

                RunOnUiThread(() =>
                {
                    // Colour index is percent divided by 3.125: 50 % picks index 16 and 100 %
                    // picks index 32.
                    circularSeekBar!.CircleProgressColor = (int)Color.ParseColor(AndroidHelper.ProgressColors![(int)(progress / 3.125)]);
                });
            }
            else
            {
                // Progress is read before this tick's step is added, so the label trails the bar
                // by one step.
                progress = circularSeekBar!.Progress / 100.0;
                ViewModel.ProgressValue = $"{Math.Round(progress)} %";
                RunOnUiThread(() =>
                {
                    this.circularSeekBar!.Progress += progressValue;
                    this.circularSeekBar!.CircleProgressColor = (int)Color.ParseColor(AndroidHelper.ProgressColors![(int)(progress / 3.125)]);
                });
            }
        }

        private void ShowKonfetti()
        {
            // Called only for a perfect score; any failure while building the effect is logged and
            // ignored.
            try
            {
                var konfettiView = FindViewById<KonfettiView>(Resource.Id.konfettiView);

                var displayMetrics = new Android.Util.DisplayMetrics();
                WindowManager!.DefaultDisplay!.GetMetrics(displayMetrics);

                var displayWidthPixels = displayMetrics.WidthPixels;
                var displayHeightPixels = displayMetrics.HeightPixels;

                konfettiView!.Build()
                    .AddColors((int)Color.BlueViolet, (int)Color.Violet, (int)Color.DarkViolet)
                    .SetDirection(0.0, 359.0)
                    .SetSpeed(1f, 5f)
                    .SetFadeOutEnabled(true)
                    .SetTimeToLive(2000L)
                    .AddShapes(Shape.Rect, Shape.Circle)
                    .AddSizes(new Size(12, 5f))
                    .SetPosition(displayWidthPixels / 2, displayHeightPixels / 3)
                    .SetPosition(-50f, new Java.Lang.Float(displayWidthPixels + 50f), -50f, new Java.Lang.Float(-50f))
                    .StreamFor(300, 3000L);
            }
            catch (Exception e) { ViewModel.logger.LogError(e, ""); }
        }

        private void ShowAdEvent_Handler(object sender, EventArgs e)
        {
            RunOnUiThread(()=>
            {
                // If no ad is available the screen closes straight away; otherwise CloseCommand is
                // handed to the ad callback.
                if (!MainApplication.InterstitialAdManager.ShowAdIfAvailable(new FullScreenContentCallback(ViewModel.CloseCommand)))
                    ViewModel.CloseCommand.Execute();
            });
        }
    }
}

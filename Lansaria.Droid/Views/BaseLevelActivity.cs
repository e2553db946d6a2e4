/*
 * Shared screen logic for question-by-question learning levels. On creation it sets up a
 * horizontal progress list that ignores touches, starts the speech manager, registers the favorite
 * menu, and subscribes to the view model's next-question and speak-correct-answer events;
 * OnDestroy unsubscribes them. Each next-question event runs the virtual SetNextQuestion.
 * Subclasses override it to load a question and then call this base version to scroll the progress
 * list and reset the speech rate. Leaving with Back or Up after the first question waits for
 * confirmation, and non-pro users get a banner ad.
 */
using Android.Content.PM;
using Android.Media;
using Android.Media.Session;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using CheeseBind;
using Google.Android.Material.AppBar;
using Google.Android.Material.ProgressIndicator;
using Google.Android.Material.Switch;
using Lansaria.Core;
using Lansaria.Core.Languages;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Listeners;
using MvvmCross.DroidX.RecyclerView;
using System;
using ToolbarControl = AndroidX.AppCompat.Widget.Toolbar;

namespace Lansaria.Droid.Views
{
    public abstract class BaseLevelActivity<T> : BaseActivity<T>, View.IOnTouchListener, IMenuProvider where T : class, MvvmCross.ViewModels.IMvxViewModel
    {
        /// <summary>
        /// Null when the view model is not a BaseLevelViewModel; the members here dereference it.
        /// </summary>
        public BaseLevelViewModel BaseLevelViewModel { get => ViewModel as BaseLevelViewModel; }

        /// <summary>
        /// Shared with subclasses, which speak questions through it; Init runs in OnCreate.
        /// </summary>
        protected SpeakManager speakManager = new SpeakManager();

        MvxRecyclerView progressRecyclerView;
        private Android.Gms.Ads.AdView adView;
        
        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // Looked up after base.OnCreate because the layout is set there.
            progressRecyclerView = FindViewById<MvxRecyclerView>(Resource.Id.progressRecyclerView);
            SetProgressRecyclerView(progressRecyclerView);
            OptimizeRecyclerView(progressRecyclerView);
            speakManager.Init();

            // Routes option-menu creation and clicks to OnCreateMenu and OnMenuItemSelected below.
            AddMenuProvider(this);

            BaseLevelViewModel.SetNextQuestionEvent += SetNextQuestionEvent_Handler;
            BaseLevelViewModel.SpeakCorrectAnswer += SpeakCorrectAnswer_Handler;

            // Pro users get no banner, and adView stays null.
            if(!Lansaria.Services.SettingsService.IsPro)
            {
                SetBannerAd(FindViewById<Android.Widget.FrameLayout>(Resource.Id.bannerContainer), ref adView);
            }
        }

        public override void OnBackPressed()
        {
            // At QuestionIndex 0 Back leaves at once. Otherwise leaving waits for the popup's OK,
            // and the cancel action does nothing.
            if(BaseLevelViewModel.QuestionIndex > 0)
            {
                BaseLevelViewModel.ShowPopup("Informacja", "Jestes pewien że chcesz opuścić naukę? Postęp nie zostanie zapisany.", "OK", () => 
                {
                    base.OnBackPressed();
                },
                "ANULUJ", () => { },
                true);
            }
            else
            {
                base.OnBackPressed();
            }
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // Only Up with progress past the first question is intercepted; other items, and Up at
            // index 0, fall through to BaseActivity, which finishes.
            if (item.ItemId == Android.Resource.Id.Home && BaseLevelViewModel.QuestionIndex > 0)
            {
                BaseViewModel.ShowPopup("Informacja", "Jestes pewien że chcesz opuścić naukę? Postęp nie zostanie zapisany.", "OK", () =>
                {
                    Finish();
                },
                "ANULUJ", () => { },
                true);
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            RemoveMenuProvider(this);
            BaseLevelViewModel.SetNextQuestionEvent -= SetNextQuestionEvent_Handler;
            BaseLevelViewModel.SpeakCorrectAnswer -= SpeakCorrectAnswer_Handler;
        }

        public void OnCreateMenu(IMenu menu, MenuInflater inflater)
        {
            try
            {
                inflater.Inflate(Resource.Menu.menu_set, menu);
                // Red when the set is a favorite, gray otherwise; a failure here, such as a null
                // SetEntity, is logged and the icon stays untinted.
                AndroidHelper.SetColorFilter(menu.FindItem(Resource.Id.menu_favorite).Icon, BaseLevelViewModel.SetEntity.IsFavorite ? Android.Graphics.Color.Red : Android.Graphics.Color.Gray);
            }
            catch (Exception e)
            {
                Android.Util.Log.Error(TAG, e.Message);
            }
        }

        public bool OnMenuItemSelected(IMenuItem item)
        {
            if (item.ItemId == Resource.Id.menu_favorite)
            {
                BaseLevelViewModel.UpdateFavoriteState();
                // The null-conditional check shows gray for a null SetEntity instead of throwing.
                AndroidHelper.SetColorFilter(item.Icon, BaseLevelViewModel.SetEntity?.IsFavorite == true ? Android.Graphics.Color.Red : Android.Graphics.Color.Gray);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Consumes every touch on the progress list so the user cannot scroll it; only
        /// SetNextQuestion moves it.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            return true;
        }

        protected void SetProgressRecyclerView(MvxRecyclerView recyclerView)
        {
            recyclerView.SetLayoutManager(new LinearLayoutManager(this, LinearLayoutManager.Horizontal, false));
            recyclerView.SetOnTouchListener(this);
        }

        #region Set Next Question
        protected virtual void SetNextQuestion()
        {
            // Scrolls two positions past the current index so upcoming entries come into view;
            // index 3, for example, scrolls to position 5.
            progressRecyclerView.SmoothScrollToPosition(BaseLevelViewModel.QuestionIndex + 2);
            // Resets speech to normal rate; the speech and write levels lower it again after
            // speaking.
            speakManager.SetSpeechRate(1f);
        }
        #endregion

        #region Event Handlers
        void SetNextQuestionEvent_Handler(object sender, EventArgs e)
        {
            SetNextQuestion();
        }
        
        void SpeakCorrectAnswer_Handler(object sender, EventArgs e)
        {
            // Speaks the view model's correct answer in English after a delay.
            speakManager.SpeakENWithDelay(BaseLevelViewModel.CorrectAnswer);
        }        
        #endregion
    }
}

/*
 * Listening level: each question is spoken aloud and answered from a list. SetNextQuestion loads
 * the next question and answers, then speaks the question in Polish or English according to the
 * question model. The question button replays it.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using CheeseBind;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;
using System;
using ToolbarControl = AndroidX.AppCompat.Widget.Toolbar;

namespace Lansaria.Droid.Views
{
    [ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = SoftInput.StateHidden)]
    public class ListenLevelActivity : BaseLevelActivity<ListenLevelViewModel>, View.IOnTouchListener
    {
        [BindView(Resource.Id.answersRecyclerView)]
        MvxRecyclerView answersRecyclerView;

        protected override int ActivityId => Resource.Layout.activity_listen_level;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar("Nauka ze słuchu", true);
            OptimizeRecyclerView(answersRecyclerView);
            // Runs after base.OnCreate has bound the views and subscribed to SetNextQuestionEvent.
            ViewModel.InitData();
        }

        protected override void SetNextQuestion()
        {
            // A false result leaves the screen unchanged: no scroll and no speech.
            if(!ViewModel.SetQuestionAndAnswers())
            {
                return;
            }

            // The base scroll and rate reset run first, so the question is spoken at rate 1.
            base.SetNextQuestion();

            if (ViewModel.QuestionModel.IsQuestionInPolish)
            {
                speakManager.SpeakPL(ViewModel.Question);
            }
            else
            {
                speakManager.SpeakEN(ViewModel.Question);
            }
        }

        #region Event Handlers
        [OnClick(Resource.Id.questionButton)]
        void QuestionButton_Click(object sender, EventArgs e) 
        {
            // Replays the question through SpeakENWithDelay.
            speakManager.SpeakENWithDelay(ViewModel.Question);
        }
        #endregion
    }
}

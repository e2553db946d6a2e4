/*
 * Quiz level screen. After the base level setup it sets the toolbar title, prepares the answer
 * list and loads the view model data. Each next-question signal fills the question and answers,
 * advances the progress strip and reads the question aloud in Polish or English according to its
 * language flag.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using CheeseBind;
using Lansaria.Core.ViewModel;
using MvvmCross.DroidX.RecyclerView;
using System;
using ToolbarControl = AndroidX.AppCompat.Widget.Toolbar;

namespace Lansaria.Droid.Views
{
    /// <summary>
    /// Multiple-choice quiz; the question is read in its own language when it appears and when it
    /// is tapped.
    /// </summary>
    [ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateHidden)]
    public class QuizLevelActivity : BaseLevelActivity<QuizLevelViewModel>
    {
        [BindView(Resource.Id.answersRecyclerView)]
        MvxRecyclerView answersRecyclerView;

        protected override int ActivityId => Resource.Layout.activity_quiz_level;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar("Quiz", true);
            OptimizeRecyclerView(answersRecyclerView);
            // InitData runs after the base OnCreate has subscribed to the next-question event, so
            // any such event it raises is already handled here.
            ViewModel.InitData();
        }

        protected override void SetNextQuestion()
        {
            // False means no question was set, so the progress bar and speech stay as they are.
            if(!ViewModel.SetQuestionAndAnswers())
            {
                return;
            }

            // The base call scrolls the progress strip and resets the speech rate to 1, so the
            // question below is read at normal speed.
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
            // Replay follows the same language rule as SetNextQuestion but uses the delayed speak
            // calls.
            if(ViewModel.QuestionModel.IsQuestionInPolish)
            {
                speakManager.SpeakPLWithDelay(ViewModel.Question);
            }
            else
            {
                speakManager.SpeakENWithDelay(ViewModel.Question);
            }                       
        } 
        #endregion
    }
}

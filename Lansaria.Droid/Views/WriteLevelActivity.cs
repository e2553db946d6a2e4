/*
 * Writing level: the Polish question is spoken and the user types the answer. The keyboard's Done
 * action stands in for the check or continue button, whichever the view model shows.
 * SetNextQuestion focuses the field and shows the keyboard before loading the question. It then
 * scrolls the progress list and speaks the question at a slow rate. The editor handler is attached
 * in OnCreate and removed in OnDestroy.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using AndroidX.AppCompat.Widget;
using CheeseBind;
using Lansaria.Core.ViewModel;
using Lansaria.Droid.Views;
using System;
using ToolbarControl = AndroidX.AppCompat.Widget.Toolbar;

namespace Lansaria.Droid.Views
{
    [ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop)]
    public class WriteLevelActivity : BaseLevelActivity<WriteLevelViewModel>
    {
        [BindView(Resource.Id.responseEditText)]
        Android.Widget.EditText responseEditText;

        protected override int ActivityId => Resource.Layout.activity_write_level;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar("Nauka pisania", true);
            responseEditText.EditorAction += ResponseEditText_EditorAction;
            // Runs after the editor handler is attached and base.OnCreate has subscribed to
            // SetNextQuestionEvent.
            ViewModel.InitData();
        }

        protected override void OnDestroy()
        {
            responseEditText.EditorAction -= ResponseEditText_EditorAction;
            base.OnDestroy();
        }

        protected override void SetNextQuestion()
        {
            RunOnUiThread(() =>
            {
                responseEditText.RequestFocus();
            });

            // Focus and keyboard are set before SetQuestion, so they apply even when no question
            // is loaded.
            ShowSoftKeyboard();            

            if (!ViewModel.SetQuestion())
            {
                return;
            }

            base.SetNextQuestion();
            speakManager.SpeakPL(ViewModel.Question);
            speakManager.SetSpeechRate(0.3f);
        }

        #region Event Handlers       
        void ResponseEditText_EditorAction(object sender, Android.Widget.TextView.EditorActionEventArgs e)
        {
            if(e.ActionId == Android.Views.InputMethods.ImeAction.Done)
            {
                // Check takes precedence over continue; if neither button is visible, Done does
                // nothing.
                if(ViewModel.IsCheckButtonVisible)
                {
                    ViewModel.CheckAnswerCommand.Execute();
                }
                else if(ViewModel.IsContinueButtonVisible)
                {
                    ViewModel.SetNextQuestionCommand.Execute();
                }
            }
        }

        [OnClick(Resource.Id.questionButton)]
        void QuestionCardView_Click(object sender, EventArgs e)
        {
            // Same rule as the speech level: the English answer once it is revealed, otherwise the
            // Polish question.
            if(ViewModel.IsCorrectAnswerVisible)
            {
                speakManager.SpeakENWithDelay(ViewModel.QuestionModel.EnglishValue);
            }
            else
            {
                speakManager.SpeakPLWithDelay(ViewModel.Question);
            }
            
        } 
        #endregion
    }
}

/*
 * Pronunciation level: the Polish question is spoken and the user answers by voice through the
 * system speech recognizer set to English. The speech button starts recognition with request code
 * 1, whose result goes to CheckAnswer. The try-again button uses code 2, whose result goes to
 * CheckSecondAnswer. OnActivityResult routes each result by that code, passing the first
 * recognized text. This layout is the one BaseActivity plays no opening fade for.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Speech;
using AndroidX.AppCompat.Widget;
using CheeseBind;
using Google.Android.Material.Button;
using Java.Util;
using Lansaria.Core.ViewModel;
using System;
using System.Collections.Generic;
using ToolbarControl = AndroidX.AppCompat.Widget.Toolbar;

namespace Lansaria.Droid.Views
{
    [ActivityAttribute(ScreenOrientation = ScreenOrientation.Portrait, LaunchMode = LaunchMode.SingleTop, WindowSoftInputMode = Android.Views.SoftInput.StateHidden)]
    public class SpeechLevelActivity : BaseLevelActivity<SpeechLevelViewModel>
    {
        protected override int ActivityId => Resource.Layout.activity_speech_level;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetToolbar("Nauka wymowy", true);
            ViewModel.InitData();
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Cancelled recognition or missing data is ignored, and the question stays open.
            if (resultCode == Result.Ok && data != null)
            {
                // The recognizer orders results by confidence, so index 0 is its best guess.
                IList<String> recognizedTexts = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults);

                switch (requestCode)
                {
                    case 1:
                        ViewModel.CheckAnswer(recognizedTexts[0]);
                        break;
                    case 2:
                        ViewModel.CheckSecondAnswer(recognizedTexts[0]);
                        break;
                }
            }
        }

        protected override void SetNextQuestion()
        {
            if(!ViewModel.SetQuestion())
            {
                return;
            }

            base.SetNextQuestion();
            speakManager.SpeakPL(ViewModel.Question);
            // Drops the rate to 0.3 after the base reset it to 1.
            speakManager.SetSpeechRate(0.3f);
        }

        #region Event Handlers
        
        [OnClick(Resource.Id.questionButton)]
        void QuestionButton_Click(object sender, EventArgs e)
        {
            // Once the answer is shown the button speaks the English answer; before that it
            // repeats the Polish question.
            if(ViewModel.IsCorrectAnswerVisible)
            {
                speakManager.SpeakENWithDelay(ViewModel.QuestionModel.EnglishValue);
            }
            else
            {
                speakManager.SpeakPLWithDelay(ViewModel.Question);
            }                
        }

        [OnClick(Resource.Id.speechButton)]
        void SpeechButton_Click(object sender, EventArgs e) 
		{
            ProcessSpeech(1);
		}

        [OnClick(Resource.Id.tryAgainButton)]
        void TryAgainButton_Click(object sender, EventArgs e)
        {
            ProcessSpeech(2);
        }

        void ProcessSpeech(int code)
        {
            // Free-form recognition in English.
            Intent intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
            intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
            intent.PutExtra(RecognizerIntent.ExtraLanguage, Locale.English.ToString());

            // Starts only if some app can handle speech recognition; otherwise a toast is shown.
            if (intent.ResolveActivity(PackageManager) != null)
            {
                StartActivityForResult(intent, code);
            }
            else
            {
                Android.Widget.Toast.MakeText(this, "Your Device Don't Support Speech Input", Android.Widget.ToastLength.Short).Show();
            }
        }
        #endregion
    }
}

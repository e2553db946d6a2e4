/*
 * Speaks text aloud through two Android TextToSpeech engines, one Polish and one English, held in
 * static fields so that every instance shares them. Init must run before any speech. It builds
 * both engines, and each engine's listener sets that engine's language once the engine reports
 * that it is ready. Starting speech in either language first stops both engines, so only one
 * utterance plays at a time.
 */
using Android.Content;
using Android.Runtime;
using Lansaria.Services;
using MvvmCross;
using Microsoft.Extensions.Logging;
using System;
using Android.Speech.Tts;
using Java.Lang;
using Microsoft.Maui.ApplicationModel;
using Java.Util;

namespace Lansaria.Droid.Services
{
    public class SpeakService : ISpeakService
    {
        /// <summary>
        /// These exact instances are handed to the listeners and compared by reference in OnInit.
        /// </summary>
        private static readonly Locale _englishLocale = Locale.English;
        private static readonly Locale _polishLocale = new Locale("pl");
        private static TextToSpeech ttsPl;
        private static TextToSpeech ttsEn;

        public SpeakService()
        {
        }

        public void Init()
        {
            // Engines of an earlier Init are shut down, so they release their service and context.
            ttsPl?.Shutdown();
            ttsEn?.Shutdown();
            ttsPl = new TextToSpeech(Platform.CurrentActivity, new TextToSpeechInitListener(_polishLocale));
            ttsEn = new TextToSpeech(Platform.CurrentActivity, new TextToSpeechInitListener(_englishLocale));
        }

        public void SpeakOutEN(string text, float speechRate)
        {
            // Either engine may be talking, so both are stopped; QueueMode.Flush then also drops
            // anything still queued on the engine about to speak.
            if (ttsEn.IsSpeaking || ttsPl.IsSpeaking)
                StopSpeak();

            // The rate is set on each call: 1.0 is the engine's normal speed and 2.0 is twice as
            // fast.
            ttsEn.SetSpeechRate(speechRate);
            ttsEn.Speak(text, QueueMode.Flush, null, null);
        }

        public void SpeakOutPL(string text, float speechRate)
        {
            if (ttsEn.IsSpeaking || ttsPl.IsSpeaking)
                StopSpeak();

            ttsPl.SetSpeechRate(speechRate);
            ttsPl.Speak(text, QueueMode.Flush, null, null);
        }

        private void StopSpeak()
        {
            ttsPl.Stop();
            ttsEn.Stop();
        }

        private class TextToSpeechInitListener : Java.Lang.Object, TextToSpeech.IOnInitListener
        {
            private readonly IPopupService _popupService;
            private readonly ILogger _logger;
            private readonly Java.Util.Locale _locale;

            public TextToSpeechInitListener(Java.Util.Locale locale)
            {
                _popupService = Mvx.IoCProvider.Resolve<IPopupService>();
                var loggerFactory = Mvx.IoCProvider.Resolve<ILoggerFactory>();
                _logger = loggerFactory.CreateLogger(GetType().Name);
                _locale = locale;
            }

            public void OnInit([GeneratedEnum] OperationResult status)
            {
                if (status == OperationResult.Success)
                {
                    // Comparing by reference with the static Polish locale decides which engine
                    // this listener belongs to.
                    var result = _locale == _polishLocale ? ttsPl.SetLanguage(_locale) : ttsEn.SetLanguage(_locale);
                    // Missing voice data or an unsupported language shows an informational popup
                    // with one close button, because the null second button text hides the other
                    // button. Other results, such as a country or variant mismatch, are accepted.
                    if (result == LanguageAvailableResult.MissingData || result == LanguageAvailableResult.NotSupported)
                    {
                        _popupService.ShowPopup("Informacja", $"Brak zainstalowanego lektora ({_locale.DisplayName}) na urządzeniu, aby dowiedzieć się więcej przejdź do ustawień aplikacji.", "ZAMKNIJ", () => { }, null, null);
                    }
                }
                else
                {
                    // A failed start is only logged; later speak calls still use this engine.
                    _logger.LogError("TextToSpeech initilization Failed!");
                }
            }
        }
    }
}

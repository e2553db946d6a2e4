/*
 * Plays short feedback sounds for answers, obeys the sound setting, and keeps at most one
 * MediaPlayer alive. Each call releases the previous player before it creates a new one from a raw
 * resource. Errors go to both the Android log and the ILogger.
 */
using Android.App;
using Android.Media;
using static Lansaria.Models.Enums;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using System;

namespace Lansaria.Droid.Services
{
    public class SoundService : ISoundService
    {
        private readonly ILogger _logger;
        MediaPlayer soundPlayer;

        /// <summary>
        /// Read on every use, so each player is created against whichever activity is current.
        /// </summary>
        public Activity Context
        {
            get { return Microsoft.Maui.ApplicationModel.Platform.CurrentActivity; }
        }

        public SoundService()
        {
            var loggerFactory = MvvmCross.Mvx.IoCProvider.Resolve<ILoggerFactory>();
            _logger = loggerFactory.CreateLogger(GetType().Name);
        }

        public void PlaySound(SoundType soundType)
        {
            try
            {
                if (!SettingsService.IsSoundsEnabled)
                    return;

                // The stop comes before the switch, so even a sound type with no case cuts off the
                // sound that is still playing.
                StopPlaying();
                switch (soundType)
                {
                    case SoundType.Correct:
                        soundPlayer = MediaPlayer.Create(Context, Resource.Raw.pop);
                        soundPlayer.Start();
                        break;
                    case SoundType.Incorrect:
                        soundPlayer = MediaPlayer.Create(Context, Resource.Raw.remove);
                        soundPlayer.Start();
                        break;
                }
            }
            catch (Exception ex)
            {
                Android.Util.Log.Error("SoundService", ex.Message);
                _logger.LogError(ex, "");
            }
        }

        private void StopPlaying()
        {
            if (soundPlayer != null)
            {
                soundPlayer.Stop();
                // Release frees the native player, and the field is cleared so a second
                // StopPlaying does nothing.
                soundPlayer.Release();
                soundPlayer = null;
            }
        }
    }
}

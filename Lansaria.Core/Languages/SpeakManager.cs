using Lansaria.Services;
using MvvmCross;

namespace Lansaria.Core.Languages;

/// <summary>
/// Speaks Polish and English words through the registered ISpeakService at the rate set last.
/// </summary>
public class SpeakManager
{
    /// <summary>
    /// The pause before the WithDelay forms speak, so a sound or a screen change comes first.
    /// </summary>
    private const int SPEAK_DELAY = 500;

    private ISpeakService _speakService;
    private float _speechRate = 1f;

    /// <summary>
    /// Must run before anything is spoken.
    /// </summary>
    public void Init()
    {
        _speakService = Mvx.IoCProvider.Resolve<ISpeakService>();
        _speakService.Init();
    }

    public void SetSpeechRate(float speechRate) => _speechRate = speechRate;

    public void SpeakEN(string text) => _speakService.SpeakOutEN(text, _speechRate);

    public void SpeakPL(string text) => _speakService.SpeakOutPL(text, _speechRate);

    public void SpeakENWithDelay(string text) => Task.Delay(SPEAK_DELAY).ContinueWith(_ => SpeakEN(text));

    public void SpeakPLWithDelay(string text) => Task.Delay(SPEAK_DELAY).ContinueWith(_ => SpeakPL(text));
}

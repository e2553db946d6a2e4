/*
 * Text-to-speech with an Init method and separate SpeakOutEN and SpeakOutPL calls; speech rate
 * defaults to 1.0.
 */
namespace Lansaria.Services
{
    public interface ISpeakService
    {
        void Init();
        void SpeakOutEN(string text, float speechRate=1.0f);
        void SpeakOutPL(string text, float speechRate = 1.0f);
    }
}

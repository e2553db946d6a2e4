// Plain stand-in of Android's graphics, media and text-to-speech (no Android here): colours are
// real values; nothing is drawn or played, and the speech engine keeps what it is asked to say.
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        private readonly int argb;

        public Color(int argb)
        {
            this.argb = argb;
        }

        public Color(byte r, byte g, byte b, byte a = 255) : this(a << 24 | r << 16 | g << 8 | b)
        {
        }

        public static Color White => new(unchecked((int)0xFFFFFFFF));
        public static Color Red => new(unchecked((int)0xFFFF0000));
        public static Color Gray => new(unchecked((int)0xFF808080));
        public static Color BlueViolet => new(unchecked((int)0xFF8A2BE2));
        public static Color Violet => new(unchecked((int)0xFFEE82EE));
        public static Color DarkViolet => new(unchecked((int)0xFF9400D3));

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public int ToArgb() => argb;

        public static implicit operator int(Color color) => color.argb;

        /// <summary>
        /// "#RRGGBB" or "#AARRGGBB"; anything else throws, as on a device.
        /// </summary>
        public static Color ParseColor(string colorString)
        {
            var hex = colorString.TrimStart('#');
            // Colour names such as red are rejected here, though Android's parseColor accepts a
            // small set of them.
            if (!colorString.StartsWith('#') || (hex.Length != 6 && hex.Length != 8))
                throw new Java.Lang.Exception("Unknown color");
            var value = Convert.ToUInt32(hex, 16);
            return new Color(unchecked((int)(hex.Length == 6 ? 0xFF000000 | value : value)));
        }

        public override string ToString() => $"#{argb:X8}";
    }

    public class Rect : Java.Lang.Object
    {
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class PorterDuffColorFilter(Color color) : ColorFilter
    {
        public Color Color { get; } = color;
    }

    /// <summary>
    /// The blend mode is dropped here; Android's filter keeps it.
    /// </summary>
    public class BlendModeColorFilter(Color color, BlendMode mode) : PorterDuffColorFilter(color)
    {
    }

    public enum BlendMode
    {
        SrcAtop,
    }

    public static class PorterDuff
    {
        public enum Mode
        {
            SrcAtop,
        }
    }

    public class ColorMatrix : Java.Lang.Object
    {
        public float Saturation { get; private set; } = 1;

        public void SetSaturation(float sat) => Saturation = sat;
    }

    public class ColorMatrixColorFilter(ColorMatrix matrix) : ColorFilter
    {
        public ColorMatrix Matrix { get; } = matrix;
    }
}

namespace Android.Graphics.Drawables
{
    public class ColorDrawable(Color color) : Drawable
    {
        public Color Color { get; } = color;
    }

    public class Drawable : Java.Lang.Object
    {
        /// <summary>
        /// The drawable resource it was made from, if any.
        /// </summary>
        public string Name { get; init; }

        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(ColorFilter colorFilter) => ColorFilter = colorFilter;

        /// <summary>
        /// The mode is ignored here, and only the colour is kept in a PorterDuffColorFilter.
        /// </summary>
        public void SetColorFilter(Color color, PorterDuff.Mode mode) => ColorFilter = new PorterDuffColorFilter(color);
    }
}

namespace Android.Media
{
    /// <summary>
    /// Plays nothing; the sound it was made for is kept.
    /// </summary>
    public class MediaPlayer : Java.Lang.Object
    {
        public static readonly List<string> Played = new();
        private string sound;

        public static MediaPlayer Create(Context context, int resid) => new() { sound = context.Resources.GetName(resid).Name };

        public void Start() => Played.Add(sound);

        public void Stop()
        {
        }

        public void Release()
        {
        }
    }
}

namespace Android.Speech.Tts
{
    public enum OperationResult
    {
        Error = -1,
        Success = 0,
    }

    public enum QueueMode
    {
        Flush = 0,
        Add = 1,
    }

    public enum LanguageAvailableResult
    {
        MissingData = -1,
        NotSupported = -2,
        Available = 0,
    }

    /// <summary>
    /// Speaks nothing and keeps what it was asked to say; it reports success on init.
    /// </summary>
    public class TextToSpeech : Java.Lang.Object
    {
        public static readonly List<string> Spoken = new();
        private Java.Util.Locale language;

        public TextToSpeech(Context context, IOnInitListener listener)
        {
            AndroidHost.Post(() => listener.OnInit(OperationResult.Success));
        }

        /// <summary>
        /// Always false here, even right after Speak.
        /// </summary>
        public bool IsSpeaking => false;
        public float SpeechRate { get; private set; } = 1;

        public LanguageAvailableResult SetLanguage(Java.Util.Locale loc)
        {
            language = loc;
            // Every locale is reported Available here; Android can answer MissingData or
            // NotSupported.
            return LanguageAvailableResult.Available;
        }

        public OperationResult SetSpeechRate(float speechRate)
        {
            SpeechRate = speechRate;
            return OperationResult.Success;
        }

        public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId)
        {
            lock (Spoken)
                Spoken.Add($"{language?.Language}: {text}");
            return OperationResult.Success;
        }

        public OperationResult Stop() => OperationResult.Success;

        public void Shutdown()
        {
        }

        public interface IOnInitListener
        {
            void OnInit([GeneratedEnum] OperationResult status);
        }
    }
}

using MvvmCross.ViewModels;

namespace Lansaria.Core;

public static class Constants
{
    /// <summary>
    /// Version of the bundled vocabulary; a stored version below it imports the data again.
    /// </summary>
    public const int REQUIRED_VERSION = 1;

    public const int VOICE_RECOGNIZER_ID = 100;

    /// <summary>
    /// Opens the screen as the only one on the back stack.
    /// </summary>
    public static IMvxBundle ClearBackStackBundle => new MvxBundle(new Dictionary<string, string> { { "ClearBackStack", "True" } });
}

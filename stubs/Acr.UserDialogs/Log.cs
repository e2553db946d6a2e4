// Plain stand-in of the library's log (Acr.UserDialogs isn't served here): errors go to the
// standard error.
namespace Acr.UserDialogs.Infrastructure;

public static class Log
{
    public static void Error(string tag, string message) => Console.Error.WriteLine($"E/{tag}: {message}");
}

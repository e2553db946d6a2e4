// Example start: does the device's part for the Android app (Lansaria.Droid) on the stand-in of Android. The
// data folder given on the command line is the app's files dir; the app starts from its own
// Application and launcher activity. Each screen is printed when it changes, and the device's
// input is read from standard input, one command a line (see Device).
using Lansaria.Example;

var device = new Device(args.Length > 0 ? args[0] : "data", Console.Out);
device.Start();
device.WaitIdle();
device.PrintFiles();
for (var line = Console.ReadLine(); line != null && line.Trim() != "quit"; line = Console.ReadLine())
{
    if (string.IsNullOrWhiteSpace(line))
        continue;
    // Only the command part is trimmed: typed text keeps its spaces.
    var command = line.TrimStart().StartsWith("text ") ? line.TrimStart() : line.Trim();
    Console.WriteLine("> " + command);
    device.Run(command);
    device.WaitIdle();
}

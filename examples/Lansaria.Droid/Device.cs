// The device's part of the example start: the data folder as the app's files dir, the app's
// Application and launcher through the Android stand-in, the screen as text and the user's input.
using System.Reflection;
using Android.App;
using Android.Content.Res;
using Android.Graphics;
using Android.Media;
using Android.Speech.Tts;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using ME.Tankery.Lib.Circularseekbar;
using Plugin.Settings;

namespace Lansaria.Example;

public class Device
{
    private static readonly System.Text.RegularExpressions.Regex Clock = new(@"\b\d\d:\d\d\b");
    private readonly TextWriter output;
    private string shownScreen = "";
    private int shownToasts, shownIntents, shownSpoken, shownSounds;

    public Device(string dataFolder, TextWriter output)
    {
        DataFolder = Path.GetFullPath(dataFolder);
        this.output = output;
    }

    public string DataFolder { get; }

    /// <summary>
    /// Starts the app on its data folder: the Application, then the launcher activity.
    /// </summary>
    public void Start()
    {
        Directory.CreateDirectory(DataFolder);
        CrossSettings.FilePath = Path.Combine(DataFolder, "settings.json");
        output.WriteLine($"Lansaria, data in {DataFolder}");
        AndroidHost.Start(typeof(Lansaria.Droid.MainApplication).Assembly, DataFolder);
    }

    /// <summary>
    /// Runs on the UI thread and gives the result.
    /// </summary>
    public T Ui<T>(Func<T> func)
    {
        var done = new TaskCompletionSource<T>();
        AndroidHost.Post(() =>
        {
            try
            {
                done.SetResult(func());
            }
            catch (Exception e)
            {
                done.SetException(e);
            }
        });
        return done.Task.Result;
    }

    /// <summary>
    /// One line of the device's input: click ID [N] (the N-th view of that id, as in a list's
    /// rows), text ID WORDS (a text field or a menu item's search view), item LIST_ID N (a list's
    /// N-th row, a drop-down's N-th entry, or with LIST_ID dialog the shown dialog's N-th choice), swipe LIST_ID N
    /// (a list's N-th row, or a paged list such as the calendar N pages on), menu ITEM_ID (of the shown popup
    /// menu or the options menu), button N (of the shown dialog, or the snackbar's action), say WORDS
    /// (what the waiting speech recogniser hears), back.
    /// </summary>
    public void Run(string command)
    {
        var words = command.Split(' ', 3);
        var number = words.Length > 2 && int.TryParse(words[2], out var n) ? n : 1;
        var done = Ui(() =>
        {
            switch (words[0])
            {
                case "click" when Find(words[1], number) is { } view:
                    // A tap on a view that takes no clicks goes to the first view around it that does.
                    while (!view.HasOnClickListeners && view is not CompoundButton && view.Parent != null)
                        view = view.Parent;
                    view.PerformClick();
                    return true;
                case "text" when MenuItem(words[1])?.ActionView is SearchView search:
                    search.SetQuery(words.Length > 2 ? words[2] : "", false);
                    return true;
                case "text" when Find(words[1]) is TextView text:
                    text.Text = words.Length > 2 ? words[2] : "";
                    return true;
                case "item" when words[1] == "dialog" && AndroidHost.Dialogs.LastOrDefault() is AndroidX.AppCompat.App.AlertDialog { Items: not null } choice && number <= choice.Items.Length:
                    choice.ItemAction(number - 1);
                    return true;
                case "item" when Find(words[1]) is RecyclerView list && number <= list.Holders.Count:
                    list.Holders[number - 1].ItemView.PerformClick();
                    return true;
                case "item" when Find(words[1]) is AutoCompleteTextView dropDown && number <= dropDown.Adapter?.Count:
                    dropDown.PerformItemClick(number - 1);
                    return true;
                case "swipe" when Find(words[1]) is RecyclerView { TouchHelper: null } pager:
                    return pager.Swipe(number);
                case "swipe" when Find(words[1]) is RecyclerView { TouchHelper: { } touchHelper } list && number <= list.Holders.Count:
                    touchHelper.Swipe(list.Holders[number - 1], ItemTouchHelper.Left);
                    return true;
                case "menu" when AndroidHost.PopupMenu?.Menu.FindItem(Id(words[1])) is { } item:
                    return AndroidHost.PopupMenu.Choose(item) || true;
                case "menu" when MenuItem(words[1]) is { } item:
                    return ((FragmentActivity)AndroidHost.Top).SelectMenuItem(item) || true;
                case "button" when AndroidHost.Dialogs.LastOrDefault() is AndroidX.AppCompat.App.AlertDialog dialog:
                    if (!int.TryParse(words[1], out var button) || button < 1 || button > dialog.Buttons.Count())
                        return false;
                    dialog.Press(button);
                    return true;
                case "button" when words[1] == "1" && Snackbars().LastOrDefault() is { Action: { } action } snackbar:
                    AndroidHost.Snackbars.Remove(snackbar);
                    action();
                    return true;
                case "say" when words.Length > 1:
                    return AndroidHost.Say(command.Substring(4));
                case "back":
                    AndroidHost.Back();
                    return true;
                default:
                    return false;
            }
        });
        if (!done)
            output.WriteLine("? " + command);
    }

    /// <summary>
    /// The views of an id's name: in the shown dialog first, then on the screen.
    /// </summary>
    public static IEnumerable<View> All(string id)
    {
        var dialogView = (AndroidHost.Dialogs.LastOrDefault() as AndroidX.AppCompat.App.AlertDialog)?.View;
        return new[] { dialogView, AndroidHost.Top?.Content }.Where(x => x != null)
            .SelectMany(x => x.Tree()).Where(x => x.Id != 0 && x.Id == Id(id));
    }

    /// <summary>
    /// The snackbars of the shown screen.
    /// </summary>
    private static IEnumerable<Google.Android.Material.Snackbar.Snackbar> Snackbars() => AndroidHost.Snackbars.Where(x => x.View.Context == AndroidHost.Top);

    private static View Find(string id, int number = 1) => All(id).Skip(number - 1).FirstOrDefault();

    private static int Id(string name) => Resources.Instance.GetId("Id", name);

    private static IMenuItem MenuItem(string id) => (AndroidHost.Top as FragmentActivity)?.Menu.FindItem(Id(id));

    /// <summary>
    /// Waits until the app settles: nothing queued on the UI thread and the screen unchanged for
    /// the given time. Each change is printed.
    /// </summary>
    public void WaitIdle(int quietMilliseconds = 1500, int timeoutMilliseconds = 30000)
    {
        var quietSince = DateTime.UtcNow;
        var until = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
        while (DateTime.UtcNow < until && DateTime.UtcNow - quietSince < TimeSpan.FromMilliseconds(quietMilliseconds))
        {
            Thread.Sleep(100);
            // The launcher moves on by itself: while it is shown with no dialog, the app is busy.
            if (Print() || AndroidHost.Pending > 0 || Ui(() => AndroidHost.Top?.GetType().GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true && !AndroidHost.Dialogs.Any()))
                quietSince = DateTime.UtcNow;
        }
    }

    /// <summary>
    /// The app's files dir, as the device's file manager shows it.
    /// </summary>
    public void PrintFiles() =>
        output.WriteLine("[files] " + string.Join(", ", new DirectoryInfo(DataFolder).GetFiles().OrderBy(x => x.Name).Select(x => $"{x.Name} ({x.Length} B)")));

    /// <summary>
    /// Waits until the condition, read on the UI thread, holds; each change is printed.
    /// </summary>
    public void Until(Func<bool> condition, int timeoutMilliseconds = 30000)
    {
        var until = DateTime.UtcNow.AddMilliseconds(timeoutMilliseconds);
        while (!Ui(condition))
        {
            Print();
            if (DateTime.UtcNow > until)
                throw new TimeoutException("The app did not come to the expected state:\n" + shownScreen);
            Thread.Sleep(50);
        }
        Print();
    }

    /// <summary>
    /// Prints what is new: the screen when it changed, toasts, intents for other apps, speech and sounds.
    /// </summary>
    private bool Print()
    {
        var (screen, news) = Ui(() =>
        {
            var lines = new List<string>();
            lines.AddRange(AndroidHost.Toasts.Skip(shownToasts).Select(x => "[toast] " + x));
            lines.AddRange(AndroidHost.OtherApps.Skip(shownIntents).Select(x => "[intent] " + x));
            lock (TextToSpeech.Spoken)
                lines.AddRange(TextToSpeech.Spoken.Skip(shownSpoken).Select(x => "[speak] " + x));
            lines.AddRange(MediaPlayer.Played.Skip(shownSounds).Select(x => "[sound] " + x));
            (shownToasts, shownIntents, shownSpoken, shownSounds) = (AndroidHost.Toasts.Count, AndroidHost.OtherApps.Count, TextToSpeech.Spoken.Count, MediaPlayer.Played.Count);
            return (Screen(), lines);
        });
        news.ForEach(output.WriteLine);
        // A ticking clock alone is no change.
        if (Clock.Replace(screen, "mm:ss") == Clock.Replace(shownScreen, "mm:ss"))
            return news.Count > 0;
        shownScreen = screen;
        output.WriteLine(screen);
        return true;
    }

    /// <summary>
    /// The shown activity's views (id, type, text, state; gone ones marked), then any dialog and
    /// snackbar with their buttons.
    /// </summary>
    public static string Screen()
    {
        var text = new List<string> { $"== {AndroidHost.Top?.GetType().Name ?? "(no screen)"} ==" };
        if (AndroidHost.Top?.Content is { } content)
            Views(content, 0, text);
        foreach (var dialog in AndroidHost.Dialogs.OfType<AndroidX.AppCompat.App.AlertDialog>())
        {
            text.Add($"[dialog] {dialog.Title}{(dialog.Message == null ? "" : ": " + dialog.Message.Trim())}");
            if (dialog.View != null)
                Views(dialog.View, 1, text);
            text.AddRange((dialog.Items ?? []).Select((x, i) => $"  ({(dialog.CheckedItems?[i] == true ? "x" : " ")}) {x}"));
            if (dialog.Buttons.Any())
                text.Add("  " + string.Join("  ", dialog.Buttons.Select((x, i) => $"[{i + 1}: {x}]")));
        }
        if (AndroidHost.Listening != null)
            text.Add("[listening] (say WORDS)");
        if (AndroidHost.Top is FragmentActivity { Menu: { } menu } && menu.Size() > 0)
            text.Add("[menu] " + MenuText(menu));
        if (AndroidHost.PopupMenu != null)
            text.Add("[popup menu] " + MenuText(AndroidHost.PopupMenu.Menu));
        foreach (var snackbar in Snackbars())
            text.Add($"[snackbar] {snackbar.Text}" + (snackbar.ActionText == null ? "" : $"  [1: {snackbar.ActionText}]"));
        return string.Join(Environment.NewLine, text);
    }

    private static bool Rows(View view) => view.Parent != null && (view.Parent is RecyclerView || Rows(view.Parent));

    private static string MenuText(Menu menu) =>
        string.Join("  ", menu.All.Select(x => $"{Resources.Instance.GetName(x.ItemId).Name} ({x.Title})" + (x.ActionView is SearchView { Query.Length: > 0 } search ? $" \"{search.Query}\"" : "")));

    /// <summary>
    /// A colour that the app set on a view, as #RRGGBB.
    /// </summary>
    private static string Colour(string name, Android.Graphics.Color? colour) => colour is { } c ? $" {name}=#{c.R:X2}{c.G:X2}{c.B:X2}" : "";

    private static void Views(View view, int depth, List<string> text)
    {
        var id = view.Id == 0 ? null : Resources.Instance.GetName(view.Id).Name;
        var line = (view.Parent is RecyclerView list ? $"#{list.Children.ToList().IndexOf(view) + 1} " : "")
            + (id ?? "-") + " " + view.GetType().Name
            + (view is TextView { Text.Length: > 0 } textView ? $" \"{textView.Text}\"" : "")
            + (view is Toolbar { Title: not null } toolbar ? $" \"{toolbar.Title}\"" : "")
            + (view is ImageView { Drawable: not null } image ? $" <{image.Drawable}>" : "")
            + (view is CircularSeekBar ring ? $" {ring.Progress}/{ring.Max}" : "")
            + (view.Background?.Name is { } background ? $" [{background}]" : "")
            + Colour("color", (view as TextView)?.TextColor) + Colour("tint", ((view as ImageView)?.ColorFilter as PorterDuffColorFilter)?.Color)
            + Colour("background", (view as AndroidX.CardView.Widget.CardView)?.CardBackgroundColor ?? view.BackgroundColor)
            + (view is EditText { Text.Length: 0, Hint: not null } edit ? $" ({edit.Hint})" : "")
            + (view is CompoundButton button ? (button.Checked ? " [x]" : " [ ]") : "")
            + (view is WebView { Url: not null } web ? " " + web.Url : "")
            + (view.Visibility == ViewStates.Gone ? " (gone)" : view.Visibility == ViewStates.Invisible ? " (hidden)" : "")
            + (view.Enabled ? "" : " (disabled)");
        // In a list's rows, what is gone is left out.
        if (view.Visibility == ViewStates.Gone && Rows(view))
            return;
        if (id != null || view is TextView { Text.Length: > 0 } || view.Parent is RecyclerView)
            text.Add(new string(' ', depth * 2) + line);
        if (view is AutoCompleteTextView { Adapter: { } adapter } dropDown)
            for (var i = 0; i < adapter.Count; i++)
                text.Add(new string(' ', depth * 2 + 2) + $"({i + 1}) " + string.Join(" ", adapter.GetView(i, null, null)?.Tree().OfType<TextView>().Select(x => x.Text) ?? []));
        if (view is ViewGroup group)
            foreach (var child in view is ViewPager pager ? group.Children.Skip(pager.CurrentItem).Take(1) : group.Children)
                Views(child, id != null ? depth + 1 : depth, text);
    }
}

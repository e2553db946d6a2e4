// Plain stand-ins of the Android libraries 005 uses (AndroidX, Material, MAUI Essentials' Android
// part, Iconify, CircularSeekBar, Serilog's logcat sink; none is served for this machine): their
// dialogs and snackbars are kept with their texts and buttons so that the host can press them.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Activity
    {
        public ActionBar SupportActionBar { get; private set; }

        public void SetSupportActionBar(Widget.Toolbar toolbar) => SupportActionBar = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp)
        {
        }

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }
    }

    /// <summary>
    /// A dialog with a title, a message or a view, choice items and up to three buttons.
    /// </summary>
    public class AlertDialog : Dialog
    {
        private readonly List<(int Which, Button Button, Action Action)> buttons = new();
        private IDialogInterfaceOnShowListener onShowListener;

        internal AlertDialog(Context context) : base(context)
        {
        }

        public string Title { get; internal set; }
        public string Message { get; internal set; }
        public View View { get; private set; }
        public string[] Items { get; internal set; }
        public bool[] CheckedItems { get; internal set; }
        public Action<int> ItemAction { get; internal set; }
        public IEnumerable<string> Buttons => buttons.Select(x => x.Button.Text);

        internal void AddButton(int which, string text, Action action) =>
            buttons.Add((which, new Button(Context) { Text = text }, action));

        public Button GetButton(int whichButton) => buttons.FirstOrDefault(x => x.Which == whichButton).Button;

        public void SetView(View view) => View = view;

        public void SetOnShowListener(IDialogInterfaceOnShowListener listener) => onShowListener = listener;

        public override void Show()
        {
            base.Show();
            onShowListener?.OnShow(this);
        }

        /// <summary>
        /// Presses a button (from 1 in the order shown): its action runs and the dialog closes.
        /// </summary>
        public void Press(int number)
        {
            var button = buttons.OrderBy(x => x.Which).ElementAt(number - 1);
            Dismiss();
            button.Action?.Invoke();
        }

        public class Builder(Context context)
        {
            public AlertDialog Create() => new(context);
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class Toolbar(Context context) : ViewGroup(context)
    {
        public string Title { get; set; }
        public Drawable NavigationIcon { get; set; } = new();
        public Drawable OverflowIcon { get; set; } = new();
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id);

        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
    }
}

namespace AndroidX.Core.Text.Util
{
    public static class LinkifyCompat
    {
    }
}

namespace AndroidX.CardView.Widget
{
    public class CardView(Context context) : FrameLayout(context)
    {
        public Color CardBackgroundColor { get; private set; }

        public void SetCardBackgroundColor(int color) => CardBackgroundColor = new Color(color);
    }
}

namespace AndroidX.Lifecycle
{
    public interface ILifecycleObserver
    {
    }

    public class Lifecycle
    {
        internal readonly List<ILifecycleObserver> Observers = new();

        public void AddObserver(ILifecycleObserver observer) => Observers.Add(observer);

        public static class Event
        {
            [AttributeUsage(AttributeTargets.Method)]
            public class OnStartAttribute : Attribute
            {
            }
        }
    }

    /// <summary>
    /// The app's process: its observers' OnStart methods run when the app comes to the front.
    /// </summary>
    public class ProcessLifecycleOwner
    {
        private static readonly ProcessLifecycleOwner Instance = new();

        public Lifecycle Lifecycle { get; } = new();

        public static ProcessLifecycleOwner Get() => Instance;

        internal static void Started()
        {
            foreach (var observer in Instance.Lifecycle.Observers)
                foreach (var method in observer.GetType().GetMethods().Where(x => x.IsDefined(typeof(Lifecycle.Event.OnStartAttribute), true)))
                    method.Invoke(observer, null);
        }
    }
}

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        public void SetItemViewCacheSize(int size)
        {
        }
    }
}

namespace Google.Android.Material.AppBar
{
    public class MaterialToolbar(Context context) : AndroidX.AppCompat.Widget.Toolbar(context)
    {
    }
}

namespace Google.Android.Material.TextField
{
    public class TextInputLayout(Context context) : LinearLayout(context)
    {
        public string Hint { get; set; }
    }

    public class TextInputEditText(Context context) : EditText(context)
    {
    }
}

namespace Google.Android.Material.Dialog
{
    public class MaterialAlertDialogBuilder
    {
        private readonly AndroidX.AppCompat.App.AlertDialog dialog;

        public MaterialAlertDialogBuilder(Context context, int overrideThemeResId)
        {
            dialog = new AndroidX.AppCompat.App.AlertDialog.Builder(context).Create();
        }

        public MaterialAlertDialogBuilder SetTitle(string title) => Set(() => dialog.Title = title);

        public MaterialAlertDialogBuilder SetMessage(string message) => Set(() => dialog.Message = message);

        public MaterialAlertDialogBuilder SetCancelable(bool cancelable) => Set(() => dialog.Cancelable = cancelable);

        public MaterialAlertDialogBuilder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) =>
            Set(() => dialog.AddButton((int)DialogButtonType.Positive, text, () => handler(dialog, new DialogClickEventArgs((int)DialogButtonType.Positive))));

        public MaterialAlertDialogBuilder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) =>
            Set(() => dialog.AddButton((int)DialogButtonType.Negative, text, () => handler(dialog, new DialogClickEventArgs((int)DialogButtonType.Negative))));

        public MaterialAlertDialogBuilder SetMultiChoiceItems(ICharSequence[] items, bool[] checkedItems, EventHandler<DialogMultiChoiceClickEventArgs> handler) =>
            Set(() =>
            {
                dialog.Items = items.Select(x => x.ToString()).ToArray();
                dialog.CheckedItems = checkedItems;
                dialog.ItemAction = which => handler(dialog, new DialogMultiChoiceClickEventArgs(which, checkedItems[which] = !checkedItems[which]));
            });

        public MaterialAlertDialogBuilder SetSingleChoiceItems(ICharSequence[] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) =>
            Set(() =>
            {
                dialog.Items = items.Select(x => x.ToString()).ToArray();
                dialog.CheckedItems = items.Select((x, i) => i == checkedItem).ToArray();
                dialog.ItemAction = which =>
                {
                    dialog.CheckedItems = items.Select((x, i) => i == which).ToArray();
                    handler(dialog, new DialogClickEventArgs(which));
                };
            });

        public AndroidX.AppCompat.App.AlertDialog Create() => dialog;

        private MaterialAlertDialogBuilder Set(Action action)
        {
            action();
            return this;
        }
    }
}

namespace Google.Android.Material.Snackbar
{
    /// <summary>
    /// A shown snackbar is kept with its text and its action.
    /// </summary>
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

        public string Text { get; private set; }
        public string ActionText { get; private set; }
        public Action Action { get; private set; }
        public View View { get; private set; }

        public static Snackbar Make(View view, string text, int duration)
        {
            var layout = new FrameLayout(view.Context);
            layout.AddView(new TextView(view.Context) { Id = view.Context.Resources.GetId("Id", "snackbar_text"), Text = text });
            return new Snackbar { Text = text, View = layout };
        }

        public Snackbar SetAction(string text, Action<View> listener)
        {
            ActionText = text;
            Action = () => listener(View);
            return this;
        }

        public Snackbar SetActionTextColor(int color) => this;

        public Snackbar SetTextColor(int color) => this;

        public void Show() => AndroidHost.Snackbars.Add(this);
    }
}

namespace Microsoft.Maui.ApplicationModel
{
    public static class Platform
    {
        public static Activity CurrentActivity => AndroidHost.Top;

        public static void Init(Activity activity, Android.OS.Bundle bundle)
        {
        }
    }
}

namespace Microsoft.Maui.Networking
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet,
    }

    /// <summary>
    /// Whether this machine has a network.
    /// </summary>
    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess =>
            System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }
}

namespace JoanZapata.XamarinIconify
{
    public interface IIconFontDescriptor
    {
    }

    public class Iconify
    {
        public static IconifyInitializer With(IIconFontDescriptor iconFontDescriptor) => new IconifyInitializer().With(iconFontDescriptor);

        public class IconifyInitializer
        {
            public IconifyInitializer With(IIconFontDescriptor iconFontDescriptor) => this;
        }
    }
}

namespace JoanZapata.XamarinIconify.Fonts
{
    public class FontAwesomeModule : IIconFontDescriptor
    {
    }

    public class MaterialModule : IIconFontDescriptor
    {
    }

    public class IonIconsModule : IIconFontDescriptor
    {
    }
}

namespace ME.Tankery.Lib.Circularseekbar
{
    public class CircularSeekBar(Context context) : View(context)
    {
        public int CircleProgressColor { get; set; }
        public float Progress { get; set; }
        public float Max { get; set; } = 100;
    }
}

namespace Serilog
{
    using Serilog.Configuration;
    using Serilog.Core;
    using Serilog.Events;

    public static class LoggerConfigurationAndroidExtensions
    {
        public static LoggerConfiguration AndroidLog(this LoggerSinkConfiguration sinkConfiguration) => sinkConfiguration.Sink(new AndroidLogSink());

        private class AndroidLogSink : ILogEventSink
        {
            public void Emit(LogEvent logEvent)
            {
                var message = logEvent.RenderMessage() + (logEvent.Exception == null ? "" : " " + logEvent.Exception.Message);
                var tag = logEvent.Properties.TryGetValue("SourceContext", out var source) ? source.ToString().Trim('"') : "Lansaria";
                if (logEvent.Level >= LogEventLevel.Error)
                    Android.Util.Log.Error(tag, message);
                else if (logEvent.Level == LogEventLevel.Warning)
                    Android.Util.Log.Warn(tag, message);
                else
                    Android.Util.Log.Debug(tag, message);
            }
        }
    }
}

namespace Android.Content
{
    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2,
        Neutral = -3,
    }
}

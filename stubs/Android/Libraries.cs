// Plain stand-ins of the Android libraries Lansaria.Droid uses (AndroidX, Material, MAUI Essentials' Android
// part, Iconify, CircularSeekBar, Serilog's logcat sink; none is served for this machine): their
// dialogs and snackbars are kept with their texts and buttons so that the host can press them.
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace AndroidX.AppCompat.App
{
    public class AppCompatActivity : Fragment.App.FragmentActivity
    {
        public ActionBar SupportActionBar { get; private set; }

        /// <summary>
        /// The toolbar is ignored and each call makes a new, empty ActionBar, unlike AppCompat,
        /// which uses the given toolbar as the action bar and takes its title and navigation from
        /// it.
        /// </summary>
        public void SetSupportActionBar(Widget.Toolbar toolbar) => SupportActionBar = new ActionBar();
    }

    public class ActionBar : Java.Lang.Object
    {
        /// <summary>
        /// Does nothing in this stub, as does SetDisplayShowTitleEnabled below; in AppCompat these
        /// change what the action bar shows.
        /// </summary>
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
        /// Presses a button (from 1, in the order they were added): its action runs and the dialog
        /// closes.
        /// </summary>
        public void Press(int number)
        {
            var button = buttons[number - 1];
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
    public class AppCompatTextView(Context context) : TextView(context)
    {
    }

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

        /// <summary>
        /// Granted only for permissions listed in AndroidHost.GrantedPermissions, where the
        /// platform asks the package manager for the app's grants.
        /// </summary>
        public static Permission CheckSelfPermission(Context context, string permission) =>
            AndroidHost.GrantedPermissions.Contains(permission) ? Permission.Granted : Permission.Denied;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(global::Android.App.Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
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
        public Color? CardBackgroundColor { get; private set; }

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
    /// <summary>
    /// Creates and binds a holder per item of its adapter; the rows are its children.
    /// </summary>
    public class RecyclerView : ViewGroup
    {
        private Adapter adapter;

        public RecyclerView(Context context) : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public bool HasFixedSize { get; set; }
        public IReadOnlyList<ViewHolder> Holders { get; private set; } = new List<ViewHolder>();
        public ItemTouchHelper TouchHelper { get; internal set; }

        public void SetItemViewCacheSize(int size)
        {
        }

        public void SetLayoutManager(LayoutManager layout)
        {
        }

        public void SmoothScrollToPosition(int position)
        {
        }

        /// <summary>
        /// The user's swipe across a paged list, pages on (negative: back): a Java list class
        /// scrolls in its own touch handling.
        /// </summary>
        public bool Swipe(int pages) => JniPeerMembers?.Replacement?.Swipe(this, pages) == true;

        public Adapter GetAdapter() => adapter;

        public void SetAdapter(Adapter adapter)
        {
            this.adapter = adapter;
            adapter.Owner = this;
            Populate();
        }

        /// <summary>
        /// Creates and binds one holder per item, for all items at once on every call, with no
        /// recycling and no layout manager involved, unlike RecyclerView, which binds only the rows
        /// its layout manager lays out and reuses their holders.
        /// </summary>
        internal void Populate()
        {
            RemoveAllViews();
            var holders = new List<ViewHolder>();
            for (var position = 0; position < adapter.ItemCount; position++)
            {
                var holder = adapter.OnCreateViewHolder(this, adapter.GetItemViewType(position));
                holder.AdapterPosition = position;
                adapter.OnBindViewHolder(holder, position);
                holders.Add(holder);
                AddView(holder.ItemView);
            }
            Holders = holders;
        }

        public abstract class Adapter : Java.Lang.Object
        {
            internal RecyclerView Owner;

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual int GetItemViewType(int position) => 0;

            /// <summary>
            /// Rebuilds the rows at once, while RecyclerView only marks its data as changed and
            /// rebinds on its next layout pass.
            /// </summary>
            public void NotifyDataSetChanged() => Owner?.Populate();
        }

        public abstract class ViewHolder(View itemView) : Java.Lang.Object
        {
            public View ItemView { get; } = itemView;
            public int AdapterPosition { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
        }
    }

    public class LinearLayoutManager(Context context, int orientation = LinearLayoutManager.Vertical, bool reverseLayout = false) : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;
    }

    /// <summary>
    /// Keeps its callback; a swipe of a row reaches the callback's OnSwiped.
    /// </summary>
    public class ItemTouchHelper(ItemTouchHelper.Callback callback) : Java.Lang.Object
    {
        public const int Left = 4;
        public const int Right = 8;

        public void AttachToRecyclerView(RecyclerView recyclerView) => recyclerView.TouchHelper = this;

        public void Swipe(RecyclerView.ViewHolder viewHolder, int direction) => callback.OnSwiped(viewHolder, direction);

        public abstract class Callback : Java.Lang.Object
        {
            public abstract void OnSwiped(RecyclerView.ViewHolder viewHolder, int direction);
        }

        public abstract class SimpleCallback : Callback
        {
            /// <summary>
            /// Both direction arguments are ignored here, unlike ItemTouchHelper.SimpleCallback,
            /// which keeps them as its default drag and swipe flags.
            /// </summary>
            protected SimpleCallback(int dragDirs, int swipeDirs)
            {
            }

            protected SimpleCallback(IntPtr javaReference, JniHandleOwnership transfer)
            {
            }

            public abstract bool OnMove(RecyclerView recyclerView, RecyclerView.ViewHolder viewHolder, RecyclerView.ViewHolder target);
        }
    }
}

namespace AndroidX.Core.View
{
    public interface IMenuProvider
    {
        void OnCreateMenu(IMenu menu, MenuInflater menuInflater);
        bool OnMenuItemSelected(IMenuItem menuItem);
    }
}

namespace AndroidX.Activity
{
    using AndroidX.Core.View;

    /// <summary>
    /// An activity with an options menu made by its menu providers.
    /// </summary>
    public class ComponentActivity : Android.App.Activity
    {
        private readonly List<IMenuProvider> menuProviders = new();

        public Menu Menu { get; private set; } = new();

        public void AddMenuProvider(IMenuProvider provider)
        {
            menuProviders.Add(provider);
            InvalidateMenu();
        }

        public void RemoveMenuProvider(IMenuProvider provider)
        {
            menuProviders.Remove(provider);
            InvalidateMenu();
        }

        public void InvalidateMenu()
        {
            // The menu is rebuilt at once from every provider, where AndroidX only asks for it to
            // be recreated, which happens later.
            Menu = new Menu();
            foreach (var provider in menuProviders.ToList())
                provider.OnCreateMenu(Menu, new MenuInflater(this));
        }

        /// <summary>
        /// A chosen options menu item goes to the menu providers, then to OnOptionsItemSelected.
        /// </summary>
        public bool SelectMenuItem(IMenuItem item) => menuProviders.ToList().Any(x => x.OnMenuItemSelected(item)) || OnOptionsItemSelected(item);

        public override void InvalidateOptionsMenu() => InvalidateMenu();
    }
}

namespace AndroidX.Fragment.App
{
    /// <summary>
    /// An activity with fragments.
    /// </summary>
    public class FragmentActivity : AndroidX.Activity.ComponentActivity
    {
        internal readonly List<Fragment> Fragments = new();
        internal bool IsStarted, IsResumed;

        /// <summary>
        /// The fragments follow their activity's start, resume, pause and stop.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();
            IsStarted = true;
            Fragments.ToList().ForEach(x => x.OnStart());
        }

        protected override void OnResume()
        {
            base.OnResume();
            IsResumed = true;
            Fragments.ToList().ForEach(x => x.OnResume());
        }

        protected override void OnPause()
        {
            IsResumed = false;
            Fragments.ToList().ForEach(x => x.OnPause());
            base.OnPause();
        }

        protected override void OnStop()
        {
            IsStarted = false;
            Fragments.ToList().ForEach(x => x.OnStop());
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            foreach (var fragment in Fragments.ToList())
                fragment.Destroy();
        }
    }

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; private set; }
        public View View { get; private set; }
        public virtual bool UserVisibleHint { get; set; } = true;

        public FragmentActivity RequireActivity() => Activity ?? throw new InvalidOperationException($"Fragment {this} not attached to an activity.");

        /// <summary>
        /// Does nothing here, unlike Fragment.registerForContextMenu, which makes the fragment the
        /// view's context-menu creator.
        /// </summary>
        public void RegisterForContextMenu(View view)
        {
        }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) => null;

        public virtual void OnStart()
        {
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnPause()
        {
        }

        public virtual void OnStop()
        {
        }

        public virtual void OnDestroyView()
        {
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>
        /// The fragment is created in its activity and its view is made.
        /// </summary>
        internal View Create(FragmentActivity activity, ViewGroup container)
        {
            Activity = activity;
            activity.Fragments.Add(this);
            OnCreate(null);
            View = OnCreateView(LayoutInflater.From(activity), container, null);
            if (activity.IsStarted)
                OnStart();
            if (activity.IsResumed)
                OnResume();
            return View;
        }

        internal void Destroy()
        {
            OnDestroyView();
            OnDestroy();
            Activity.Fragments.Remove(this);
        }
    }
}

namespace AndroidX.ViewPager.Widget
{
    /// <summary>
    /// Holds its pages (fragments); only the current one is shown, the others are kept.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private readonly List<IOnPageChangeListener> listeners = new();
        private readonly List<Fragment.App.Fragment> pages = new();

        public ViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int OffscreenPageLimit { get; set; }
        public int CurrentItem { get; private set; }

        public void AddOnPageChangeListener(IOnPageChangeListener listener) => listeners.Add(listener);

        /// <summary>
        /// A page adapter's work: the fragment is created in this pager's activity.
        /// </summary>
        public void AddPage(Fragment.App.Fragment fragment)
        {
            pages.Add(fragment);
            AddView(fragment.Create((Fragment.App.FragmentActivity)Context, this));
            fragment.UserVisibleHint = pages.Count - 1 == CurrentItem;
        }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // An index past the last page is ignored and a negative one throws, unlike ViewPager,
            // which clamps the index into the page range.
            if (item == CurrentItem || item >= pages.Count)
                return;
            pages[CurrentItem].UserVisibleHint = false;
            CurrentItem = item;
            pages[item].UserVisibleHint = true;
            // Only OnPageSelected is ever raised; ViewPager also reports OnPageScrolled and
            // OnPageScrollStateChanged while a page moves.
            listeners.ForEach(x => x.OnPageSelected(item));
        }

        /// <summary>
        /// Every touch is consumed and none is intercepted, with no paging by drag, unlike
        /// ViewPager, which pages when the user drags.
        /// </summary>
        public virtual bool OnTouchEvent(MotionEvent e) => true;

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        public override IEnumerable<View> Tree() => new View[] { this }.Concat(CurrentItem < Children.Count ? Children[CurrentItem].Tree() : []);

        public interface IOnPageChangeListener
        {
            void OnPageScrollStateChanged(int state);
            void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels);
            void OnPageSelected(int position);
        }
    }
}

namespace AndroidX.CoordinatorLayout.Widget
{
    public class CoordinatorLayout : ViewGroup
    {
        public CoordinatorLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

namespace AndroidX.AppCompat.Widget
{
    public class SearchView(Context context) : LinearLayout(context)
    {
        public int MaxWidth { get; set; }
        public string Query { get; private set; } = "";

        public event EventHandler<QueryTextChangeEventArgs> QueryTextChange;

        public void SetQuery(string query, bool submit)
        {
            // The submit flag is ignored, so no submit is raised, unlike SearchView, which on true
            // also submits the query.
            Query = query ?? "";
            QueryTextChange?.Invoke(this, new QueryTextChangeEventArgs(false, Query));
        }

        public class QueryTextChangeEventArgs(bool handled, string newText) : EventArgs
        {
            public bool Handled { get; set; } = handled;
            public string NewText { get; } = newText;
        }
    }
}

namespace Google.Android.Material.Navigation
{
    /// <summary>
    /// Its menu's items are its children; a click on one selects it.
    /// </summary>
    public class NavigationBarView : FrameLayout
    {
        private IOnItemSelectedListener listener;

        public NavigationBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public Menu Menu { get; } = new();

        public void SetOnItemSelectedListener(IOnItemSelectedListener listener) => this.listener = listener;

        protected internal override void Inflated(IAttributeSet attrs)
        {
            base.Inflated(attrs);
            var menu = attrs.GetAttributeValue(null, "menu");
            new MenuInflater(Context).Inflate(Resources.Instance.GetId("Menu", menu.Substring(menu.IndexOf('/') + 1)), Menu);
            foreach (var item in Menu.All)
            {
                var view = new TextView(Context) { Id = item.ItemId, Text = item.Title };
                view.Click += (s, e) =>
                {
                    if (listener?.OnNavigationItemSelected(item) != false)
                        item.SetChecked(true);
                };
                AddView(view);
            }
        }

        public interface IOnItemSelectedListener
        {
            bool OnNavigationItemSelected(IMenuItem item);
        }
    }
}

namespace Google.Android.Material.BottomNavigation
{
    public class BottomNavigationView(Context context, IAttributeSet attrs) : Navigation.NavigationBarView(context, attrs)
    {
    }
}

namespace Google.Android.Material.Button
{
    public class MaterialButton(Context context) : global::Android.Widget.Button(context)
    {
    }
}

namespace Google.Android.Material.Switch
{
    public class MaterialSwitch(Context context) : CompoundButton(context)
    {
    }
}

namespace Google.Android.Material.ProgressIndicator
{
    public class LinearProgressIndicator(Context context) : ProgressBar(context)
    {
    }
}

namespace Android.Media.Session
{
    public class MediaSession : Java.Lang.Object
    {
    }
}

namespace Android.Speech
{
    /// <summary>
    /// The speech recogniser answers with what the host says the user said (AndroidHost.Say).
    /// </summary>
    public static class RecognizerIntent
    {
        public const string ActionRecognizeSpeech = "android.speech.action.RECOGNIZE_SPEECH";
        public const string ExtraLanguageModel = "android.speech.extra.LANGUAGE_MODEL";
        public const string LanguageModelFreeForm = "free_form";
        public const string ExtraLanguage = "android.speech.extra.LANGUAGE";
        public const string ExtraResults = "android.speech.extra.RESULTS";
    }
}

namespace Google.Android.Material.Tabs
{
    public class TabLayout(Context context) : LinearLayout(context)
    {
    }
}

namespace Google.Android.Material.FloatingActionButton
{
    /// <summary>
    /// Expanding it shows, in its place, the views beside it that its transformation behaviour
    /// names (layout_behavior); collapsing hides them again.
    /// </summary>
    public class FloatingActionButton(Context context) : ImageView(context)
    {
        public bool IsExpanded { get; private set; }

        public bool SetExpanded(bool expanded)
        {
            if (IsExpanded == expanded)
                return false;
            IsExpanded = expanded;
            Visibility = expanded ? ViewStates.Gone : ViewStates.Visible;
            foreach (var sheet in Parent.Children.Where(x => x.Attributes?.GetAttributeValue(null, "layout_behavior")?.Contains("transformation") == true))
                sheet.Visibility = expanded ? ViewStates.Visible : ViewStates.Gone;
            return true;
        }
    }
}

namespace Google.Android.Material.AppBar
{
    public class AppBarLayout(Context context) : LinearLayout(context)
    {
    }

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

        /// <summary>
        /// The theme argument is ignored, so the dialog gets no styling from it.
        /// </summary>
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

        public string Text { get; private set; }
        public string ActionText { get; private set; }
        public Action Action { get; private set; }
        public View View { get; private set; }
        internal View Anchor { get; private set; }

        /// <summary>
        /// The duration is ignored: a shown snackbar never times out and stays in
        /// AndroidHost.Snackbars, unlike Material's Snackbar, which is dismissed once its duration
        /// ends.
        /// </summary>
        public static Snackbar Make(View view, string text, int duration)
        {
            var layout = new FrameLayout(view.Context);
            layout.AddView(new TextView(view.Context) { Id = view.Context.Resources.GetId("Id", "snackbar_text"), Text = text });
            return new Snackbar { Text = text, View = layout, Anchor = view };
        }

        public Snackbar SetAction(string text, Action<View> listener)
        {
            ActionText = text;
            Action = () => listener(View);
            return this;
        }

        /// <summary>
        /// Colours are ignored by this and SetTextColor, which Material's Snackbar applies to the
        /// action and message text.
        /// </summary>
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

        /// <summary>
        /// Does nothing here, unlike MAUI's Platform.Init, which starts tracking the activity;
        /// CurrentActivity reads AndroidHost.Top instead.
        /// </summary>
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
        /// <summary>
        /// Gives only Internet or None, from whether this machine reports any network connection as
        /// available, where MAUI asks Android's connectivity service and can also report Local or
        /// ConstrainedInternet.
        /// </summary>
        public static NetworkAccess NetworkAccess =>
            System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() ? NetworkAccess.Internet : NetworkAccess.None;
    }
}

namespace Kotlin
{
    [Register("kotlin/Unit")]
    public sealed class Unit : Java.Lang.Object
    {
        public static Unit Instance { get; } = new();
    }
}

namespace Kotlin.Jvm.Functions
{
    public interface IFunction
    {
    }

    public interface IFunction1 : IFunction
    {
        Java.Lang.Object Invoke(Java.Lang.Object p0);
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
            /// <summary>
            /// The font descriptor is ignored, so no icon font is registered, unlike Iconify, which
            /// adds the font for its icon views.
            /// </summary>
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

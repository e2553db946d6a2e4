// Plain stand-in of Android's views (no Android here): the layout XML is built into view objects
// (element name to type, ids from the app's Resource class); text, visibility, checked state and
// clicks work; nothing is drawn.
using System.Collections.Concurrent;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        Left = 3,
        Right = 5,
        Center = 17,
    }

    [Flags]
    public enum SoftInput
    {
        StateHidden = 2,
        AdjustNothing = 48,
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class Display : Java.Lang.Object
    {
        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = Resources.Instance.DisplayMetrics.WidthPixels;
            outMetrics.HeightPixels = Resources.Instance.DisplayMetrics.HeightPixels;
            outMetrics.Density = Resources.Instance.DisplayMetrics.Density;
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        string Title { get; }
        Graphics.Drawables.Drawable Icon { get; }
        View ActionView { get; }
        bool IsChecked { get; }
        IMenuItem SetChecked(bool @checked);
    }

    public interface IMenu
    {
        IMenuItem FindItem(int id);
        IMenuItem GetItem(int index);
        int Size();
    }

    public interface IContextMenu : IMenu
    {
    }

    public interface IContextMenuContextMenuInfo
    {
    }

    /// <summary>
    /// A menu built from a menu XML file: items with id, title, icon and action view.
    /// </summary>
    public class Menu : Java.Lang.Object, IContextMenu
    {
        internal readonly List<MenuItem> Items = new();

        public IMenuItem FindItem(int id) => Items.FirstOrDefault(x => x.ItemId == id);

        public IMenuItem GetItem(int index) => Items[index];

        public int Size() => Items.Count;

        public IReadOnlyList<IMenuItem> All => Items;
    }

    public class MenuItem : Java.Lang.Object, IMenuItem
    {
        public int ItemId { get; internal init; }
        public string Title { get; internal init; }
        public Graphics.Drawables.Drawable Icon { get; internal init; }
        public View ActionView { get; internal init; }
        public bool IsChecked { get; private set; }

        public IMenuItem SetChecked(bool @checked)
        {
            IsChecked = @checked;
            return this;
        }
    }

    public class MenuInflater(Context context) : Java.Lang.Object
    {
        public void Inflate(int menuRes, IMenu menu)
        {
            foreach (var item in XDocument.Load(Resources.Instance.LayoutFile(menuRes, "menu")).Root.Descendants("item"))
            {
                var attrs = item.Attributes().ToDictionary(x => x.Name.LocalName, x => x.Value);
                ((Menu)menu).Items.Add(new MenuItem
                {
                    ItemId = Resources.Instance.GetId("Id", attrs["id"].Substring(attrs["id"].IndexOf('/') + 1)),
                    Title = Resources.Instance.Text(attrs.GetValueOrDefault("title")),
                    Icon = attrs.ContainsKey("icon") ? new Graphics.Drawables.Drawable() : null,
                    ActionView = attrs.TryGetValue("actionViewClass", out var view) ? (View)Activator.CreateInstance(LayoutInflater.ViewType(view.Split('.').Last()), context) : null,
                });
            }
        }
    }

    public class MotionEvent : Java.Lang.Object
    {
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            Attributes = attrs;
        }

        protected View(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; internal set; }
        public Graphics.Drawables.Drawable Background { get; set; }
        private IOnClickListener onClickListener;
        public IAttributeSet Attributes { get; internal set; }
        /// <summary>
        /// A view with no id keeps 0 in this stub, while Android starts every view at NO_ID (-1).
        /// So FindViewById(0) here returns the first view in Tree() that was given no id.
        /// </summary>
        public int Id { get; set; }
        public ViewGroup Parent { get; internal set; }
        public virtual ViewStates Visibility { get; set; }
        public bool Enabled { get; set; } = true;
        public string ContentDescription { get; set; }
        /// <summary>
        /// The view itself stands in as the window token. Android gives an IBinder, and null while
        /// the view is not attached to a window.
        /// </summary>
        public object WindowToken => this;
        public Color? BackgroundColor { get; private set; }

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;

        public bool HasOnClickListeners => Click != null || onClickListener != null;

        public void SetOnClickListener(IOnClickListener l) => onClickListener = l;

        public void SetBackgroundResource(int resid) => Background = new Graphics.Drawables.Drawable { Name = Resources.Instance.GetName(resid).Name };

        /// <summary>
        /// The listener is dropped in this stub and never called. Android keeps it and calls it on
        /// each touch.
        /// </summary>
        public void SetOnTouchListener(IOnTouchListener l)
        {
        }

        /// <summary>
        /// The listener is dropped in this stub. Android keeps it and builds a context menu on a
        /// long press.
        /// </summary>
        public void SetOnCreateContextMenuListener(IOnCreateContextMenuListener l)
        {
        }

        public void ScheduleLayoutAnimation()
        {
        }

        public virtual bool PerformClick()
        {
            // A disabled view returns false here without raising anything. Android's performClick
            // calls the listener whatever the enabled state.
            if (!Enabled)
                return false;
            Click?.Invoke(this, EventArgs.Empty);
            onClickListener?.OnClick(this);
            return HasOnClickListeners;
        }

        public bool PerformLongClick()
        {
            LongClick?.Invoke(this, new LongClickEventArgs(true));
            return LongClick != null;
        }

        /// <summary>
        /// This view and the views under it, in layout order.
        /// </summary>
        public virtual IEnumerable<View> Tree() => new[] { this };

        public T FindViewById<T>(int id) where T : View => Tree().FirstOrDefault(x => x.Id == id) as T;

        public View FindViewById(int id) => FindViewById<View>(id);

        public void SetBackgroundColor(Color color) => BackgroundColor = color;

        public bool RequestFocus()
        {
            // Focus is always taken and true returned in this stub. Android returns false when the
            // view is not focusable or not visible.
            if (Context is App.Activity activity)
                activity.CurrentFocus = this;
            return true;
        }

        public void ClearFocus()
        {
            if (Context is App.Activity activity && activity.CurrentFocus == this)
                activity.CurrentFocus = null;
        }

        /// <summary>
        /// Takes the layout attributes the stand-in knows: id, visibility and enabled.
        /// </summary>
        protected internal virtual void Inflated(IAttributeSet attrs)
        {
            Attributes = attrs;
            var id = attrs.GetAttributeValue(null, "id");
            if (id != null)
                Id = Resources.Instance.GetId("Id", id.Substring(id.IndexOf('/') + 1));
            Visibility = attrs.GetAttributeValue(null, "visibility") switch
            {
                "gone" => ViewStates.Gone,
                "invisible" => ViewStates.Invisible,
                _ => ViewStates.Visible,
            };
            Enabled = attrs.GetAttributeValue(null, "enabled") != "false";
        }

        public class LongClickEventArgs(bool handled) : EventArgs
        {
            public bool Handled { get; set; } = handled;
        }

        public interface IOnClickListener
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnCreateContextMenuListener
        {
            void OnCreateContextMenu(IContextMenu menu, View v, IContextMenuContextMenuInfo menuInfo);
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new();

        public ViewGroup(Context context) : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public IReadOnlyList<View> Children => children;

        public virtual void AddView(View child)
        {
            // No check is made for a child that already has a parent. Android throws
            // IllegalStateException in that case.
            child.Parent = this;
            children.Add(child);
        }

        /// <summary>
        /// The removed children keep their Parent in this stub. Android sets the parent of each
        /// removed child to null.
        /// </summary>
        public void RemoveAllViews() => children.Clear();

        public override IEnumerable<View> Tree() => base.Tree().Concat(children.ToList().SelectMany(x => x.Tree()));
    }

    /// <summary>
    /// Builds a layout file into views: each element's type is the view type of that simple name.
    /// </summary>
    public class LayoutInflater
    {
        private static readonly ConcurrentDictionary<string, Type> Types = new();
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(XDocument.Load(Resources.Instance.LayoutFile(resource)).Root);
            // The inflated view is returned even when it is attached to root. Android's inflate
            // returns root in that case.
            if (root != null && attachToRoot)
                root.AddView(view);
            return view;
        }

        private View Build(XElement element)
        {
            var attrs = new XmlAttributes(element);
            var type = ViewType(element.Name.LocalName.Split('.').Last());
            var view = (View)(type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) }) != null
                ? Activator.CreateInstance(type, context, attrs)
                : Activator.CreateInstance(type, context));
            view.Context ??= context;
            view.Inflated(attrs);
            foreach (var child in element.Elements())
                ((ViewGroup)view).AddView(Build(child));
            return view;
        }

        /// <summary>
        /// A view type of that simple name in the app or the libraries it references.
        /// </summary>
        internal static Type ViewType(string name) => Types.GetOrAdd(name, x =>
            App.AndroidHost.Application.GetType().Assembly.GetReferencedAssemblies().Select(System.Reflection.Assembly.Load).Append(App.AndroidHost.Application.GetType().Assembly).SelectMany(x => x.GetTypes())
                .FirstOrDefault(type => type.Name == x && typeof(View).IsAssignableFrom(type))
            ?? throw new InvalidOperationException($"Error inflating class {x}"));

        private class XmlAttributes(XElement element) : Java.Lang.Object, IAttributeSet
        {
            public string GetAttributeValue(string namespaceUri, string name) => element.Attributes().FirstOrDefault(x => x.Name.LocalName == name)?.Value;
        }
    }
}

namespace Android.Views.InputMethods
{
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2,
    }

    public enum ImeAction
    {
        Done = 6,
    }

    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
    }

    /// <summary>
    /// There is no keyboard to show or hide.
    /// </summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(object windowToken, HideSoftInputFlags flags) => true;
        public void ToggleSoftInput(ShowFlags showFlags, HideSoftInputFlags hideFlags) { }
        public bool ShowSoftInput(View view, ShowFlags flags) => true;
    }
}

namespace Android.Webkit
{
    /// <summary>
    /// Keeps the address it is asked to load and loads nothing.
    /// </summary>
    public class WebView(Context context) : Views.View(context)
    {
        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;

        public void SetWebViewClient(WebViewClient client)
        {
        }
    }

    public class WebViewClient : Java.Lang.Object
    {
    }
}

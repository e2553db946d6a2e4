// Plain stand-in of Android's widgets (no Android here): text, hints, checked state and their
// events work as on a device; nothing is drawn.
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = "";

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public string Text
        {
            get => text;
            set
            {
                // Setting the same text again raises no events in this stub. Android's setText
                // tells its text watchers on every call.
                if (text == (value ?? ""))
                    return;
                text = value ?? "";
                TextChanged?.Invoke(this, new TextChangedEventArgs(text));
                AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs());
            }
        }

        public string Hint { get; set; }
        public Color? TextColor { get; private set; }

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public class EditorActionEventArgs(Views.InputMethods.ImeAction actionId) : EventArgs
        {
            public Views.InputMethods.ImeAction ActionId { get; } = actionId;
        }

        public void SetTextColor(Color color) => TextColor = color;

        /// <summary>
        /// Only the default color is kept. Android picks the list's color by the view's state.
        /// </summary>
        public void SetTextColor(ColorStateList colors) => TextColor = colors.DefaultColor;

        protected internal override void Inflated(IAttributeSet attrs)
        {
            base.Inflated(attrs);
            Text = Resources.Instance.Text(attrs.GetAttributeValue(null, "text"));
            Hint = Resources.Instance.Text(attrs.GetAttributeValue(null, "hint"));
        }
    }

    public class EditText(Context context) : TextView(context)
    {
        /// <summary>
        /// The cursor is not moved and the index is not checked in this stub. Android throws
        /// IndexOutOfBoundsException for an index outside the text.
        /// </summary>
        public void SetSelection(int index)
        {
        }
    }

    public class Button(Context context) : TextView(context)
    {
    }

    public class CompoundButton(Context context) : Button(context)
    {
        private bool isChecked;

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        /// <summary>
        /// A click toggles the box, as a tap on a device does.
        /// </summary>
        public override bool PerformClick()
        {
            // This returns false for a disabled button and true otherwise. Android's
            // CompoundButton toggles whatever the enabled state and returns whether a listener
            // handled the click.
            if (!Enabled)
                return false;
            Checked = !Checked;
            base.PerformClick();
            return true;
        }

        protected internal override void Inflated(IAttributeSet attrs)
        {
            base.Inflated(attrs);
            Checked = attrs.GetAttributeValue(null, "checked") == "true";
        }

        public class CheckedChangeEventArgs(bool isChecked) : EventArgs
        {
            public bool IsChecked { get; } = isChecked;
        }
    }

    public class CheckBox(Context context) : CompoundButton(context)
    {
    }

    public class Switch(Context context) : CompoundButton(context)
    {
    }

    /// <summary>
    /// A click on a checked radio button unchecks it in this stub, since it toggles as
    /// CompoundButton does. On Android a click only checks a radio button.
    /// </summary>
    public class RadioButton(Context context) : CompoundButton(context)
    {
    }

    public class CheckedTextView(Context context) : TextView(context)
    {
    }

    public class ImageView(Context context) : View(context)
    {
        public int ImageAlpha { get; set; } = 255;
        public ColorFilter ColorFilter { get; private set; }

        public void SetColorFilter(ColorFilter filter) => ColorFilter = filter;

        public void SetColorFilter(Color color) => ColorFilter = new PorterDuffColorFilter(color);

        /// <summary>
        /// The name of the drawable shown; nothing is drawn.
        /// </summary>
        public string Drawable { get; private set; }

        public void SetImageResource(int resId) => Drawable = resId == 0 ? null : Resources.Instance.GetName(resId).Name;
    }

    public class ProgressBar(Context context) : View(context)
    {
        public int Progress { get; set; }
    }

    public class SeekBar(Context context) : ProgressBar(context)
    {
        /// <summary>
        /// Setting Progress never raises this event in this stub. Android tells the seek bar's
        /// listener on each change of progress.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
        }
    }

    public class RatingBar(Context context) : View(context)
    {
        public float Rating { get; set; }

        public event EventHandler<RatingBarChangeEventArgs> RatingBarChange;

        public class RatingBarChangeEventArgs : EventArgs
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public GravityFlags HorizontalGravity { get; private set; }

        public void SetHorizontalGravity(GravityFlags gravity) => HorizontalGravity = gravity;
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RadioGroup(Context context) : LinearLayout(context)
    {
        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Check(int id)
        {
            // The event is raised even when that id is already checked. Android returns early in
            // that case without telling the listener.
            foreach (var button in Tree().OfType<RadioButton>())
                button.Checked = button.Id == id;
            CheckedChange?.Invoke(this, new CheckedChangeEventArgs(id));
        }

        public class CheckedChangeEventArgs(int checkedId) : EventArgs
        {
            public int CheckedId { get; } = checkedId;
        }
    }

    public abstract class AdapterView(Context context) : ViewGroup(context)
    {
        public class ItemClickEventArgs(int position) : EventArgs
        {
            public int Position { get; } = position;
        }
    }

    /// <summary>
    /// A text field with a drop-down list of its adapter's items; choosing one raises ItemClick.
    /// </summary>
    public class AutoCompleteTextView(Context context) : EditText(context)
    {
        public BaseAdapter Adapter { get; set; }

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        public void SetDropDownBackgroundDrawable(Graphics.Drawables.Drawable d)
        {
        }

        public void PerformItemClick(int position) => ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(position));
    }

    public abstract class BaseAdapter : Java.Lang.Object
    {
        public abstract int Count { get; }

        public abstract Java.Lang.Object GetItem(int position);

        public abstract long GetItemId(int position);

        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>
        /// Nothing is refreshed in this stub. On Android, views bound to the adapter reload its
        /// items.
        /// </summary>
        public void NotifyDataSetChanged()
        {
        }
    }

    public interface IFilterable
    {
        Filter Filter { get; }
    }

    public abstract class Filter : Java.Lang.Object
    {
        protected abstract FilterResults PerformFiltering(Java.Lang.ICharSequence constraint);

        protected abstract void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results);

        public class FilterResults : Java.Lang.Object
        {
            public Java.Lang.Object Values { get; set; }
            public int Count { get; set; }
        }
    }

    /// <summary>
    /// A menu shown at a view; the shown one is kept until an item is chosen.
    /// </summary>
    public class PopupMenu(Context context, View anchor, GravityFlags gravity, int popupStyleAttr, int popupStyleRes) : Java.Lang.Object
    {
        private IOnMenuItemClickListener listener;

        public Menu Menu { get; } = new();

        public void Inflate(int menuRes) => new MenuInflater(context).Inflate(menuRes, Menu);

        public void SetOnMenuItemClickListener(IOnMenuItemClickListener listener) => this.listener = listener;

        public void Show() => AndroidHost.PopupMenu = this;

        public void Dismiss()
        {
            if (AndroidHost.PopupMenu == this)
                AndroidHost.PopupMenu = null;
        }

        /// <summary>
        /// Chooses an item: the menu closes and the listener is told.
        /// </summary>
        public bool Choose(IMenuItem item)
        {
            Dismiss();
            return listener?.OnMenuItemClick(item) == true;
        }

        public interface IOnMenuItemClickListener
        {
            bool OnMenuItemClick(IMenuItem item);
        }
    }

    public enum ToastLength
    {
        Short,
        Long,
    }

    /// <summary>
    /// A shown toast is kept with its text.
    /// </summary>
    public class Toast : Java.Lang.Object
    {
        private string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new() { text = text };

        public void Show() => AndroidHost.Toasts.Add(text);

        /// <summary>
        /// Cancel leaves the text in AndroidHost.Toasts.
        /// </summary>
        public void Cancel()
        {
        }
    }
}

namespace Android.Text
{
    public interface ISpanned : Java.Lang.ICharSequence
    {
    }

    public enum FromHtmlOptions
    {
        ModeLegacy = 0,
    }

    /// <summary>
    /// Styled text is kept as its plain text: the tags are dropped and entities decoded.
    /// </summary>
    public static class Html
    {
        public static ISpanned FromHtml(string source)
        {
            var text = System.Text.RegularExpressions.Regex.Replace(source ?? "", "<br ?/?>", "\n");
            return new Spanned(System.Net.WebUtility.HtmlDecode(System.Text.RegularExpressions.Regex.Replace(text, "<[^>]+>", "")));
        }

        public static ISpanned FromHtml(string source, FromHtmlOptions flags) => FromHtml(source);

        private class Spanned(string text) : Java.Lang.Object, ISpanned
        {
            public override string ToString() => text;
        }
    }

    public class TextChangedEventArgs(string text) : EventArgs
    {
        public string Text { get; } = text;
    }

    public class AfterTextChangedEventArgs : EventArgs
    {
    }
}

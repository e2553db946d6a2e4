// Working replacement of MvvmCross' Android binding (MvvmCross isn't served here), for the MvxBind
// forms that the layouts use: "Target Path" items separated by ';', with ", Converter=Name" and
// ", ConverterParameter=Value". Targets are the custom target bindings that Setup registers, the
// click events (which run the command) and view properties by name; EditText text and a
// CheckBox's state go back to the view model. Sources follow INotifyPropertyChanged.
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.Plugin;
using MvvmCross.UI;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource,
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    public interface IMvxTargetBinding
    {
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
    }

    public abstract class MvxTargetBinding<TTarget, TValue>(TTarget target) : IMvxTargetBinding where TTarget : class
    {
        protected TTarget Target { get; } = target;

        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public void SetValue(object value) => SetValue((TValue)value);

        protected abstract void SetValue(TValue value);
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory);
        IMvxTargetBinding Create(object target, string targetName);
    }

    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly List<(Type Type, string Name, Func<object, IMvxTargetBinding> Factory)> factories = new();

        public void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory) => factories.Add((targetType, targetName, factory));

        public IMvxTargetBinding Create(object target, string targetName) =>
            factories.LastOrDefault(x => x.Name == targetName && x.Type.IsInstanceOfType(target)).Factory?.Invoke(target);
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TView>(this IMvxTargetBindingFactoryRegistry registry, string customName, Func<TView, IMvxTargetBinding> creator) where TView : class =>
            registry.RegisterFactory(typeof(TView), customName, view => creator((TView)view));
    }
}

namespace MvvmCross.Binding.BindingContext
{
    /// <summary>
    /// Binds the MvxBind attributes of a view tree to the data context, until it is disposed.
    /// </summary>
    public class MvxBindingContext : IDisposable
    {
        private readonly List<Action> unbind = new();

        /// <summary>
        /// Setting this after Bind does not rebind, since Watch subscribes to the data context that
        /// is present while Bind runs. MvvmCross's binding context passes a new data context on to
        /// the bindings it already holds.
        /// </summary>
        public object DataContext { get; set; }

        public void Bind(View root)
        {
            foreach (var view in root.Tree().ToList())
            {
                var bind = view.Attributes?.GetAttributeValue(null, "MvxBind");
                if (bind == null)
                    continue;
                foreach (var item in bind.Split(';').Select(x => x.Trim()).Where(x => x.Length > 0))
                    BindItem(view, item);
            }
        }

        private void BindItem(View view, string item)
        {
            var match = Regex.Match(item, @"^(\w+)\s+([\w.]+)(.*)$");
            var target = match.Groups[1].Value;
            var path = match.Groups[2].Value;
            // Only Converter and ConverterParameter are read from these options. Mode,
            // FallbackValue and MvvmCross's other options are dropped, so only EditText text and a
            // CheckBox's state go back to the view model.
            var options = match.Groups[3].Value.Split(',').Select(x => x.Split('=')).Where(x => x.Length == 2).ToDictionary(x => x[0].Trim(), x => x[1].Trim());
            var converter = options.TryGetValue("Converter", out var name) ? Mvx.IoCProvider.Resolve<MvxValueConverterRegistry>().Find(name) : null;
            options.TryGetValue("ConverterParameter", out var parameter);

            if (target is "Click" or "LongClick")
            {
                // The command runs with no CanExecute check. Unlike MvvmCross's click binding, the
                // view's Enabled state is not tied to CanExecuteChanged.
                EventHandler click = (s, e) => Execute(Read(path), null);
                EventHandler<View.LongClickEventArgs> longClick = (s, e) => Execute(Read(path), null);
                if (target == "Click")
                    view.Click += click;
                else
                    view.LongClick += longClick;
                unbind.Add(() => { view.Click -= click; view.LongClick -= longClick; });
                return;
            }

            var custom = Mvx.IoCProvider.Resolve<IMvxTargetBindingFactoryRegistry>().Create(view, target);
            var property = view.GetType().GetProperty(target);
            void Update()
            {
                var value = Read(path);
                if (converter != null)
                    value = converter.Convert(value, property?.PropertyType ?? typeof(object), parameter, CultureInfo.CurrentUICulture);
                if (custom != null)
                    custom.SetValue(value);
                else
                    property.SetValue(view, ToTarget(value, property.PropertyType));
            }

            Watch(path, () => AndroidHost.RunOnUiThread(Update));
            Update();

            if (view is TextView text and not Button && target == "Text")
            {
                EventHandler<Android.Text.TextChangedEventArgs> changed = (s, e) => Write(path, text.Text);
                text.TextChanged += changed;
                unbind.Add(() => text.TextChanged -= changed);
            }
            else if (view is CompoundButton button && target == "Checked")
            {
                EventHandler<CompoundButton.CheckedChangeEventArgs> changed = (s, e) => Write(path, e.IsChecked);
                button.CheckedChange += changed;
                unbind.Add(() => button.CheckedChange -= changed);
            }
        }

        private static object ToTarget(object value, Type type)
        {
            if (type == typeof(string))
                return value?.ToString();
            if (type == typeof(ViewStates) && value is MvxVisibility visibility)
                return visibility switch { MvxVisibility.Visible => ViewStates.Visible, MvxVisibility.Hidden => ViewStates.Invisible, _ => ViewStates.Gone };
            if (type == typeof(Android.Graphics.Color) && value is System.Drawing.Color color)
                return new Android.Graphics.Color(color.ToArgb());
            return value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A command of the view model runs with the given parameter, if it takes one.
        /// </summary>
        internal static void Execute(object command, object parameter)
        {
            var execute = command?.GetType().GetMethods().FirstOrDefault(x => x.Name == "Execute" && x.GetParameters().Length == (parameter == null ? 0 : 1))
                ?? command?.GetType().GetMethods().FirstOrDefault(x => x.Name == "Execute" && x.GetParameters().Length == 1);
            execute?.Invoke(command, execute.GetParameters().Length == 0 ? null : new[] { parameter });
        }

        private object Read(string path) =>
            path.Split('.').Aggregate(DataContext, (source, name) => source?.GetType().GetProperty(name)?.GetValue(source));

        private void Write(string path, object value)
        {
            var names = path.Split('.');
            var source = names.SkipLast(1).Aggregate(DataContext, (x, name) => x?.GetType().GetProperty(name)?.GetValue(x));
            var property = source?.GetType().GetProperty(names.Last());
            if (property != null && !Equals(property.GetValue(source), value))
                property.SetValue(source, value);
        }

        /// <summary>
        /// The first name of the path is watched on the data context.
        /// </summary>
        private void Watch(string path, Action changed)
        {
            if (DataContext is not INotifyPropertyChanged notifying)
                return;
            // Only the first name of a path such as "Item.Name" is watched. MvvmCross watches
            // every step of a chained path, so here a change raised by the inner object does not
            // update the view.
            var name = path.Split('.')[0];
            PropertyChangedEventHandler handler = (s, e) =>
            {
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    changed();
            };
            notifying.PropertyChanged += handler;
            unbind.Add(() => notifying.PropertyChanged -= handler);
        }

        public void Dispose()
        {
            unbind.ForEach(x => x());
            unbind.Clear();
        }
    }

    /// <summary>
    /// A binding context of MvvmCross' own, here for the linker's list.
    /// </summary>
    public class MvxTaskBasedBindingContext : MvxBindingContext
    {
    }
}

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        /// <summary>
        /// Unlike MvvmCross's IMvxValueConverter, this interface has no ConvertBack, so a converter
        /// never takes part in writing back to the view model.
        /// </summary>
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
    }

    public abstract class MvxValueConverter<TFrom> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Convert((TFrom)value, targetType, parameter, culture);

        protected virtual object Convert(TFrom value, Type targetType, object parameter, CultureInfo culture) => value;
    }

    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Convert((TFrom)value, targetType, parameter, culture);

        /// <summary>
        /// A subclass that does not override this gets default(TTo) here. MvvmCross's base method
        /// throws NotImplementedException.
        /// </summary>
        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture) => default;
    }

    public class MvxValueConverterRegistry
    {
        /// <summary>
        /// The dictionary is static, so every registry instance and the plugins' static Add share
        /// one set of converters. MvvmCross keeps them per registry instance.
        /// </summary>
        private static readonly Dictionary<string, IMvxValueConverter> Converters = new();

        public void AddOrOverwrite(string name, IMvxValueConverter converter) => Converters[name] = converter;

        /// <summary>
        /// An unknown name throws KeyNotFoundException here, so the item is not bound. MvvmCross's
        /// registry returns null and the value goes through unconverted.
        /// </summary>
        public IMvxValueConverter Find(string name) => Converters[name];

        internal static void Add(string name, IMvxValueConverter converter) => Converters.TryAdd(name, converter);
    }
}

namespace MvvmCross.UI
{
    public enum MvxVisibility
    {
        Visible,
        Collapsed,
        Hidden,
    }
}

namespace MvvmCross.Plugin.Visibility
{
    public abstract class MvxBaseVisibilityValueConverter<T> : MvxValueConverter<T, MvxVisibility>
    {
        protected override MvxVisibility Convert(T value, Type targetType, object parameter, CultureInfo culture) => Convert(value, parameter, culture);

        protected abstract MvxVisibility Convert(T value, object parameter, CultureInfo culture);
    }

    public class MvxVisibilityValueConverter : MvxBaseVisibilityValueConverter<object>
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture) =>
            value is true || (value is not bool && value != null) ? MvxVisibility.Visible : MvxVisibility.Collapsed;
    }

    public class MvxInvertedVisibilityValueConverter : MvxVisibilityValueConverter
    {
        protected override MvxVisibility Convert(object value, object parameter, CultureInfo culture) =>
            base.Convert(value, parameter, culture) == MvxVisibility.Visible ? MvxVisibility.Collapsed : MvxVisibility.Visible;
    }
}

namespace MvvmCross.Plugin.Visibility.Platforms.Android
{
    public class Plugin : IMvxPlugin
    {
        public void Load()
        {
            MvxValueConverterRegistry.Add("Visibility", new MvxVisibilityValueConverter());
            MvxValueConverterRegistry.Add("InvertedVisibility", new MvxInvertedVisibilityValueConverter());
        }
    }
}

namespace MvvmCross.Plugin.Color.Platforms.Android
{
    public class Plugin : IMvxPlugin
    {
        public void Load() => MvxValueConverterRegistry.Add("NativeColor", new MvxNativeColorValueConverter());

        private class MvxNativeColorValueConverter : MvxValueConverter<System.Drawing.Color, global::Android.Graphics.Color>
        {
            protected override global::Android.Graphics.Color Convert(System.Drawing.Color value, Type targetType, object parameter, CultureInfo culture) => new(value.ToArgb());
        }
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    using System.Collections;
    using System.Collections.Specialized;
    using Android.Content.Res;
    using AndroidX.RecyclerView.Widget;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.DroidX.RecyclerView.ItemTemplates;

    /// <summary>
    /// Shows its ItemsSource: each item inflated from the item template (or the one its template
    /// selector gives) and bound to the item; a click on an item runs ItemClick with it.
    /// </summary>
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        private IEnumerable itemsSource;

        public MvxRecyclerView(Android.Content.Context context, Android.Util.IAttributeSet attrs) : base(context, attrs)
        {
            var template = attrs.GetAttributeValue(null, "MvxItemTemplate");
            ItemTemplateId = template == null ? 0 : Resources.Instance.GetId("Layout", template.Substring(template.IndexOf('/') + 1));
            if (attrs.GetAttributeValue(null, "MvxTemplateSelector") is { } selector)
            {
                ItemTemplateSelector = (IMvxTemplateSelector)Activator.CreateInstance(Type.GetType(selector, true));
                ItemTemplateSelector.ItemTemplateId = ItemTemplateId;
            }
        }

        public int ItemTemplateId { get; set; }
        public IMvxTemplateSelector ItemTemplateSelector { get; set; }
        public object ItemClick { get; set; }

        public IEnumerable ItemsSource
        {
            get => itemsSource;
            set
            {
                if (itemsSource is INotifyCollectionChanged old)
                    old.CollectionChanged -= ItemsSource_CollectionChanged;
                itemsSource = value;
                if (itemsSource is INotifyCollectionChanged changed)
                    changed.CollectionChanged += ItemsSource_CollectionChanged;
                SetAdapter(new MvxRecyclerAdapter(this));
            }
        }

        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any collection change builds a new adapter from a fresh copy of the items, so the
            // whole list is rebound. MvvmCross's adapter reads the source live and passes on the
            // range of items that changed.
            AndroidHost.RunOnUiThread(() => SetAdapter(new MvxRecyclerAdapter(this)));
        }

        private class MvxRecyclerAdapter(MvxRecyclerView recyclerView) : Adapter
        {
            private readonly List<object> items = recyclerView.itemsSource?.Cast<object>().ToList() ?? new List<object>();

            public override int ItemCount => items.Count;

            public override int GetItemViewType(int position) => recyclerView.ItemTemplateSelector?.GetItemViewType(items[position]) ?? 0;

            public override ViewHolder OnCreateViewHolder(Android.Views.ViewGroup parent, int viewType)
            {
                var layout = recyclerView.ItemTemplateSelector?.GetItemLayoutId(viewType) ?? recyclerView.ItemTemplateId;
                var holder = new MvxRecyclerViewHolder(Android.Views.LayoutInflater.From(parent.Context).Inflate(layout, parent, false));
                // ItemClick runs with the item as parameter and with no CanExecute check, unlike
                // MvvmCross's recycler view holder.
                holder.ItemView.Click += (s, e) => MvxBindingContext.Execute(recyclerView.ItemClick, holder.DataContext);
                return holder;
            }

            public override void OnBindViewHolder(ViewHolder holder, int position) => ((MvxRecyclerViewHolder)holder).DataContext = items[position];
        }
    }

    public class MvxRecyclerViewHolder(Android.Views.View itemView) : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder(itemView)
    {
        private MvxBindingContext bindingContext;

        public object DataContext
        {
            get => bindingContext?.DataContext;
            set
            {
                bindingContext?.Dispose();
                bindingContext = new MvxBindingContext { DataContext = value };
                bindingContext.Bind(ItemView);
            }
        }
    }
}

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// "DrawableId": the image view shows the drawable of the bound resource id.
    /// </summary>
    public class MvxImageViewDrawableTargetBinding(ImageView target) : MvxTargetBinding<ImageView, int>(target)
    {
        protected override void SetValue(int value) => Target.SetImageResource(value);
    }
}

namespace MvvmCross.IoC
{
    /// <summary>
    /// This stub has no members, unlike MvvmCross's property injector.
    /// </summary>
    public class MvxPropertyInjector
    {
    }
}

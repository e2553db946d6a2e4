// Working replacement of MvvmCross' Android platform (MvvmCross isn't served here): the
// application runs the setup and the app, the presenter starts the activity of a view model, and
// activities get their view model from the navigation request, drive its lifecycle and bind their
// layout to it.
using System.Collections.Concurrent;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Microsoft.Extensions.Logging;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Plugin;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Views
{
    public abstract class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : Application
        where TMvxAndroidSetup : Core.MvxAndroidSetup<TApplication>, new()
        where TApplication : MvxApplication, new()
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            new TMvxAndroidSetup().Initialize();
        }
    }

    /// <summary>
    /// Keeps a view model across a recreated activity.
    /// </summary>
    public interface IMvxSingleViewModelCache
    {
        void Cache(IMvxViewModel toCache, Bundle bundle);
        IMvxViewModel GetAndClear(Bundle bundle);
    }

    public abstract class MvxActivity : AppCompatActivity
    {
        public IMvxViewModel ViewModel { get; set; }
        public MvxBindingContext BindingContext { get; } = new();

        /// <summary>
        /// The view model comes with the navigation request; the launcher, which no request
        /// started, loads the view model it shows.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Take removes the request from Requests. An activity that Android recreates from the
            // same intent therefore finds nothing and builds a new view model below. MvvmCross
            // keeps the view model across such a recreation.
            ViewModel = MvxAndroidViewPresenter.Take(Intent);
            if (ViewModel == null)
            {
                var type = GetType();
                while (!type.IsGenericType || type.GetGenericTypeDefinition() != typeof(MvxActivity<>))
                    type = type.BaseType;
                ViewModel = (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(type.GetGenericArguments()[0]);
                ViewModel.Prepare();
                _ = ViewModel.Initialize();
            }

            BindingContext.DataContext = ViewModel;
            ViewModel.ViewCreated();
        }

        public override void SetContentView(int layoutResId)
        {
            var view = LayoutInflater.Inflate(layoutResId, null);
            BindingContext.Bind(view);
            base.SetContentView(view);
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            base.OnStop();
            ViewModel?.ViewDisappeared();
        }

        protected override void OnDestroy()
        {
            BindingContext.Dispose();
            ViewModel?.ViewDestroy(IsFinishing);
            base.OnDestroy();
        }
    }

    public abstract class MvxActivity<TViewModel> : MvxActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Core
{
    public abstract class MvxAndroidSetup<TApplication> where TApplication : MvxApplication, new()
    {
        /// <summary>
        /// The assemblies whose views layouts may name and whose activities show view models.
        /// </summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => [typeof(global::Android.Views.View).Assembly, GetType().Assembly];

        internal void Initialize()
        {
            var iocProvider = Mvx.IoCProvider = new MvxIoCProvider();
            var logFactory = CreateLogFactory();
            logFactory.AddProvider(CreateLogProvider());
            iocProvider.RegisterSingleton(logFactory);
            InitializeFirstChance(iocProvider);
            iocProvider.RegisterSingleton<IMvxNavigationService>(new MvxNavigationService());
            iocProvider.RegisterSingleton<IMvxViewPresenter>(CreateViewPresenter());
            LoadPlugins(new MvxPluginManager());
            var registry = new MvxTargetBindingFactoryRegistry();
            registry.RegisterCustomBindingFactory<global::Android.Widget.ImageView>("DrawableId", view => new MvvmCross.Binding.Bindings.Target.MvxImageViewDrawableTargetBinding(view));
            FillTargetFactories(registry);
            iocProvider.RegisterSingleton<IMvxTargetBindingFactoryRegistry>(registry);
            var converters = new MvxValueConverterRegistry();
            FillValueConverters(converters);
            iocProvider.RegisterSingleton(converters);
            new TApplication().Initialize();
        }

        protected virtual void InitializeFirstChance(IMvxIoCProvider iocProvider)
        {
        }

        protected virtual void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
        }

        /// <summary>
        /// The app's converters, each under its class name less "ValueConverter" or "Converter".
        /// </summary>
        protected virtual void FillValueConverters(MvxValueConverterRegistry registry)
        {
            // Replace drops both words anywhere in the name, not only at its end. For example,
            // MyConverterValueConverter becomes "MyConverter" after the first Replace and "My"
            // after the second. MvvmCross strips only a trailing "ValueConverter" or "Converter",
            // giving "MyConverter". Only the setup's own assembly is searched.
            foreach (var type in GetType().Assembly.GetTypes().Where(x => !x.IsAbstract && typeof(IMvxValueConverter).IsAssignableFrom(x)))
                registry.AddOrOverwrite(type.Name.Replace("ValueConverter", "").Replace("Converter", ""), (IMvxValueConverter)Activator.CreateInstance(type));
        }

        public virtual void LoadPlugins(IMvxPluginManager pluginManager)
        {
        }

        protected abstract ILoggerProvider CreateLogProvider();

        protected abstract ILoggerFactory CreateLogFactory();

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);
    }
}

namespace MvvmCross.Platforms.Android.Presenters
{
    using MvvmCross.Platforms.Android.Views;

    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    /// <summary>
    /// Shows a view model by starting its activity, and closes it by finishing that activity.
    /// </summary>
    public class MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies) : IMvxAndroidViewPresenter
    {
        private const string RequestKey = "MvxViewModelRequest";
        private static readonly ConcurrentDictionary<string, MvxViewModelRequest> Requests = new();

        public Task<bool> Show(IMvxViewModel viewModel, IMvxBundle presentationBundle)
        {
            var shown = new TaskCompletionSource<bool>();
            AndroidHost.Post(() =>
            {
                var request = new MvxViewModelRequest(viewModel, presentationBundle?.Data);
                if (FragmentType(viewModel.GetType()) is { } fragmentType)
                {
                    shown.SetResult(ShowTab(fragmentType, viewModel));
                    return;
                }

                if (ViewType(viewModel.GetType()) == null)
                {
                    Mvx.IoCProvider.Resolve<ILoggerFactory>().CreateLogger(GetType().Name).LogError($"No view for {viewModel.GetType().Name}");
                    shown.SetResult(false);
                    return;
                }

                var intent = CreateIntentForRequest(request);
                (AndroidHost.Top ?? Application.Context).StartActivity(intent);
                shown.SetResult(true);
            });
            return shown.Task;
        }

        /// <summary>
        /// A tab fragment goes into the view pager of the activity that its presentation names.
        /// </summary>
        private static bool ShowTab(Type fragmentType, IMvxViewModel viewModel)
        {
            foreach (var attribute in fragmentType.GetCustomAttributes<Attributes.MvxTabLayoutPresentationAttribute>())
            {
                var host = AndroidHost.Activities.OfType<MvxActivity>().LastOrDefault(x => x.GetType() == attribute.FragmentHostViewType || x.ViewModel?.GetType() == attribute.ActivityHostViewModelType);
                if (host?.FindViewById<global::AndroidX.ViewPager.Widget.ViewPager>(attribute.ViewPagerResourceId) is { } viewPager)
                {
                    var fragment = (Views.Fragments.MvxFragment)Activator.CreateInstance(fragmentType);
                    fragment.ViewModel = viewModel;
                    viewPager.AddPage(fragment);
                    return true;
                }
            }

            return false;
        }

        public Task<bool> Close(IMvxViewModel viewModel)
        {
            var activity = AndroidHost.Activities.OfType<MvxActivity>().LastOrDefault(x => x.ViewModel == viewModel);
            activity?.Finish();
            return Task.FromResult(activity != null);
        }

        protected virtual Intent CreateIntentForRequest(MvxViewModelRequest request)
        {
            var key = Guid.NewGuid().ToString();
            Requests[key] = request;
            var intent = new Intent(Application.Context, ViewType(request.ViewModelType));
            intent.PutExtra(RequestKey, key);
            return intent;
        }

        internal static IMvxViewModel Take(Intent intent) =>
            intent.GetStringExtra(RequestKey) is string key && Requests.TryRemove(key, out var request) ? request.ViewModelInstance : null;

        private Type FragmentType(Type viewModelType) =>
            androidViewAssemblies.SelectMany(x => x.GetTypes())
                .FirstOrDefault(x => !x.IsAbstract && typeof(Views.Fragments.MvxFragment).IsAssignableFrom(x) && x.BaseType.GetGenericArguments().Contains(viewModelType));

        private Type ViewType(Type viewModelType) =>
            androidViewAssemblies.SelectMany(x => x.GetTypes())
                .FirstOrDefault(x => !x.IsAbstract && typeof(MvxActivity<>).MakeGenericType(viewModelType).IsAssignableFrom(x));
    }
}

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxTabLayoutPresentationAttribute : Attribute
    {
        /// <summary>
        /// TabLayoutResourceId is never read here, and there is no Title. MvvmCross's presenter
        /// also joins the tab layout to the view pager and names each tab from the attribute.
        /// </summary>
        public int TabLayoutResourceId { get; set; }
        public int ViewPagerResourceId { get; set; }
        public Type ActivityHostViewModelType { get; set; }
        public Type FragmentHostViewType { get; set; }
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{
    /// <summary>
    /// A fragment showing a view model: it drives the view model's lifecycle from its own, which
    /// follows its activity's.
    /// </summary>
    public abstract class MvxFragment : global::AndroidX.Fragment.App.Fragment
    {
        public IMvxViewModel ViewModel { get; set; }
        public MvxBindingContext BindingContext { get; } = new();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            BindingContext.DataContext = ViewModel;
            ViewModel.ViewCreated();
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();
            ViewModel.ViewDisappeared();
        }

        public override void OnDestroy()
        {
            BindingContext.Dispose();
            ViewModel.ViewDestroy();
            base.OnDestroy();
        }
    }
}

namespace MvvmCross.Platforms.Android.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        /// <summary>
        /// Inflates the layout and binds it to the fragment's view model.
        /// </summary>
        public static global::Android.Views.View BindingInflate(this Views.Fragments.MvxFragment fragment, int resourceId, global::Android.Views.ViewGroup viewGroup)
        {
            var view = global::Android.Views.LayoutInflater.From(fragment.Activity).Inflate(resourceId, viewGroup);
            fragment.BindingContext.Bind(view);
            return view;
        }
    }
}

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// Here a request always carries a view model instance, and its type comes from that instance.
    /// In MvvmCross only MvxViewModelInstanceRequest carries an instance, while a plain request
    /// names the view model type and its parameter values.
    /// </summary>
    public class MvxViewModelRequest(IMvxViewModel viewModelInstance, IDictionary<string, string> presentationValues)
    {
        public IMvxViewModel ViewModelInstance { get; } = viewModelInstance;
        public Type ViewModelType => ViewModelInstance.GetType();
        public IDictionary<string, string> PresentationValues { get; } = presentationValues;
    }
}

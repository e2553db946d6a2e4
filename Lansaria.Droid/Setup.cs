/*
 * Configures the Android side of MvvmCross for the core App. It registers the platform service
 * singletons, adds custom binding targets for colors, tints, gravity and circular seek bars, and
 * loads the messenger, visibility and color plugins. It also routes logging through Serilog to
 * logcat and Crashlytics. The nested presenter lets a navigation request clear the activity back
 * stack.
 */
using Lansaria.Droid.Bindings;
using Lansaria.Droid.Services;
using Lansaria.Services;
using Microsoft.Extensions.Logging;
using MvvmCross;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Plugin;
using Serilog;
using Serilog.Extensions.Logging;

namespace Lansaria.Droid;

using System.Collections.Generic;
using System.Reflection;
using MvvmCross.DroidX.RecyclerView;

public class Setup : MvxAndroidSetup<Core.App>
{
    #region Properties

    /// <summary>
    /// The RecyclerView assembly is added so its view types can be found by name when layouts are
    /// inflated.
    /// </summary>
    protected override IEnumerable<Assembly> AndroidViewAssemblies =>
        [.. base.AndroidViewAssemblies, typeof(MvxRecyclerView).Assembly];

    #endregion

    #region Methods

    protected override void InitializeFirstChance(IMvxIoCProvider iocProvider)
    {
        // The base call runs first so the core registrations exist before these platform
        // singletons are added.
        base.InitializeFirstChance(iocProvider);

        Mvx.IoCProvider.RegisterSingleton<IPopupService>(new PopupService());
        Mvx.IoCProvider.RegisterSingleton<IHelperService>(new HelperService());
        Mvx.IoCProvider.RegisterSingleton<IDatabaseService>(new DatabaseService());
        Mvx.IoCProvider.RegisterSingleton<ISpeakService>(new SpeakService());
        // Replaces the default cache so a restored activity gets its view model back only when the
        // bundle key matches.
        Mvx.IoCProvider.RegisterSingleton<IMvxSingleViewModelCache>(new OverrideSingleViewModelCache());
        Mvx.IoCProvider.RegisterSingleton<ISoundService>(new SoundService());
    }

    protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
    {
        // Each factory below is tied to a view type and a binding property name. A layout binding
        // on that name and view type builds the given target binding.
        base.FillTargetFactories(registry);

        registry.RegisterCustomBindingFactory<AndroidX.CardView.Widget.CardView>(
            "Background",
            view => new CardViewBackgroundColorBinding(view));

        registry.RegisterCustomBindingFactory<Android.Widget.ImageView>(
            "TintColor",
            view => new TintColorMvxTargetBinding(view));

        registry.RegisterCustomBindingFactory<Android.Widget.ImageView>(
            "GrayScale",
            view => new GrayScaleFilterBinding(view));

        registry.RegisterCustomBindingFactory<Android.Views.View>(
            "BackgroundColor",
            view => new ViewColorBindingMvxTargetBinding(view));

        registry.RegisterCustomBindingFactory(
            "Color",
            (Android.Widget.TextView view) => new TextViewColorBindingMvxTargetBinding(view));

        registry.RegisterCustomBindingFactory(
            "Gravity",
            (Android.Widget.LinearLayout view) => new LinearLayoutGravityBindingMvxTargetBinding(view));


        registry.RegisterCustomBindingFactory(
            "ProgressColor",
            (ME.Tankery.Lib.Circularseekbar.CircularSeekBar view) => new CircularSeekBarColorBinding(view));

        registry.RegisterCustomBindingFactory(
            "Progress",
            (ME.Tankery.Lib.Circularseekbar.CircularSeekBar view) => new CircularSeekBarProgressBinding(view));
    }

    public override void LoadPlugins(IMvxPluginManager pluginManager)
    {
        base.LoadPlugins(pluginManager);
        _ = pluginManager.EnsurePluginLoaded<MvvmCross.Plugin.Messenger.Plugin>(true);
        _ = pluginManager.EnsurePluginLoaded<MvvmCross.Plugin.Visibility.Platforms.Android.Plugin>(true);
        _ = pluginManager.EnsurePluginLoaded<MvvmCross.Plugin.Color.Platforms.Android.Plugin>(true);
    }

    protected override ILoggerProvider CreateLogProvider()
    {
        return new SerilogLoggerProvider();
    }

    protected override ILoggerFactory CreateLogFactory()
    {
        // The global Serilog logger must be set before SerilogLoggerFactory is returned, because
        // loggers from that factory write through it. Debug is the lowest level kept, and each
        // event goes to both sinks.
        Serilog.Log.Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.AndroidLog()
            .WriteTo.Sink(new CrashlyticsLogger(null))
            .CreateLogger();

        return new SerilogLoggerFactory();
    }

    protected override IMvxAndroidViewPresenter CreateViewPresenter()
    {
        // The same assembly list as AndroidViewAssemblies, so the presenter finds the same views,
        // RecyclerView included.
        return new CustomViewPresenter(AndroidViewAssemblies);
    }

    private class CustomViewPresenter : MvxAndroidViewPresenter
    {
        #region Constructors

        public CustomViewPresenter(
            IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }

        #endregion

        #region Methods

        protected override Android.Content.Intent CreateIntentForRequest(
            MvvmCross.ViewModels.MvxViewModelRequest request)
        {
            // A request without presentation values keeps the base intent unchanged.
            var intent = base.CreateIntentForRequest(request);

            // make sure the app stack is clean
            if (request.PresentationValues == null)
            {
                return intent;
            }

            // The comparison is case-sensitive, so only the exact string "True" clears the stack;
            // "true" does not.
            if (request.PresentationValues.ContainsKey("ClearBackStack")
                && request.PresentationValues["ClearBackStack"] == "True")
            {
                // ClearTask only takes effect together with NewTask. The pair empties the existing
                // task and makes the target activity its new root, so Back can't return to earlier
                // screens.
                intent.AddFlags(Android.Content.ActivityFlags.ClearTop);
                intent.AddFlags(Android.Content.ActivityFlags.ClearTask);
                intent.AddFlags(Android.Content.ActivityFlags.NewTask);
            }

            return intent;
        }

        #endregion
    }
    #endregion
}

// Replacement of MvvmCross's plugin loading and of the types its linker list names (MvvmCross
// isn't served here).
namespace MvvmCross.Plugin
{
    public interface IMvxPlugin
    {
        void Load();
    }

    public interface IMvxPluginManager
    {
        IMvxPlugin EnsurePluginLoaded<TPlugin>(bool forceLoad = false) where TPlugin : IMvxPlugin, new();
    }

    public class MvxPluginManager : IMvxPluginManager
    {
        /// <summary>
        /// forceLoad is ignored and every call loads a new plugin, whereas MvvmCross loads each
        /// only once.
        /// </summary>
        public IMvxPlugin EnsurePluginLoaded<TPlugin>(bool forceLoad = false) where TPlugin : IMvxPlugin, new()
        {
            var plugin = new TPlugin();
            plugin.Load();
            return plugin;
        }
    }
}

namespace MvvmCross
{
    [AttributeUsage(AttributeTargets.All)]
    public class PreserveAttribute : Attribute
    {
        public bool AllMembers { get; set; }
    }
}

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLoader
    {
    }
}

namespace MvvmCross.Views
{
    public interface IMvxViewDispatcher
    {
    }
}

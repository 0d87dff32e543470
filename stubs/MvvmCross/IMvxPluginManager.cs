// Stands in for MvvmCross 5, which no package registry here serves.
namespace MvvmCross.Platform.Plugins
{
    public interface IMvxPluginManager
    {
        void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader;
    }
}

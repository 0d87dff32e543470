/*
 * MvvmCross plugin loader whose shared instance asks the plugin manager to load this plugin's
 * platform adaptation.
 */
using MvvmCross.Platform.Plugins;
using QuasaDex.Network.Core;

namespace QuasaDex.Network
{
    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded()
        {
            var manager = MvvmCross.Platform.Mvx.Resolve<IMvxPluginManager>();
            manager.EnsurePlatformAdaptionLoaded<PluginLoader>();
        }
    }
}

// Stands in for MvvmCross 5, which no package registry here serves: loads the platform adaption
// assembly <namespace of the loader>.<platform> and calls Load() on its Plugin, once per loader type.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace MvvmCross.Platform.Plugins
{
    public class MvxPluginManager : IMvxPluginManager
    {
        private readonly string _platform;
        private readonly HashSet<Type> _loaded = new HashSet<Type>();

        public MvxPluginManager(string platform)
        {
            _platform = platform;
        }

        public void EnsurePlatformAdaptionLoaded<T>() where T : IMvxPluginLoader
        {
            lock (_loaded)
            {
                if (!_loaded.Add(typeof(T)))
                {
                    return;
                }
                var name = $"{typeof(T).Namespace}.{_platform}";
                var plugin = (IMvxPlugin)Activator.CreateInstance(Assembly.Load(new AssemblyName(name)).GetType($"{name}.Plugin", true));
                plugin.Load();
            }
        }
    }
}

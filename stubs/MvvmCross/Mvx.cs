// Stands in for MvvmCross 5 (MvvmCross.Platform.Mvx), which no package registry here serves.
using System;
using System.Collections.Concurrent;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static readonly ConcurrentDictionary<Type, Lazy<object>> _singletons = new ConcurrentDictionary<Type, Lazy<object>>();

        public static void RegisterSingleton<T>(T instance) => _singletons[typeof(T)] = new Lazy<object>(() => instance);

        public static void RegisterSingleton<T>(Func<T> constructor) => _singletons[typeof(T)] = new Lazy<object>(() => constructor());

        public static T Resolve<T>()
        {
            if (!TryResolve(out T instance))
            {
                throw new InvalidOperationException($"No singleton is registered for {typeof(T).FullName}");
            }
            return instance;
        }

        public static bool TryResolve<T>(out T instance)
        {
            var registered = _singletons.TryGetValue(typeof(T), out var singleton);
            instance = registered ? (T)singleton.Value : default(T);
            return registered;
        }
    }
}

// Stands in for MvvmCross 5 (MvvmCross.Platform.Mvx), which no package registry here serves.
using System;
using System.Collections.Generic;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static readonly Dictionary<Type, Lazy<object>> _singletons = new Dictionary<Type, Lazy<object>>();

        public static void RegisterSingleton<T>(T instance) => Register(typeof(T), new Lazy<object>(() => instance));

        public static void RegisterSingleton<T>(Func<T> constructor) => Register(typeof(T), new Lazy<object>(() => constructor()));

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
            Lazy<object> singleton;
            lock (_singletons)
            {
                _singletons.TryGetValue(typeof(T), out singleton);
            }
            instance = singleton == null ? default(T) : (T)singleton.Value;
            return singleton != null;
        }

        private static void Register(Type type, Lazy<object> singleton)
        {
            lock (_singletons)
            {
                _singletons[type] = singleton;
            }
        }
    }
}

// Stand-in for MvvmCross.Platform.IoC (MvvmCross 5): a simple IoC container with singletons, lazy
// singletons, per-resolve types and constructor injection. A later registration replaces an earlier one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Platform.IoC
{
    /// <summary>
    /// Declares only a few members of the MvvmCross IMvxIoCProvider. The library's interface also
    /// has generic overloads such as Resolve&lt;T&gt;, CanResolve&lt;T&gt; and
    /// RegisterType&lt;TFrom, TTo&gt;.
    /// </summary>
    public interface IMvxIoCProvider
    {
        bool CanResolve(Type type);
        object Resolve(Type type);
        bool TryResolve(Type type, out object resolved);
        void RegisterSingleton(Type type, object instance);
        void RegisterSingleton(Type type, Func<object> constructor);
        void RegisterType(Type type, Type implementationType);
        object IocConstruct(Type type);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class MvxUnconventionalAttribute : Attribute
    {
    }

    public class MvxSimpleIoCContainer : IMvxIoCProvider
    {
        public static MvxSimpleIoCContainer Instance { get; private set; }

        private readonly Dictionary<Type, Func<object>> _resolvers = new Dictionary<Type, Func<object>>();
        private readonly object _lock = new object();

        public static MvxSimpleIoCContainer Initialize()
        {
            Instance = new MvxSimpleIoCContainer();
            return Instance;
        }

        public bool CanResolve(Type type)
        {
            lock (_lock)
                return _resolvers.ContainsKey(type);
        }

        public object Resolve(Type type)
        {
            if (!TryResolve(type, out var resolved))
                throw new MvxException("Failed to resolve type {0}", type.FullName);
            return resolved;
        }

        public bool TryResolve(Type type, out object resolved)
        {
            Func<object> resolver;
            lock (_lock)
                _resolvers.TryGetValue(type, out resolver);
            resolved = resolver?.Invoke();
            return resolver != null;
        }

        public void RegisterSingleton(Type type, object instance) => Set(type, () => instance);

        public void RegisterSingleton(Type type, Func<object> constructor) => Set(type, Lazy(type, constructor));

        internal static MvxSimpleIoCContainer Current => Instance ?? Initialize();

        /// <summary>A new process has no container and no registrations yet (for a host that launches twice).</summary>
        public static void ResetForNewProcess() => Instance = null;

        /// <summary>
        /// One instance, built on the first resolve and then shared by every given service type.
        /// </summary>
        internal void RegisterLazySingleton(IEnumerable<Type> types, Type implementationType)
        {
            var resolver = Lazy(implementationType, () => IocConstruct(implementationType));
            foreach (var type in types)
                Set(type, resolver);
        }

        private static Func<object> Lazy(Type type, Func<object> constructor)
        {
            var gate = new object();
            object instance = null;
            var created = false;
            var constructing = false;
            return () =>
            {
                lock (gate)
                {
                    if (created)
                        return instance;
                    if (constructing)
                        throw new MvxException("Circular dependency while constructing {0}", type.FullName);
                    constructing = true;
                    try
                    {
                        instance = constructor();
                        created = true;
                    }
                    finally
                    {
                        constructing = false;
                    }
                    return instance;
                }
            };
        }

        public void RegisterType(Type type, Type implementationType) => Set(type, () => IocConstruct(implementationType));

        private void Set(Type type, Func<object> resolver)
        {
            lock (_lock)
                _resolvers[type] = resolver;
        }

        /// <summary>
        /// Uses the public constructor with the most parameters that can all be resolved (optional
        /// parameters fall back to their default values).
        /// </summary>
        public object IocConstruct(Type type)
        {
            var constructors = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public)
                .OrderByDescending(c => c.GetParameters().Length);
            foreach (var constructor in constructors)
            {
                var parameters = constructor.GetParameters();
                if (parameters.All(p => CanResolve(p.ParameterType) || p.IsOptional))
                {
                    var args = parameters.Select(p => CanResolve(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue).ToArray();
                    try
                    {
                        return constructor.Invoke(args);
                    }
                    catch (TargetInvocationException ex) when (ex.InnerException != null)
                    {
                        System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                    }
                }
            }
            var missing = type.GetConstructors(BindingFlags.Instance | BindingFlags.Public).SelectMany(c => c.GetParameters())
                .Where(p => !CanResolve(p.ParameterType) && !p.IsOptional).Select(p => p.ParameterType.Name).Distinct();
            throw new MvxException("Failed to construct {0}: cannot resolve {1}", type.FullName, string.Join(", ", missing));
        }
    }
}

// Stand-in for MvvmCross.Platform.Mvx (MvvmCross 5): the static front of the IoC container and trace.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.IoC;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Platform
{
    public static class Mvx
    {
        private static IMvxIoCProvider Ioc => MvxSimpleIoCContainer.Current;

        public static bool CanResolve<TService>() where TService : class => Ioc.CanResolve(typeof(TService));
        public static bool CanResolve(Type serviceType) => Ioc.CanResolve(serviceType);
        public static TService Resolve<TService>() where TService : class => (TService)Ioc.Resolve(typeof(TService));
        public static object Resolve(Type serviceType) => Ioc.Resolve(serviceType);

        public static bool TryResolve<TService>(out TService resolved) where TService : class
        {
            var ok = Ioc.TryResolve(typeof(TService), out var value);
            resolved = value as TService;
            return ok;
        }

        public static void RegisterSingleton<TInterface>(TInterface service) where TInterface : class
            => Ioc.RegisterSingleton(typeof(TInterface), service);
        public static void RegisterSingleton<TInterface>(Func<TInterface> serviceConstructor) where TInterface : class
            => Ioc.RegisterSingleton(typeof(TInterface), () => serviceConstructor());
        public static void RegisterSingleton(Type serviceType, object service) => Ioc.RegisterSingleton(serviceType, service);

        public static void RegisterType<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
            => Ioc.RegisterType(typeof(TFrom), typeof(TTo));
        public static void RegisterType(Type serviceType, Type implementationType) => Ioc.RegisterType(serviceType, implementationType);

        public static void LazyConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => Ioc.RegisterSingleton(typeof(TInterface), () => Ioc.IocConstruct(typeof(TType)));

        public static void ConstructAndRegisterSingleton<TInterface, TType>() where TInterface : class where TType : class, TInterface
            => Ioc.RegisterSingleton(typeof(TInterface), Ioc.IocConstruct(typeof(TType)));

        public static void RegisterAsLazySingleton(IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
            => pairs.RegisterAsLazySingleton();

        public static T IocConstruct<T>() where T : class => (T)Ioc.IocConstruct(typeof(T));
        public static object IocConstruct(Type type) => Ioc.IocConstruct(type);

        public static void Trace(string format, params object[] args) => MvxTrace.Trace(format, args);
        public static void Trace(MvxTraceLevel level, string format, params object[] args) => MvxTrace.TaggedTrace(level, "mvx", format, args);
        public static void Warning(string format, params object[] args) => MvxTrace.Warning(format, args);
        public static void Error(string format, params object[] args) => MvxTrace.Error(format, args);
    }
}

// Stand-in for MvvmCross.Platform.IoC.MvxTypeExtensions (MvvmCross 5): convention-based registration
// of an assembly's creatable types.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Platform.IoC
{
    public class ServiceTypeAndImplementationTypePair
    {
        public ServiceTypeAndImplementationTypePair(List<Type> serviceTypes, Type implementationType)
        {
            ServiceTypes = serviceTypes;
            ImplementationType = implementationType;
        }

        public List<Type> ServiceTypes { get; }
        public Type ImplementationType { get; }
    }

    public static class MvxTypeExtensions
    {
        /// <summary>
        /// Public, non-abstract classes with a public constructor and no MvxUnconventional attribute.
        /// </summary>
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }
            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters)
                .Where(t => t.GetConstructors(BindingFlags.Instance | BindingFlags.Public).Any())
                .Where(t => !t.IsDefined(typeof(MvxUnconventionalAttribute), true));
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string endingWith)
            => types.Where(t => t.Name.EndsWith(endingWith));

        public static IEnumerable<Type> StartingWith(this IEnumerable<Type> types, string startingWith)
            => types.Where(t => t.Name.StartsWith(startingWith));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsInterfaces(this IEnumerable<Type> types)
            => types.Select(t => new ServiceTypeAndImplementationTypePair(t.GetInterfaces().ToList(), t));

        public static IEnumerable<ServiceTypeAndImplementationTypePair> AsTypes(this IEnumerable<Type> types)
            => types.Select(t => new ServiceTypeAndImplementationTypePair(new List<Type> { t }, t));

        /// <summary>
        /// One lazily built instance per implementation type, shared by all its service types.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<ServiceTypeAndImplementationTypePair> pairs)
        {
            foreach (var pair in pairs.ToList())
            {
                MvxSimpleIoCContainer.Current.RegisterLazySingleton(pair.ServiceTypes, pair.ImplementationType);
            }
        }
    }
}

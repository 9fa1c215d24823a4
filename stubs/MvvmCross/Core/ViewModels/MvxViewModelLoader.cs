// Stand-in for the MvvmCross 5 view model loading (MvvmCross.Core.ViewModels): the loader, the default
// locator that builds a view model through the IoC and calls its Init methods with the request's
// parameters, then Start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Core.ViewModels
{
    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);
    }

    public interface IMvxViewModelLocator
    {
        IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState);
    }

    public interface IMvxViewModelLocatorCollection
    {
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public class MvxViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxViewModelLocatorCollection _locatorCollection;

        public MvxViewModelLoader(IMvxViewModelLocatorCollection locatorCollection)
        {
            _locatorCollection = locatorCollection;
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            var locator = _locatorCollection.FindViewModelLocator(request)
                          ?? throw new MvxException("No view model locator for {0}", request.ViewModelType);
            IMvxViewModel viewModel;
            try
            {
                viewModel = locator.Load(request.ViewModelType, new MvxBundle(request.ParameterValues), savedState);
            }
            catch (Exception exception) when (!(exception is MvxException))
            {
                throw new MvxException(exception, "Failed to construct and initialize ViewModel for type {0}: {1}",
                    request.ViewModelType, exception.Message);
            }
            viewModel.RequestedBy = request.RequestedBy;
            return viewModel;
        }
    }

    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        public virtual IMvxViewModel Load(Type viewModelType, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            var viewModel = (IMvxViewModel)Mvx.IocConstruct(viewModelType);
            RunViewModelLifecycle(viewModel, parameterValues, savedState);
            return viewModel;
        }

        protected virtual void RunViewModelLifecycle(IMvxViewModel viewModel, IMvxBundle parameterValues, IMvxBundle savedState)
        {
            CallBundleMethods(viewModel, "Init", parameterValues);
            if (savedState != null)
                CallBundleMethods(viewModel, "ReloadState", savedState);
            viewModel.Start();
        }

        /// <summary>
        /// Calls every public method of that name. A single complex parameter is built from the bundle
        /// by its property names; otherwise each parameter is read from the bundle by its own name.
        /// </summary>
        protected static void CallBundleMethods(object target, string methodName, IMvxBundle bundle)
        {
            var data = bundle?.Data ?? new Dictionary<string, string>();
            var methods = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => m.Name == methodName && !m.IsAbstract && !m.IsGenericMethodDefinition);
            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                object[] args;
                if (parameters.Length == 1 && typeof(IMvxBundle).IsAssignableFrom(parameters[0].ParameterType))
                    args = new object[] { bundle };
                else if (parameters.Length == 1 && !MvxStringToTypeParser.IsSimple(parameters[0].ParameterType))
                    args = new[] { ReadObject(parameters[0].ParameterType, data) };
                else
                    args = parameters.Select(p => ReadValue(p.ParameterType, data, p.Name,
                        p.IsOptional ? p.DefaultValue : null)).ToArray();
                try
                {
                    method.Invoke(target, args);
                }
                catch (TargetInvocationException ex) when (ex.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                }
            }
        }

        private static object ReadObject(Type type, IDictionary<string, string> data)
        {
            var result = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0 && data.ContainsKey(p.Name)))
                property.SetValue(result, ReadValue(property.PropertyType, data, property.Name, null));
            return result;
        }

        private static object ReadValue(Type type, IDictionary<string, string> data, string name, object fallback)
        {
            if (!data.TryGetValue(name, out var text))
            {
                MvxTrace.Trace("Missing parameter {0} in bundle, using its default", name);
                // A missing value-type parameter gets its type's default value in this stub,
                // whereas MvvmCross passes null for a missing parameter that is not optional.
                return fallback ?? (type.IsValueType ? Activator.CreateInstance(type) : null);
            }
            var parser = Mvx.TryResolve<IMvxStringToTypeParser>(out var registered) ? registered : new MvxStringToTypeParser();
            return parser.ReadValue(type, text, name);
        }
    }
}

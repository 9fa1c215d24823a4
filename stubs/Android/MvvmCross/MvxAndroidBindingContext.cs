// Stands in for MvvmCross 5's Android binding context (MvvmCross.Binding.Droid.BindingContext):
// the context a view or adapter row owns. No layout files are read here, so BindingInflate
// inflates an empty frame through the stand-in LayoutInflater. The bindings a binding set applies
// do their work: each sets its target property from the data context's source path (through the
// converter and any registered custom target binding) and again whenever a property on the path
// changes (INotifyPropertyChanged). Nothing is bound back from views to view models.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding.Droid.BindingContext
{
    public interface IMvxAndroidBindingContext : IMvxBindingContext, IMvxLayoutInflater
    {
        View BindingInflate(int resourceId, ViewGroup viewGroup);
        View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot);
    }

    public class MvxAndroidBindingContext : IMvxAndroidBindingContext
    {
        private readonly Context _droidContext;
        private readonly IMvxLayoutInflater _layoutInflaterHolder;
        private readonly List<Action> _delayedActions = new List<Action>();
        private readonly List<MvxSourceBinding> _bindings = new List<MvxSourceBinding>();
        private object _dataContext;

        public MvxAndroidBindingContext(Context droidContext, IMvxLayoutInflater layoutInflaterHolder, object source = null)
        {
            _droidContext = droidContext;
            _layoutInflaterHolder = layoutInflaterHolder;
            _dataContext = source;
        }

        public object DataContext
        {
            get => _dataContext;
            set
            {
                if (ReferenceEquals(_dataContext, value))
                    return;
                _dataContext = value;
                foreach (var binding in _bindings.ToArray())
                    binding.Bind(value);
                if (value == null)
                    return;
                var actions = _delayedActions.ToArray();
                _delayedActions.Clear();
                foreach (var action in actions)
                    action();
            }
        }

        public void DelayBind(Action action)
        {
            if (_dataContext != null)
                action();
            else
                _delayedActions.Add(action);
        }

        public void RegisterBinding(object target, MvxBindingDescription description)
        {
            var binding = new MvxSourceBinding(target, description);
            _bindings.Add(binding);
            binding.Bind(_dataContext);
        }

        public void ClearBindings(object target)
        {
            foreach (var binding in _bindings.FindAll(b => b.Target == target))
            {
                binding.Bind(null);
                _bindings.Remove(binding);
            }
        }

        public void ClearAllBindings()
        {
            _bindings.ForEach(b => b.Bind(null));
            _bindings.Clear();
            _delayedActions.Clear();
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingInflate(resourceId, viewGroup, viewGroup != null);

        public LayoutInflater LayoutInflater => _layoutInflaterHolder?.LayoutInflater ?? LayoutInflater.From(_droidContext ?? Application.Context);

        /// <summary>
        /// In MvvmCross this inflation also reads the MvxBind attributes of the inflated views and
        /// binds them to the data context. This stub only inflates through the layout inflater, so
        /// the views of a layout get no bindings from their attributes.
        /// </summary>
        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => LayoutInflater.Inflate(resourceId, viewGroup, attachToRoot);
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup);

        public static View BindingInflate(this IMvxBindingContextOwner owner, int resourceId, ViewGroup viewGroup, bool attachToRoot)
            => ((IMvxAndroidBindingContext)owner.BindingContext).BindingInflate(resourceId, viewGroup, attachToRoot);
    }

    /// <summary>
    /// One target property fed from a source path ("A.B.C") of the data context.
    /// </summary>
    internal class MvxSourceBinding
    {
        private readonly object _target;
        private readonly MvxBindingDescription _description;
        private readonly List<INotifyPropertyChanged> _subscribed = new List<INotifyPropertyChanged>();
        private object _source;
        private IMvxTargetBinding _targetBinding;

        public MvxSourceBinding(object target, MvxBindingDescription description)
        {
            _target = target;
            _description = description;
        }

        public object Target => _target;

        public void Bind(object source)
        {
            // A view model raises changes from worker threads too: one binding updates at a time.
            lock (_subscribed)
            {
                Unsubscribe();
                _source = source;
                if (source != null)
                    Update();
            }
        }

        private void Unsubscribe()
        {
            _subscribed.ForEach(n => n.PropertyChanged -= OnSourcePropertyChanged);
            _subscribed.Clear();
        }

        private void OnSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || PathNames.Contains(e.PropertyName))
            {
                lock (_subscribed)
                {
                    Unsubscribe();
                    Update();
                }
            }
        }

        private string[] PathNames => string.IsNullOrEmpty(_description.SourcePath) ? new string[0] : _description.SourcePath.Split('.');

        /// <summary>Reads the path, following every object on it, and sets the target.</summary>
        private void Update()
        {
            object value = _source;
            foreach (var name in PathNames)
            {
                if (value == null)
                    break;
                if (value is INotifyPropertyChanged notifying)
                {
                    notifying.PropertyChanged += OnSourcePropertyChanged;
                    _subscribed.Add(notifying);
                }
                value = FindProperty(value.GetType(), name)?.GetValue(value);
            }
            SetTarget(value);
        }

        private void SetTarget(object value)
        {
            var targetName = string.IsNullOrEmpty(_description.TargetName) ? DefaultTargetName(_target) : _description.TargetName;
            try
            {
                var property = FindProperty(_target.GetType(), targetName);
                var targetType = property?.PropertyType ?? typeof(object);
                var converter = _description.Converter;
                if (converter == null && _description.ConverterName != null)
                    converter = FindConverter(_description.ConverterName);
                if (converter != null)
                    value = converter.Convert(value, targetType, _description.ConverterParameter, CultureInfo.CurrentUICulture);
                if (value == MvxBindingConstant.DoNothing)
                    return;
                if (value == MvxBindingConstant.UnsetValue)
                    value = null;

                if (_targetBinding == null && Mvx.TryResolve<IMvxTargetBindingFactoryRegistry>(out var registry))
                    registry.TryCreateBinding(_target, targetName, out _targetBinding);
                if (_targetBinding != null)
                    _targetBinding.SetValue(value);
                else if (property != null && property.CanWrite)
                    property.SetValue(_target, ToTargetType(value, targetType));
                else
                    MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Binding: no property {0} on {1}", targetName, _target.GetType().Name);
            }
            catch (Exception e)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Error, "Binding: setting {0} on {1} failed: {2}", targetName, _target.GetType().Name, (e.InnerException ?? e).Message);
            }
        }

        /// <summary>The most derived public property of the name (a view may hide its base's with new).</summary>
        private static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var property = t.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property != null)
                    return property;
            }
            return null;
        }

        private static object ToTargetType(object value, Type targetType)
        {
            if (value == null || targetType.IsInstanceOfType(value))
                return value == null && targetType.IsValueType ? Activator.CreateInstance(targetType) : value;
            if (targetType == typeof(string))
                return value.ToString();
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return type.IsEnum ? Enum.ToObject(type, value) : Convert.ChangeType(value, type, CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// A converter named "X" is the app's class XValueConverter or XConverter, as MvvmCross
        /// registers them.
        /// </summary>
        private static IMvxValueConverter FindConverter(string name)
        {
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => (t.Name == name + "ValueConverter" || t.Name == name + "Converter")
                                     && typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null);
            if (type == null)
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Binding: no converter {0}", name);
            return type == null ? null : (IMvxValueConverter)Activator.CreateInstance(type);
        }

        /// <summary>The property MvvmCross binds when a binding names none.</summary>
        private static string DefaultTargetName(object target)
        {
            switch (target)
            {
                case CompoundButton _:
                    return "Checked";
                case TextView _:
                    return "Text";
                case IMvxWithChangeAdapter _:
                case MvxListView _:
                case MvxGridView _:
                    return "ItemsSource";
                default:
                    return "DataContext";
            }
        }
    }
}

namespace MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextCreationExtensions
    {
        /// <summary>
        /// Gives an owner without a view of its own (a dialog element) a context whose bindings
        /// apply their values, as the Android views' contexts do.
        /// </summary>
        public static void CreateBindingContext(this IMvxBindingContextOwner owner)
            => owner.BindingContext = new MvvmCross.Binding.Droid.BindingContext.MvxAndroidBindingContext(null, null);
    }
}

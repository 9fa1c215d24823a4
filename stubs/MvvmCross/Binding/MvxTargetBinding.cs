// Stand-in for the MvvmCross 5 binding targets (MvvmCross.Binding, MvvmCross.Binding.Bindings.Target,
// .Construction): binding modes, the target binding base and the registry of custom target bindings
// that the setup fills. Nothing is drawn here: a target binding sets the value on its target object.
using System;
using System.Collections.Generic;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }

    public static class MvxBindingTrace
    {
        public static void Trace(MvxTraceLevel level, string message, params object[] args)
            => MvxTrace.TaggedTrace(level, "MvxBind", message, args);
    }
}

namespace MvvmCross.Binding.Bindings.Target
{
    /// <summary>
    /// The MvvmCross interface also has ValueChanged and SubscribeToEvents, so a target can report
    /// changes back to the source. This stub has neither, so no target binding here ever reports a
    /// change.
    /// </summary>
    public interface IMvxTargetBinding : IDisposable
    {
        Type TargetType { get; }
        MvxBindingMode DefaultMode { get; }
        void SetValue(object value);
    }

    public abstract class MvxTargetBinding : IMvxTargetBinding
    {
        private readonly WeakReference _target;

        protected MvxTargetBinding(object target)
        {
            _target = new WeakReference(target);
        }

        protected object Target => _target.Target;

        public abstract Type TargetType { get; }
        public virtual MvxBindingMode DefaultMode => MvxBindingMode.OneWay;
        public abstract void SetValue(object value);

        public void Dispose() => Dispose(true);

        protected virtual void Dispose(bool isDisposing)
        {
        }
    }

    public abstract class MvxConvertingTargetBinding : MvxTargetBinding
    {
        protected MvxConvertingTargetBinding(object target) : base(target)
        {
        }

        public override void SetValue(object value)
        {
            var target = Target;
            if (target == null)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Weak Target is null in {0} - skipping set", GetType().Name);
                return;
            }
            SetValueImpl(target, value);
        }

        protected abstract void SetValueImpl(object target, object value);
    }
}

namespace MvvmCross.Binding.Bindings.Target.Construction
{
    public interface IMvxTargetBindingFactoryRegistry
    {
        /// <summary>
        /// Factories here are plain delegates keyed by type and name, whereas MvvmCross 5 registers
        /// IMvxPluginTargetBindingFactory objects.
        /// </summary>
        void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory);
        bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding);
    }

    /// <summary>
    /// The most derived registered type of a target wins for a given target name.
    /// </summary>
    public class MvxTargetBindingFactoryRegistry : IMvxTargetBindingFactoryRegistry
    {
        private readonly Dictionary<(Type, string), Func<object, IMvxTargetBinding>> _factories = new Dictionary<(Type, string), Func<object, IMvxTargetBinding>>();

        public void RegisterFactory(Type targetType, string targetName, Func<object, IMvxTargetBinding> factory)
            => _factories[(targetType, targetName)] = factory;

        public bool TryCreateBinding(object target, string targetName, out IMvxTargetBinding binding)
        {
            for (var type = target?.GetType(); type != null; type = type.BaseType)
            {
                if (_factories.TryGetValue((type, targetName), out var factory))
                {
                    binding = factory(target);
                    return true;
                }
            }
            binding = null;
            return false;
        }
    }

    public static class MvxTargetBindingFactoryRegistryExtensions
    {
        public static void RegisterCustomBindingFactory<TView>(this IMvxTargetBindingFactoryRegistry registry, string customName,
            Func<TView, IMvxTargetBinding> creator) where TView : class
            => registry.RegisterFactory(typeof(TView), customName, target => creator((TView)target));
    }
}

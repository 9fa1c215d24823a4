// Stand-in for MvvmCross.Binding.BindingContext (MvvmCross 5, the platform-neutral part): the binding
// context a view owns, and the fluent and inline binding descriptions views create. Nothing is drawn
// here: descriptions are kept by the context and not applied to widgets. The context keeps its data
// context and runs delayed bind actions once one is set.
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Platform.Converters;
using MvvmCross.Platform.Core;

namespace MvvmCross.Binding.BindingContext
{
    public interface IMvxBindingContext : IMvxDataConsumer
    {
        void DelayBind(Action action);
        void RegisterBinding(object target, MvxBindingDescription description);
        void ClearBindings(object target);
        void ClearAllBindings();
    }

    public interface IMvxBindingContextOwner
    {
        IMvxBindingContext BindingContext { get; set; }
    }

    public class MvxBindingContext : IMvxBindingContext
    {
        private readonly List<Action> _delayedActions = new List<Action>();
        private readonly List<KeyValuePair<object, MvxBindingDescription>> _bindings = new List<KeyValuePair<object, MvxBindingDescription>>();
        private object _dataContext;

        public MvxBindingContext(object dataContext = null)
        {
            _dataContext = dataContext;
        }

        /// <summary>
        /// Setting a non-null context here only runs the queued delayed actions, whereas the
        /// MvvmCross context also passes the new data context to every binding it holds.
        /// </summary>
        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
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
            => _bindings.Add(new KeyValuePair<object, MvxBindingDescription>(target, description));

        public void ClearBindings(object target) => _bindings.RemoveAll(b => b.Key == target);

        public void ClearAllBindings()
        {
            _bindings.Clear();
            _delayedActions.Clear();
        }
    }

    public class MvxBindingDescription
    {
        public string TargetName { get; set; }
        public string SourcePath { get; set; }
        public IMvxValueConverter Converter { get; set; }
        public string ConverterName { get; set; }
        public object ConverterParameter { get; set; }
        public MvxBindingMode Mode { get; set; }
    }

    public class MvxInlineBindingTarget<TViewModel>
    {
        public MvxInlineBindingTarget(IMvxBindingContextOwner bindingContextOwner)
        {
            BindingContextOwner = bindingContextOwner;
        }

        public IMvxBindingContextOwner BindingContextOwner { get; private set; }
    }

    public class MvxFluentBindingDescription<TTarget> where TTarget : class
    {
        private readonly IMvxBindingContextOwner _owner;
        private readonly TTarget _target;

        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target)
        {
            _owner = owner;
            _target = target;
        }

        protected MvxBindingDescription Description { get; } = new MvxBindingDescription();

        public MvxFluentBindingDescription<TTarget> For(string targetPropertyName)
        {
            Description.TargetName = targetPropertyName;
            return this;
        }

        public MvxFluentBindingDescription<TTarget> To(string sourcePropertyPath)
        {
            Description.SourcePath = sourcePropertyPath;
            return this;
        }

        public void Apply() => _owner.BindingContext?.RegisterBinding(_target, Description);
    }

    public class MvxFluentBindingDescription<TTarget, TSource> : MvxFluentBindingDescription<TTarget> where TTarget : class
    {
        public MvxFluentBindingDescription(IMvxBindingContextOwner owner, TTarget target) : base(owner, target)
        {
        }

        public new MvxFluentBindingDescription<TTarget, TSource> For(string targetPropertyName)
        {
            base.For(targetPropertyName);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
            => For(MvxPropertyPath.Of(targetProperty));

        public new MvxFluentBindingDescription<TTarget, TSource> To(string sourcePropertyPath)
        {
            base.To(sourcePropertyPath);
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourceProperty)
            => To(MvxPropertyPath.Of(sourceProperty));

        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(IMvxValueConverter converter, object converterParameter = null)
        {
            Description.Converter = converter;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        /// <summary>
        /// Only the name is stored here and nothing looks it up, so an unknown name goes unnoticed,
        /// whereas MvvmCross resolves the named converter when this method is called.
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> WithConversion(string converterName, object converterParameter = null)
        {
            Description.ConverterName = converterName;
            Description.ConverterParameter = converterParameter;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            Description.Mode = MvxBindingMode.OneWay;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> TwoWay()
        {
            Description.Mode = MvxBindingMode.TwoWay;
            return this;
        }
    }

    /// <summary>
    /// Collects the descriptions made from it and applies them together.
    /// </summary>
    public class MvxFluentBindingDescriptionSet<TOwningTarget, TSource> where TOwningTarget : class, IMvxBindingContextOwner
    {
        private readonly TOwningTarget _owner;
        private readonly List<Action> _applies = new List<Action>();

        public MvxFluentBindingDescriptionSet(TOwningTarget owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TOwningTarget, TSource> Bind() => Bind(_owner);

        public MvxFluentBindingDescription<TChildTarget, TSource> Bind<TChildTarget>(TChildTarget childTarget) where TChildTarget : class
        {
            var description = new MvxFluentBindingDescription<TChildTarget, TSource>(_owner, childTarget);
            _applies.Add(description.Apply);
            return description;
        }

        public void Apply()
        {
            foreach (var apply in _applies)
                apply();
            _applies.Clear();
        }
    }

    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TTarget, TSource> CreateBindingSet<TTarget, TSource>(this TTarget target)
            where TTarget : class, IMvxBindingContextOwner
            => new MvxFluentBindingDescriptionSet<TTarget, TSource>(target);

        public static MvxFluentBindingDescription<TTarget> CreateBinding<TTarget>(this IMvxBindingContextOwner owner, TTarget target)
            where TTarget : class
            => new MvxFluentBindingDescription<TTarget>(owner, target);

        public static MvxInlineBindingTarget<TViewModel> CreateInlineBindingTarget<TViewModel>(this IMvxBindingContextOwner owner)
            => new MvxInlineBindingTarget<TViewModel>(owner);

        /// <summary>
        /// Inline bindings made by one owner (a fragment) on another owner's context (its activity).
        /// </summary>
        public static MvxInlineBindingTarget<TViewModel> CreateInlineBindingTarget<TViewModel>(this IMvxBindingContextOwner caller, IMvxBindingContextOwner owner)
            => new MvxInlineBindingTarget<TViewModel>(owner);

        public static void DelayBind(this IMvxBindingContextOwner owner, Action action) => owner.BindingContext.DelayBind(action);

        public static void ClearBindings(this IMvxBindingContextOwner owner, object target) => owner.BindingContext.ClearBindings(target);

        public static void ClearAllBindings(this IMvxBindingContextOwner owner) => owner.BindingContext.ClearAllBindings();

        public static TElement Bind<TElement, TViewModel>(this TElement element, MvxInlineBindingTarget<TViewModel> target,
            Expression<Func<TElement, object>> targetProperty, Expression<Func<TViewModel, object>> sourceProperty,
            IMvxValueConverter converter = null, object converterParameter = null)
            where TElement : class
        {
            new MvxFluentBindingDescription<TElement, TViewModel>(target.BindingContextOwner, element)
                .For(targetProperty).To(sourceProperty).WithConversion(converter, converterParameter).Apply();
            return element;
        }
    }

    internal static class MvxPropertyPath
    {
        /// <summary>
        /// "A.B.C" for x => x.A.B.C.
        /// </summary>
        public static string Of(LambdaExpression expression)
        {
            var names = new List<string>();
            var body = expression.Body is UnaryExpression unary ? unary.Operand : expression.Body;
            // Only a chain of member accesses is read, so x => x.Items[0].Name gives "Name"
            // because the walk stops at the indexer call. The MvvmCross expression parser keeps
            // indexers in the path.
            while (body is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                body = member.Expression;
            }
            return string.Join(".", names);
        }
    }
}

namespace MvvmCross.Binding.Attributes
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MvxSetToNullAfterBindingAttribute : Attribute
    {
    }
}

// Stand-in for the MvvmCross 5 view model base chain (MvvmCross.Core.ViewModels): main thread dispatch,
// property change notification and navigation requests handed to the view dispatcher from the IoC.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Core.ViewModels
{
    public abstract class MvxMainThreadDispatchingObject
    {
        /// <summary>
        /// Runs through the registered main thread dispatcher, or at once when there is none.
        /// </summary>
        protected void InvokeOnMainThread(Action action, bool maskExceptions = true)
        {
            if (Mvx.TryResolve<IMvxMainThreadDispatcher>(out var dispatcher))
                dispatcher.RequestMainThreadAction(action, maskExceptions);
            else
                action();
        }
    }

    public abstract class MvxNotifyPropertyChanged : MvxMainThreadDispatchingObject, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged<T>(Expression<Func<T>> property)
            => RaisePropertyChanged(PropertyName(property));

        public void RaisePropertyChanged([CallerMemberName] string whichProperty = "")
            => RaisePropertyChanged(new PropertyChangedEventArgs(whichProperty));

        /// <summary>
        /// This stub invokes PropertyChanged at once on the calling thread, whereas MvvmCross by
        /// default raises it on the main thread through the main thread dispatcher.
        /// </summary>
        public virtual void RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
            => PropertyChanged?.Invoke(this, changedArgs);

        public void RaiseAllPropertiesChanged() => RaisePropertyChanged(new PropertyChangedEventArgs(string.Empty));

        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(storage, value))
                return false;
            storage = value;
            RaisePropertyChanged(propertyName);
            return true;
        }

        private static string PropertyName<T>(Expression<Func<T>> property)
        {
            var body = property.Body is UnaryExpression unary ? unary.Operand : property.Body;
            if (body is MemberExpression member)
                return member.Member.Name;
            throw new ArgumentException("Expression must name a property", nameof(property));
        }
    }

    public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
    {
        protected bool ShowViewModel<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            where TViewModel : IMvxViewModel
            => ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle, requestedBy);

        protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            where TViewModel : IMvxViewModel
            => ShowViewModelImpl(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);

        protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null, MvxRequestedBy requestedBy = null)
            => ShowViewModelImpl(viewModelType, parameterValuesObject as IMvxBundle ?? new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary()),
                presentationBundle, requestedBy);

        private bool ShowViewModelImpl(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle, MvxRequestedBy requestedBy)
        {
            MvxTrace.Trace("Showing ViewModel {0}", viewModelType.Name);
            if (!Mvx.TryResolve<IMvxViewDispatcher>(out var dispatcher))
                return false;
            return dispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameterBundle, presentationBundle, requestedBy));
        }

        protected bool ChangePresentation(MvxPresentationHint hint)
        {
            MvxTrace.Trace("Requesting presentation change");
            return Mvx.TryResolve<IMvxViewDispatcher>(out var dispatcher) && dispatcher.ChangePresentation(hint);
        }
    }
}

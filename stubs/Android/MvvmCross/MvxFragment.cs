// Stands in for MvvmCross 5's support fragments (MvvmCross.Droid.Support.V4): fragments, dialog
// fragments and the fragment activity with a view model and a binding context, as MvxActivity has.
// A fragment whose view model was not handed to it when it is created loads one, as MvvmCross does:
// the default request for the view model type its ViewModel property names.
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;

namespace MvvmCross.Droid.Support.V4
{
    public interface IMvxFragmentView : IMvxBindingContextOwner, IMvxView
    {
    }

    public interface IMvxEventSourceFragment
    {
        event EventHandler DisposeCalled;
        event EventHandler<MvxValueEventArgs<Activity>> AttachCalled;
        event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;
        event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;
        event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> CreateViewCalled;
        event EventHandler StartCalled;
        event EventHandler ResumeCalled;
        event EventHandler PauseCalled;
        event EventHandler StopCalled;
        event EventHandler DestroyViewCalled;
        event EventHandler DetachCalled;
        event EventHandler DestroyCalled;
        event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;
    }

    public class MvxCreateViewParameters
    {
        public MvxCreateViewParameters(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Inflater = inflater;
            Container = container;
            SavedInstanceState = savedInstanceState;
        }

        public LayoutInflater Inflater { get; }
        public ViewGroup Container { get; }
        public Bundle SavedInstanceState { get; }
    }

    public class MvxFragment : Fragment, IMvxFragmentView
    {
        protected MvxFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxLayoutInflaterHolder(() => Activity));
        }

        /// <summary>Typed for Android, as the fragments hand it to their adapters.</summary>
        public IMvxAndroidBindingContext BindingContext { get; set; }

        IMvxBindingContext IMvxBindingContextOwner.BindingContext
        {
            get => BindingContext;
            set => BindingContext = (IMvxAndroidBindingContext)value;
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => BindingContext.BindingInflate(resourceId, viewGroup);

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
                ViewModel = MvxFragmentViewModel.Load(this);
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxAndroidView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxDialogFragment : DialogFragment, IMvxFragmentView
    {
        public MvxDialogFragment()
        {
            BindingContext = new MvxAndroidBindingContext(null, new MvxLayoutInflaterHolder(() => Activity));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup) => ((IMvxAndroidBindingContext)BindingContext).BindingInflate(resourceId, viewGroup);

        /// <summary>Makes the binding context when there is none, before a dialog inflates its view.</summary>
        public void EnsureBindingContextSet(Bundle savedState)
        {
            if (BindingContext == null)
                BindingContext = new MvxAndroidBindingContext(null, new MvxLayoutInflaterHolder(() => Activity));
        }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        public virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
                ViewModel = MvxFragmentViewModel.Load(this);
        }
    }

    public class MvxDialogFragment<TViewModel> : MvxDialogFragment, IMvxAndroidView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxFragmentActivity : FragmentActivity, IMvxAndroidView
    {
        protected MvxFragmentActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, null);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (ViewModel == null)
                ViewModel = MvxAndroidViewPresenter.LoadViewModel(this);
        }
    }

    /// <summary>The view model a fragment loads when none was handed to it.</summary>
    internal static class MvxFragmentViewModel
    {
        public static IMvxViewModel Load(Fragment fragment)
        {
            var request = MvxAndroidViewPresenter.DefaultRequest(fragment.GetType());
            return request == null ? null : Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }
    }

    internal class MvxLayoutInflaterHolder : IMvxLayoutInflater
    {
        private readonly Func<Context> _context;

        public MvxLayoutInflaterHolder(Func<Context> context) => _context = context;

        public LayoutInflater LayoutInflater => LayoutInflater.From(_context() ?? Application.Context);
    }
}

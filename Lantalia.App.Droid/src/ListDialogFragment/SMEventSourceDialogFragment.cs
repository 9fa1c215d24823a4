using System;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Droid.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Droid.ListDialogFragment
{
    using Android.Views;

    /// <summary>
    /// MvvmCross does not support DialogFragments, as with this it cant mix the Dialog with the Fragment UI. Unfortunately
    /// elements within CrossUI require the Fragment functionality in MvvmCross to handle DataBinding, animations, and
    /// attaching/detaching. As a result we needed to create custom derived classes to handle Dialog and the MvvmCross effects
    /// of the attaching CrossUI elements and our custom controls
    /// </summary>
    public class SmEventSourceDialogFragment : SmListFragment, IMvxEventSourceFragment, IMvxAndroidView, IMvxLayoutInflater, IMvxStartActivityForResult
    {
        // IMvxEventSourceFragment impl
        public event EventHandler DisposeCalled;

        public event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> OnCreateViewCalled;

        public event EventHandler OnDestroyViewCalled;

        // IMvxEventSourceFragment impl
        public event EventHandler<MvxValueEventArgs<Activity>> OnAttachCalled;

        // IMvxEventSourceFragment impl
        public event EventHandler<MvxValueEventArgs<Activity>> AttachCalled;

        public event EventHandler<MvxValueEventArgs<MvxCreateViewParameters>> CreateViewCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> CreateCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> CreateWillBeCalled;

        public event EventHandler<MvxValueEventArgs<Bundle>> SaveInstanceStateCalled;

        public event EventHandler DetachCalled;

        public event EventHandler DestroyCalled;

        public event EventHandler DestroyViewCalled;

        public event EventHandler StopCalled;

        public event EventHandler PauseCalled;

        public event EventHandler ResumeCalled;

        public event EventHandler StartCalled;


        /// <summary>
        /// Activity is normally still null while the constructor runs, so the context is created
        /// without an attached activity.
        /// </summary>
        protected SmEventSourceDialogFragment()
        {
            BindingContext = new MvxAndroidBindingContext(Activity, this);
        }

        /// <summary>
        /// The base view is created and the event is raised so listeners run, then the base view
        /// is returned as this fragment's view.
        /// </summary>
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var createView = base.OnCreateView(inflater, container, savedInstanceState);
            OnCreateViewCalled.Raise(this, new MvxCreateViewParameters(inflater, container, savedInstanceState));

            return createView;
        }

        /// <summary>
        /// OnDestroyViewCalled is raised from OnDestroy, so handlers run at fragment destruction
        /// and not when the view is torn down.
        /// </summary>
        public override void OnDestroy()
        {
            OnDestroyViewCalled.Raise(this);
            base.OnDestroy();
        }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxViewModel ViewModel
        {
            get { return DataContext as IMvxViewModel; }
            // The view model is set before OnViewModelSet, so overrides can read it.
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }


        public void MvxInternalStartActivityForResult(Intent intent, int requestCode)
        {
            // Forwards MvvmCross requests straight to the fragment's own StartActivityForResult.
            base.StartActivityForResult(intent, requestCode);
        }

        public IMvxBindingContext BindingContext { get; set; }


        protected virtual void OnViewModelSet()
        {
        }

        public LayoutInflater LayoutInflater { get; private set; }
    }
}

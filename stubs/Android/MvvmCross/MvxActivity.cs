// Stands in for MvvmCross 5's Android views (MvvmCross.Droid.Views): MvxActivity holds its view
// model in its binding context (loaded from the request its intent carries when none is set, or
// the default request for the view model type its ViewModel property names), the splash screen
// activity runs the setup and the app start, and the Android view presenter shows a view model
// by starting the activity whose class is named after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Droid.Views
{
    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner
    {
    }

    public interface IMvxAndroidView<TViewModel> : IMvxAndroidView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }

    /// <summary>A component activity, as the views use its back-press dispatcher.</summary>
    public class MvxActivity : AndroidX.Activity.ComponentActivity, IMvxAndroidView
    {
        protected MvxActivity()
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

    public class MvxActivity<TViewModel> : MvxActivity, IMvxAndroidView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public class MvxSplashScreenActivity : MvxActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            var setup = MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext);
            setup.EnsureInitialized();
            base.OnCreate(bundle);
            Mvx.Resolve<IMvxAppStart>().Start();
        }
    }

    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : MvxViewPresenter, IMvxAndroidViewPresenter
    {
        const string LaunchDataKey = "MvxLaunchData";
        static readonly Dictionary<string, MvxViewModelRequest> requests = new Dictionary<string, MvxViewModelRequest>();
        IEnumerable<Assembly> viewAssemblies;

        /// <summary>The setup hands in its view assemblies after creating the presenter.</summary>
        public MvxAndroidViewPresenter()
        {
        }

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            viewAssemblies = androidViewAssemblies.ToList();
        }

        internal IEnumerable<Assembly> ViewAssemblies
        {
            get => viewAssemblies;
            set => viewAssemblies = value.ToList();
        }

        protected Activity Activity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

        /// <summary>A new process has no requests waiting for their activities (for a host that launches twice).</summary>
        public static void ResetForNewProcess()
        {
            lock (requests)
                requests.Clear();
        }

        public override void Show(MvxViewModelRequest request)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (requests)
                requests[key] = request;
            var context = (Context)Activity ?? Application.Context;
            context.StartActivity(new Intent(context, FindViewType(request.ViewModelType)).PutExtra(LaunchDataKey, key));
        }

        public override void Close(IMvxViewModel viewModel)
        {
            if (Activity is IMvxAndroidView view && view.ViewModel == viewModel)
                Activity.Finish();
        }

        /// <summary>The request the presenter put on the intent, taken once.</summary>
        internal static MvxViewModelRequest GetRequest(Intent intent)
        {
            var key = intent?.GetStringExtra(LaunchDataKey);
            lock (requests)
                return key != null && requests.Remove(key, out var request) ? request : null;
        }

        /// <summary>
        /// A request for the concrete view model type that the view's ViewModel property names,
        /// or null.
        /// </summary>
        internal static MvxViewModelRequest DefaultRequest(Type viewType)
        {
            var type = viewType.GetProperties().Where(p => p.Name == "ViewModel").Select(p => p.PropertyType)
                .FirstOrDefault(t => typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsInterface && !t.IsAbstract);
            return type == null ? null : new MvxViewModelRequest(type, null, null, MvxRequestedBy.Unknown);
        }

        /// <summary>The view model of an activity's intent request, or of its default request.</summary>
        internal static IMvxViewModel LoadViewModel(Activity activity)
        {
            var request = GetRequest(activity.Intent) ?? DefaultRequest(activity.GetType());
            return request == null ? null : Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
        }

        /// <summary>
        /// "LoginViewModel" is shown by the activity class "LoginView", or by the activity whose
        /// ViewModel property names it.
        /// </summary>
        Type FindViewType(Type viewModelType)
        {
            var name = viewModelType.Name.EndsWith("Model") ? viewModelType.Name.Substring(0, viewModelType.Name.Length - 5) : viewModelType.Name;
            return viewAssemblies.SelectMany(a => a.GetTypes())
                       .FirstOrDefault(t => (t.Name == name || DefaultRequest(t)?.ViewModelType == viewModelType) && typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract)
                   ?? throw new MvxException("No view found for {0}", viewModelType.Name);
        }
    }
}

// Stands in for MvvmCross 5's Android views (MvvmCross.Droid.Views): MvxActivity holds its view
// model (loaded from the request its intent carries when none is set), the splash screen
// activity runs the setup and the app start, and the Android view presenter shows a view model
// by starting the activity whose class is named after it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Platform;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;

namespace MvvmCross.Droid.Views
{
    public class MvxActivity : Activity
    {
        public object DataContext { get; set; }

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
            if (ViewModel != null)
                return;
            var request = MvxAndroidViewPresenter.GetRequest(Intent);
            if (request != null)
                ViewModel = Mvx.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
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
        readonly IEnumerable<Assembly> viewAssemblies;

        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            viewAssemblies = androidViewAssemblies.ToList();
        }

        protected Activity Activity => Mvx.Resolve<IMvxAndroidCurrentTopActivity>().Activity;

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
            if (Activity is MvxActivity activity && activity.ViewModel == viewModel)
                activity.Finish();
        }

        /// <summary>The request the presenter put on the intent, taken once.</summary>
        internal static MvxViewModelRequest GetRequest(Intent intent)
        {
            var key = intent?.GetStringExtra(LaunchDataKey);
            lock (requests)
                return key != null && requests.Remove(key, out var request) ? request : null;
        }

        /// <summary>"LoginViewModel" is shown by the activity class "LoginView".</summary>
        Type FindViewType(Type viewModelType)
        {
            var name = viewModelType.Name.EndsWith("Model") ? viewModelType.Name.Substring(0, viewModelType.Name.Length - 5) : viewModelType.Name;
            return viewAssemblies.SelectMany(a => a.GetTypes())
                       .FirstOrDefault(t => t.Name == name && typeof(Activity).IsAssignableFrom(t) && !t.IsAbstract)
                   ?? throw new MvxException("No view found for {0}", viewModelType.Name);
        }
    }
}

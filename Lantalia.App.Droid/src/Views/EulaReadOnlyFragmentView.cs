/*
 * Fragment that shows the EULA read-only in a web view, loading ViewModel.EulaUrl whenever a
 * HaveEulaUrlMessage arrives on the main thread. OnCreateView subscribes and builds the view, the
 * web view client and the title font. OnPause drops the subscription and OnResume renews it, and
 * the view model's IsVisible follows start, resume and pause.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EulaReadOnlyFragmentView : BaseLocationFragmentView
    {
        private WebView _eulaWebView;
        private WebViewClient _webViewClient;
        private MvxSubscriptionToken _displayEulaUrl;
        private ProgressBar progressbarEula;
        private IMvxMessenger _messenger;

        public new EulaReadOnlyViewModel ViewModel
        {
            get => base.ViewModel as EulaReadOnlyViewModel;
            set => base.ViewModel = value;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view model is marked as loading, and the message subscription is made, before
            // the layout is inflated.
            ViewModel.IsLoading = true;

            _messenger = Mvx.Resolve<IMvxMessenger>();
            _displayEulaUrl = _messenger.SubscribeOnMainThread<HaveEulaUrlMessage>(LoadEula);

            base.OnCreateView(inflater, container, savedInstanceState);
            // The layout is inflated with MvvmCross binding and no parent; the base result is
            // discarded and this view is returned instead.
            var view = this.BindingInflate(Resource.Layout.EulaReadOnly, null);
            _eulaWebView = view.FindViewById<WebView>(Resource.Id.EulaWebView);
            progressbarEula = view.FindViewById<ProgressBar>(Resource.Id.progressBarEula);
            progressbarEula.Activated = true;

            var fontService = Mvx.Resolve<IFontService>();
            var pageTitle = view.FindViewById<TextView>(Resource.Id.page_title);
            fontService.SetFont(pageTitle, fontService.SemiBoldFont);

            // The client is created here but attached to the web view only inside LoadEula, just
            // before the URL is loaded.
            _webViewClient = new EulaReadOnlyWebViewClient(_eulaWebView, ViewModel);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
            ViewModel.IsVisible = true;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
            // The token is null only after OnPause has unsubscribed, so the first resume after
            // OnCreateView does not add a second subscription.
            if (_displayEulaUrl == null)
            {
                _displayEulaUrl = _messenger.SubscribeOnMainThread<HaveEulaUrlMessage>(LoadEula);
            }
        }

        /// <summary>
        /// The subscription is dropped on pause and renewed on resume, so a message sent while
        /// paused is not received.
        /// </summary>
        public override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
            _messenger.Unsubscribe<HaveEulaUrlMessage>(_displayEulaUrl);
            _displayEulaUrl = null;
        }

        public void LoadEula(HaveEulaUrlMessage haveEulaUrlMessage)
        {
            // The message content is ignored; the URL is read from the view model at delivery
            // time.
            _eulaWebView.SetWebViewClient(_webViewClient);
            _eulaWebView.LoadUrl(ViewModel.EulaUrl);
        }
    }
}

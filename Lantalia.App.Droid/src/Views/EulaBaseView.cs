/*
 * Shared base activity for EULA screens that loads the EULA URL into a web view when a
 * HaveEulaUrlMessage arrives on the main thread. Subclasses set EulaWebView and EulaWebViewClient.
 * The message subscription is made in OnCreate, dropped in OnPause and renewed in OnResume, and
 * the view model's IsVisible follows resume and pause.
 */
using Android.App;
using Android.Content.PM;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EulaBaseView : MvxActivity
    {
        private IMvxMessenger _messenger;
        private MvxSubscriptionToken _displayEulaUrl;

        /// <summary>
        /// Subclasses set this in OnCreate. LoadEula uses both this and EulaWebView without null
        /// checks, so both must be assigned before a URL message is delivered.
        /// </summary>
        protected WebViewClient EulaWebViewClient { get; set; }
        protected WebView EulaWebView { get; set; }
        protected ProgressBar ProgressbarEula { get; set; }

        public new EulaBaseViewModel ViewModel
        {
            get => base.ViewModel as EulaBaseViewModel;
            set => base.ViewModel = value;
        }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            LoggerHelper.Trace("EulaView.OnCreate");

            base.OnCreate(bundle);
            ViewModel.IsLoading = true;
            _messenger = Mvx.Resolve<IMvxMessenger>();
            _displayEulaUrl = _messenger.SubscribeOnMainThread<HaveEulaUrlMessage>(LoadEula);
        }

        protected override void OnResume()
        {
            OverridePendingTransition(Resource.Animation.slide_in_from_right, Resource.Animation.slide_out_to_left);
            ViewModel.IsVisible = true;
            // OnCreate already subscribed, so this only subscribes again after OnPause has cleared
            // the token, which avoids a second subscription on the first resume.
            if (_displayEulaUrl == null)
                _displayEulaUrl = _messenger.SubscribeOnMainThread<HaveEulaUrlMessage>(LoadEula);
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
            OverridePendingTransition(0, Resource.Animation.slide_out_to_right);
            // Unsubscribed on pause; OnResume subscribes again so a URL message sent after
            // the screen returns from pause is received.
            _messenger.Unsubscribe<HaveEulaUrlMessage>(_displayEulaUrl);
            _displayEulaUrl = null;
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }

        protected virtual void LoadEula(HaveEulaUrlMessage haveEulaUrlMessage)
        {
            EulaWebView.SetWebViewClient(EulaWebViewClient);
            // The message payload is not read; the URL always comes from ViewModel.EulaUrl.
            EulaWebView.LoadUrl(ViewModel.EulaUrl);
        }
    }
}

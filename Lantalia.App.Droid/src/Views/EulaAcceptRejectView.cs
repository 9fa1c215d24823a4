/*
 * Portrait EULA screen with reject and accept buttons, built on EulaBaseView. It inflates its
 * layout, fills the base class's web view and progress bar, applies fonts, and creates the web
 * view client that the base class attaches once the EULA URL message arrives.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EulaAcceptRejectView : EulaBaseView
    {
        private Button rejectButton;
        private Button acceptButton;

        public new EulaAcceptRejectViewModel ViewModel
        {
            get => base.ViewModel as EulaAcceptRejectViewModel;
            set => base.ViewModel = value;
        }

        public override void OnBackPressed()
        {
            // Credentials are cleared through the view model before the default back handling
            // runs.
            ViewModel.ClearCredentialsSendToRoot();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.EulaAcceptReject);

            EulaWebView = FindViewById<WebView>(Resource.Id.EulaWebView);
            ProgressbarEula = FindViewById<ProgressBar>(Resource.Id.progressBarEula);
            ProgressbarEula.Activated = true;

            var fontService = Mvx.Resolve<IFontService>();

            var pageTitle = FindViewById<TextView>(Resource.Id.page_title);
            fontService.SetFont(pageTitle, fontService.SemiBoldFont);

            rejectButton = FindViewById<Button>(Resource.Id.RejectAcceptButton);
            fontService.SetFont(rejectButton, fontService.RegularFont);

            acceptButton = FindViewById<Button>(Resource.Id.AcceptAcceptButton);
            fontService.SetFont(acceptButton, fontService.RegularFont);

            // This must be set here because the base class's LoadEula passes EulaWebViewClient to
            // the web view; the client also receives the view model.
            EulaWebViewClient = new EulaWebViewClient(EulaWebView, ViewModel);
        }
    }
}

/*
 * Web view client for the EULA accept and reject screen. When a page finishes loading, it clears
 * IsLoading and sets DisplayReset on the view model. It then detaches itself so later page loads
 * do not repeat this.
 */
using Android.Webkit;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    public class EulaWebViewClient : WebViewClient
    {
        private readonly WebView _webView;
        private readonly EulaAcceptRejectViewModel _viewModel;

        public EulaWebViewClient(WebView webView, EulaAcceptRejectViewModel viewModel)
        {
            _webView = webView;
            _viewModel = viewModel;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _viewModel.IsLoading = false;
            _viewModel.DisplayReset = true;
            _webView.SetWebViewClient(null);
        }
    }
}

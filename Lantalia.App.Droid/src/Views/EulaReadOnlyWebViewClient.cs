/*
 * Web view client for the read-only EULA screen. When a page finishes loading, it clears the view
 * model's loading flag and detaches itself, so later loads no longer touch the view model.
 */
using Android.Webkit;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    public class EulaReadOnlyWebViewClient : WebViewClient
    {
        private readonly WebView _webView;
        private readonly EulaReadOnlyViewModel _viewModel;

        public EulaReadOnlyWebViewClient(WebView webView, EulaReadOnlyViewModel viewModel)
        {
            _webView = webView;
            _viewModel = viewModel;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            base.OnPageFinished(view, url);
            _viewModel.IsLoading = false;
            _webView.SetWebViewClient(null);
        }
    }
}

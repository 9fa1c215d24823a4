// Stands in for Android.Webkit's WebView of Mono.Android: no page is shown. Loading a URL
// fetches it with HttpClient and tells the web view client that the page has started and
// finished (or failed), as the real view would once the page is in.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual void OnPageStarted(WebView view, string url, Android.Graphics.Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebView : AbsoluteLayout
    {
        static readonly HttpClient http = new HttpClient();
        WebViewClient client;

        public WebView(Context context) : base(context)
        {
        }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        public string Url { get; private set; }

        /// <summary>The text of the page last loaded, or null when it could not be fetched.</summary>
        public string Content { get; private set; }

        public void SetWebViewClient(WebViewClient client) => this.client = client;

        public void LoadUrl(string url)
        {
            Url = url;
            client?.OnPageStarted(this, url, null);
            Task.Run(async () =>
            {
                try
                {
                    Content = await http.GetStringAsync(url);
                }
                catch (Exception e) when (e is HttpRequestException || e is InvalidOperationException || e is TaskCanceledException || e is UriFormatException)
                {
                    Content = null;
                }
                client?.OnPageFinished(this, url);
            });
        }
    }
}

namespace Android.Widget
{
    public class AbsoluteLayout : Android.Views.ViewGroup
    {
        public AbsoluteLayout(Context context) : base(context)
        {
        }

        public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

// Stands in for the PullToRefresharp library (PullToRefresharp.Android.Views/.Widget): nothing
// is drawn. The wrapper holds the content view and the header's text, and goes through the pull,
// release and refresh states when a pull starts a refresh.
using Android.Content;
using Android.Util;
using Android.Widget;

namespace PullToRefresharp.Android.Views
{
    public enum PullToRefresharpRefreshState
    {
        PullToRefresh,
        ReleaseToRefresh,
        Refreshing
    }

    public class ViewWrapper : LinearLayout
    {
        protected TextView refresh_text;

        public ViewWrapper(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            refresh_text = new TextView(context);
        }

        public global::Android.Views.View ContentView { get; set; }

        public PullToRefresharpRefreshState RefreshState { get; private set; } = PullToRefresharpRefreshState.PullToRefresh;

        /// <summary>A pull far enough down and let go: the refresh starts.</summary>
        public void BeginRefresh()
        {
            UpdateRefreshState(PullToRefresharpRefreshState.PullToRefresh);
            UpdateRefreshState(PullToRefresharpRefreshState.ReleaseToRefresh);
            UpdateRefreshState(PullToRefresharpRefreshState.Refreshing);
        }

        public void OnRefreshCompleted() => UpdateRefreshState(PullToRefresharpRefreshState.PullToRefresh);

        protected virtual void UpdateRefreshState(PullToRefresharpRefreshState state) => RefreshState = state;
    }
}

namespace PullToRefresharp.Android.Widget
{
    public class GridView : global::Android.Widget.GridView
    {
        public GridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }
}

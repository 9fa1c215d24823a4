/*
 * Extends the PullToRefresharp view wrapper so that each change of refresh state sets the
 * wrapper's label to a localised string. Entering the refreshing state also tells the wrapped
 * content view to reload. The content view must implement IVMRefreshListener, or the explicit cast
 * throws an InvalidCastException.
 */
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Jallavik.Localisation;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.CustomElements;

namespace Lantalia.App.Droid
{
    public class MvxRefreshViewWrapper : PullToRefresharp.Android.Views.ViewWrapper
    {
        /// <summary>
        /// Both shorter constructors chain to the three-argument form with null attributes and
        /// default style 0, so every inflation path reaches the same base constructor.
        /// </summary>
        public MvxRefreshViewWrapper(Context context) : this(context, null, 0) { }
        public MvxRefreshViewWrapper(Context context, IAttributeSet attrs) : this(context, attrs, 0) { }
        public MvxRefreshViewWrapper(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        protected override void UpdateRefreshState(PullToRefresharp.Android.Views.PullToRefresharpRefreshState state)
        {
            // The base call runs first, so the library's own state handling is done and the label
            // text set below replaces whatever it set. States other than the three cases keep the
            // base result.
            base.UpdateRefreshState(state);

            switch (state)
            {
                case PullToRefresharp.Android.Views.PullToRefresharpRefreshState.Refreshing:
                    this.refresh_text.Text = Jallavik.Localisation.LanguageExtensions.Local("LeftMenuRefreshing");
					((IVMRefreshListener)ContentView).OnRefreshActivated();
                    break;
                case PullToRefresharp.Android.Views.PullToRefresharpRefreshState.PullToRefresh:
                    this.refresh_text.Text = Jallavik.Localisation.LanguageExtensions.Local("LeftMenuPullToRefresh");
                    break;
                case PullToRefresharp.Android.Views.PullToRefresharpRefreshState.ReleaseToRefresh:
                    this.refresh_text.Text = Jallavik.Localisation.LanguageExtensions.Local("LeftMenuReleaselToRefresh");
                    break;
            }
        }
    }
}

/*
 * Hosts the zone detail pages in a ViewPager, draws one indicator dot per room and keeps the view
 * model's CurrentIndex in step with the selected page. It also plays a two-stage scale animation
 * on a separate overlay TemperatureGradientView, copying the temperatures from the current page's
 * control. Enlarging grows the overlay from the control's spot to an inset frame and then to the
 * whole container, and shrinking reverses this. Both stages report back to this activity, and the
 * flags animationActive and animation1Complete decide which stage runs next and when a new
 * animation may start.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.Core.Content.Resources;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Java.Interop;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Portrait only. With NoHistory false the activity stays on the back stack when another screen
    /// opens over it, so OnResume runs when the user comes back.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    public class ZoneDetailPagerView : MvxFragmentActivity, ViewPager.IOnPageChangeListener, Animation.IAnimationListener
    {
        /// <summary>
        /// Null if the bound view model is not a ZoneDetailPagerViewModel.
        /// </summary>
        public new ZoneDetailPagerViewModel ViewModel => base.ViewModel as ZoneDetailPagerViewModel;
        private ViewPager _viewPager;
        private ZoneDetailPagerAdapter _adapter;
        /// <summary>
        /// True from the start of stage one until stage two ends, and blocks a new animation from
        /// starting in between.
        /// </summary>
        private bool animationActive;
        /// <summary>
        /// False while stage one runs, and OnAnimationEnd uses it to tell the two stages apart.
        /// </summary>
        private bool animation1Complete;
        /// <summary>
        /// Direction of the running animation, remembered so that stage two and the end callback
        /// use the same direction as stage one.
        /// </summary>
        private bool animationEnlarge = true;
        /// <summary>
        /// Told only when an enlarge animation has finished both stages.
        /// </summary>
        private IZoneDetailPagerViewAnimationListener _animationListener;

        /// <summary>
        /// Closes through the view model's Close command, and base.OnBackPressed is not called.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.Close.Execute(null);
        }

        /// <summary>
        /// Required by IOnPageChangeListener, and scroll progress needs no handling here.
        /// </summary>
        public void OnPageScrolled(int i, float v, int i2)
        {
        }

        /// <summary>
        /// Rebuilds the indicator row from scratch on every selection: one 5dp square per room, the
        /// selected one with the active frame, and each square after the first offset by 2.5dp. For
        /// example, with three rooms and index 1 the dots read disabled, active, disabled, and at a
        /// density of 2 they are 10 px wide with 5 px gaps.
        /// </summary>
        public void OnPageSelected(int index)
        {
            ViewModel.CurrentIndex = index;

            //Set Page Indicator
            LinearLayout pageIndicatorContainer = FindViewById<LinearLayout>(Resource.Id.page_indicator_container);
            pageIndicatorContainer.RemoveAllViews();

            for (int i = 0; i < ViewModel.RoomStates.Count; i++)
            {
                View pageIndicator = new View(this);
                pageIndicator.Background = ResourcesCompat.GetDrawable(Resources, (i == index) ? Resource.Drawable.content_holder_page_indicator_frame : Resource.Drawable.content_holder_page_indicator_disabled_frame, null);
                int pageIndicatorWith = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 5, Resources.System.DisplayMetrics);
                int pageIndicatorLeftMargin = (i == 0) ? 0 : (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2.5f, Resources.System.DisplayMetrics);

                LinearLayout.LayoutParams pageIndicatorLayoutParams = new LinearLayout.LayoutParams(pageIndicatorWith, pageIndicatorWith);
                pageIndicatorLayoutParams.SetMargins(pageIndicatorLeftMargin, 0, 0, 0);
                pageIndicator.LayoutParameters = pageIndicatorLayoutParams;

                pageIndicatorContainer.AddView(pageIndicator);
            }
        }

        public void OnPageScrollStateChanged(int i)
        {
        }

        /// <summary>
        /// Stage one of the temperature transition. It does nothing while another animation runs,
        /// or when the current page's fragment or its view is missing, because all geometry is read
        /// from that page's temperature control.
        /// </summary>
        public void RunSetTempTransitionAnimation1(bool enlarge)
        {
            if (_adapter == null || _viewPager == null) return;
            Fragment currentViewRoomFragment = _adapter.GetFragment(_viewPager.CurrentItem);
            if (animationActive|| currentViewRoomFragment == null || currentViewRoomFragment.View == null) return;
            animationActive = true;
            animationEnlarge = enlarge;
            animation1Complete = false;

            View tempAnimationContainer = FindViewById<View>(Resource.Id.temperature_transition_animation_container);
            TemperatureGradientView tempControl = currentViewRoomFragment.View.FindViewById<TemperatureGradientView>(Resource.Id.temperature_control_fragment_control);
            // get position of original control
            Rect ctrlRect = new Rect();
            tempControl.GetGlobalVisibleRect(ctrlRect);
            int footerHeight = FindViewById<View>(Resource.Id.pager_view_footer).Height;
            int footerMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 23, Resources.System.DisplayMetrics); //from HCL_Room_Holder_Footer

            int controlMargin = ctrlRect.Left; //control is center adjusted, so same as left margin
            // Top offset that places the overlay over the page's control, above the footer margin
            // and the side margin. Taking a 1000x1600 container, a 40 px margin, a 400 px high
            // control and a 46 px footer margin (23dp at density 2), the top is 1600 - 40 - 46 -
            // 400 = 1114.
            int controlBottom = ((tempAnimationContainer.Height - controlMargin) - footerMargin) - tempControl.Height;
           
            float controlWidth = enlarge ? tempControl.Width : tempAnimationContainer.Width;
            float controlHeight = enlarge ? tempControl.Height : tempAnimationContainer.Height;
            // Inset frame that stage one scales to: the container minus the margin on each side,
            // and in height also minus the footer and its margin. With a 120 px footer, the
            // example gives 920 x 1354.
            float controlWidthDestination = tempAnimationContainer.Width - (2 * controlMargin);
            float controlHeightDestination = tempAnimationContainer.Height - (2 * controlMargin) - footerMargin - footerHeight;
            // Enlarging starts from the control's own place, while shrinking starts from the whole
            // container at its top-left corner.
            int tempControlLeftMargin = enlarge ? controlMargin : 0;
            int tempControlTopMargin = enlarge ? controlBottom : 0;

           
            int pageTopStart = controlMargin;
            // Top edge of the inset frame, 40 + 120 = 160 in the example.
            int pageTopEnd = pageTopStart + footerHeight;

            //Configure temperature transition animation control
            TemperatureGradientView tempTransitioningControl = FindViewById<TemperatureGradientView>(Resource.Id.temperature_control_animated);
            // The overlay copies the page control's temperatures and display flags, so it shows
            // the same gradient while it scales.
            tempTransitioningControl.Temperature1 = tempControl.Temperature1;
            tempTransitioningControl.Temperature2 = tempControl.Temperature2;
            tempTransitioningControl.ShowTemperature1Only = tempControl.ShowTemperature1Only;
            tempTransitioningControl.ShowTemperature2Only = tempControl.ShowTemperature2Only;
            RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)tempTransitioningControl.LayoutParameters;
            layoutParams.Width = (int)controlWidth;
            layoutParams.Height = (int)controlHeight;
            layoutParams.LeftMargin = tempControlLeftMargin;
            layoutParams.TopMargin = tempControlTopMargin;
            tempTransitioningControl.LayoutParameters = layoutParams;
            // The overlay is visible when enlarging so it covers the page. It is hidden from the
            // start of a shrink, which also stops OnResume from starting another shrink.
            tempTransitioningControl.Visibility = enlarge ? ViewStates.Visible : ViewStates.Invisible;

            // Enlarging pivots on the overlay's bottom edge, so it grows upward. In the example
            // the height scales by 1354 / 400, the bottom stays at 1514 and the top moves to 1514
            // - 1354 = 160, the top of the inset frame. Shrinking pivots at the same point that
            // stage two uses when enlarging.
            int pivotY = (int)(enlarge ? controlHeight : controlHeightDestination * ((float)pageTopEnd / (pageTopEnd + controlMargin + footerMargin))    );
            // X pivots on the overlay's centre. When this 300 ms animation ends, OnAnimationEnd on
            // this activity starts stage two.
            ScaleAnimation animation = new ScaleAnimation(1, controlWidthDestination / controlWidth, 1, controlHeightDestination / controlHeight, Dimension.RelativeToSelf, 0.5f, Dimension.Absolute, pivotY);
            animation.Duration = 300;
            animation.SetAnimationListener(this);
            animation.Interpolator = new DecelerateInterpolator();
            tempTransitioningControl.StartAnimation(animation);
        }

        /// <summary>
        /// One listener serves both stages: the first end starts stage two, and the second clears
        /// animationActive. The listener only hears about a finished enlarge.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            // animation 1 complete
            if (!animation1Complete)
            {
                animation1Complete = true;
                RunSetTempTransitionAnimation2(animationEnlarge);
            }
            // animation 2 complete
            else
            {
                animationActive = false;

                if (animationEnlarge && _animationListener != null)
                    _animationListener.OnEnlargeAnimationEnd();
            }
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        { 
        }

        /// <summary>
        /// Set by a caller that needs to act once the overlay has finished enlarging.
        /// </summary>
        public IZoneDetailPagerViewAnimationListener AnimationListener
        {
            get => _animationListener;
            set => _animationListener = value;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(global::Lantalia.App.Droid.Resource.Layout.ZoneDetailPagerView);

            _viewPager = FindViewById<ViewPager>(global::Lantalia.App.Droid.Resource.Id.room_holder_view_pager);
            // The adapter shares ViewModel.RoomStates, so the page count and the indicator count
            // come from the same list.
            _adapter = new ZoneDetailPagerAdapter(SupportFragmentManager, ViewModel.RoomStates);
            _viewPager.Adapter = _adapter;
            // Keeps one page on each side alive, though the animations only ever ask the adapter
            // for the current item.
            _viewPager.OffscreenPageLimit = 1;
            _viewPager.SetCurrentItem(ViewModel.StartIndex, false);
            //this control doesn't call this event so we have to call it manually
            OnPageSelected(ViewModel.StartIndex);
            // Registered after the initial SetCurrentItem, so that jump never reaches
            // OnPageSelected through the listener, and the manual call above covers it instead.
            _viewPager.AddOnPageChangeListener(this);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.zone_view_title), fontService.SemiBoldFont);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // A visible overlay means an enlarge was left on screen, held there by FillAfter. On
            // returning to this activity it is shrunk back.
            if (FindViewById<View>(global::Lantalia.App.Droid.Resource.Id.temperature_control_animated).Visibility == ViewStates.Visible)
            {
                RunSetTempTransitionAnimation1(false);
            }
        }

        /// <summary>
        /// Stage two lays the overlay out as the inset frame at the margin and pageTopEnd, then
        /// scales it. Enlarging grows it to the whole container: in the example X scales by 1000 /
        /// 920, Y by 1600 / 1354 (about 1.18), and the pivot 1354 x 160 / 246 (about 880) moves the
        /// top from 160 to about 0 and the bottom from 1514 to about 1600. Shrinking pivots on the
        /// bottom edge and scales back to the control's size, 400 / 1354 in height.
        /// </summary>
        private void RunSetTempTransitionAnimation2(bool enlarge)
        {
            if (_adapter == null || _viewPager == null) return;
            Fragment currentViewRoomFragment = _adapter.GetFragment(_viewPager.CurrentItem);
            if (currentViewRoomFragment == null || currentViewRoomFragment.View == null) return;
            View tempAnimationContainer = FindViewById<View>(Resource.Id.temperature_transition_animation_container);
            TemperatureGradientView tempControl = currentViewRoomFragment.View.FindViewById<TemperatureGradientView>(Resource.Id.temperature_control_fragment_control);
            // get position of original control
            Rect ctrlRect = new Rect();
            tempControl.GetGlobalVisibleRect(ctrlRect);
            int footerHeight = FindViewById<View>(Resource.Id.pager_view_footer).Height;
            int footerMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 23, Resources.System.DisplayMetrics); //from HCL_Room_Holder_Footer

            int controlMargin = ctrlRect.Left; //control is center adjusted, so same as left margin
            
            float controlWidthDestination = tempAnimationContainer.Width - (2 * controlMargin);
            float controlHeightDestination = tempAnimationContainer.Height - (2 * controlMargin) - footerMargin - footerHeight;

            float controlWidth = enlarge ? tempAnimationContainer.Width : tempControl.Width;
            float controlHeight = enlarge ? tempAnimationContainer.Height : tempControl.Height;

          
            int pageTopStart = controlMargin;
            int pageTopEnd = pageTopStart + footerHeight;

            //Configure temperature transition animation control
            TemperatureGradientView temperatureTransitioningControl = FindViewById<TemperatureGradientView>(Resource.Id.temperature_control_animated);
            temperatureTransitioningControl.Temperature1 = tempControl.Temperature1;
            temperatureTransitioningControl.Temperature2 = tempControl.Temperature2;
            temperatureTransitioningControl.ShowTemperature1Only = tempControl.ShowTemperature1Only;
            temperatureTransitioningControl.ShowTemperature2Only = tempControl.ShowTemperature2Only;
            RelativeLayout.LayoutParams layoutParams = (RelativeLayout.LayoutParams)temperatureTransitioningControl.LayoutParameters;
            layoutParams.Width = (int)controlWidthDestination;
            layoutParams.Height = (int)controlHeightDestination;
            layoutParams.LeftMargin = controlMargin;
            layoutParams.TopMargin = pageTopEnd;
            temperatureTransitioningControl.LayoutParameters = layoutParams;

            int pivotY = (int)(enlarge ? controlHeightDestination * ((float)pageTopEnd / (pageTopEnd + controlMargin + footerMargin)) : controlHeightDestination);
            ScaleAnimation animation = new ScaleAnimation(1, controlWidth / controlWidthDestination, 1, controlHeight / controlHeightDestination, Dimension.RelativeToSelf, 0.5f, Dimension.Absolute, pivotY);
            animation.Duration = 200;
            animation.SetAnimationListener(this);
            // Only an enlarge keeps its final full-container scale after it ends. After a shrink
            // the overlay returns to its layout size while it stays hidden.
            animation.FillAfter = enlarge;
            animation.Interpolator = new DecelerateInterpolator();

            temperatureTransitioningControl.StartAnimation(animation);
        }
    }
}

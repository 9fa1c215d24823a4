/*
 * Hosts the help guide as a swipeable pager of looping videos, with a row of dots showing the
 * current page. OnCreate builds the pager adapter from the view model's items and binds the view
 * model's CurrentIndex to CurrentPage. Setting CurrentPage moves the pager and runs the same
 * selection logic a swipe triggers: it pauses neighbouring videos, restarts the chosen one and
 * redraws the dots. Back presses go to the view model's close command.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Util;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using Android.Views;
using AndroidX.Core.Content;
using AndroidX.Core.Content.Resources;
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using Lantalia.App.Core;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.HelpGuides;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views.HelpGuides
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    public class HelpGuideTempOverrideView : MvxFragmentActivity,
        ViewPager.IOnPageChangeListener
    {
        private ViewPager _viewPager;

        /// <summary>
        /// Null if the attached view model is of another type.
        /// </summary>
        public HelpGuideTempOverrideViewModel ViewModel => base.ViewModel as HelpGuideTempOverrideViewModel;

        private HelpGuideTempOverridePagerAdapter _adapter;

        private int currentPage;

        public int CurrentPage
        {

            get => currentPage;
            // Moves the pager without animation and calls OnPageSelected directly rather than
            // relying on the pager's listener, so the dots and the video follow the view model's
            // index.
            set
            {
                currentPage = value;
                _viewPager.SetCurrentItem(currentPage, false);
                OnPageSelected(currentPage);
            }
        }

        /// <summary>
        /// Empty; only page selection matters to this view, and the other two callbacks exist for
        /// the listener interface.
        /// </summary>
        public void OnPageScrollStateChanged(int state)
        {
        }

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
        {
        }

        /// <summary>
        /// Pauses the pages on either side of the selected one and restarts the selected video from the
        /// beginning. GetFragment returns null for pages the adapter has not created or has
        /// destroyed.
        /// </summary>
        public void OnPageSelected(int position)
        {
            // Bounds checks: the first page has no previous neighbour and the last has no next
            // one.
            if (position > 0)
            {
                var prevFragment = (HelpGuideTempOverrideFragmentView)_adapter.GetFragment(position - 1);
                prevFragment?.VideoView?.Pause();
            }

            if (position + 1 < _adapter.Count)
            {
                var nextFragment = (HelpGuideTempOverrideFragmentView)_adapter.GetFragment(position + 1);
                nextFragment?.VideoView?.Pause();
            }

            SetupPageIndicator(position);
            var curFragment = (HelpGuideTempOverrideFragmentView)_adapter.GetFragment(position);
            if (curFragment == null) return;
            curFragment.VideoView.SeekTo(0);
            curFragment.VideoView.Start();
        }

        public override void OnBackPressed()
        {
            // Back closes through the view model instead of the default activity finish.
            ViewModel.CloseCommand.Execute();
        }

        protected override void
            OnCreate(Bundle bundle) // This can be passed bundle data from regular Intent via StartActivity
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.help_guide_temp_override);

            _viewPager = FindViewById<ViewPager>(Resource.Id.videoDescriptionPager);

            _adapter = new HelpGuideTempOverridePagerAdapter(SupportFragmentManager, ViewModel.Items);

            _viewPager.Adapter = _adapter;

            // Don't recreate all Fragments when swiping;
            _viewPager.OffscreenPageLimit = 1;

            // Starts on the first page. The listener is added only afterwards, so the dots are
            // drawn explicitly for page 0.
            _viewPager.SetCurrentItem(0, false);

            SetupPageIndicator(0);

            _viewPager.AddOnPageChangeListener(this);

            IFontService fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.logged_already), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<Button>(Resource.Id.btn_got_it), fontService.SemiBoldFont);

            // Applied last because the binding can set CurrentPage at once, which needs the pager
            // and adapter already assigned.
            var set =
                this.CreateBindingSet<HelpGuideTempOverrideView, HelpGuideTempOverrideViewModel>();
            set.Bind()
                .For(me => me.CurrentPage)
                .To(vm => vm.CurrentIndex);
            set.Apply();
        }

        /// <summary>
        /// Rebuilds the dot row from scratch: one 5 dp square per item, blue for the selected
        /// position and grey otherwise, and each dot after the first gets a 2.5 dp left margin. At
        /// a density of 2, with three items and position 1, that gives grey, blue, grey dots of 10
        /// px spaced 5 px apart.
        /// </summary>
        private void SetupPageIndicator(int position)
        {
            var linearLayout = FindViewById<LinearLayout>(Resource.Id.pageIndicator);
            linearLayout.RemoveAllViews();
            for (int i = 0, size = ViewModel.Items.Count; i < size; i++)
            {
                View view = new View(this);
                view.Background = ResourcesCompat.GetDrawable(Resources,
                    (i == position ? Resource.Drawable.ic_blue_tiny_oval : Resource.Drawable.ic_gray_tiny_oval), null);
                int recSize = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 5,
                    Android.Content.Res.Resources.System.DisplayMetrics);
                int recMargin = i == 0
                    ? 0
                    : (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 2.5f,
                        Android.Content.Res.Resources.System.DisplayMetrics);
                LinearLayout.LayoutParams recMarket = new LinearLayout.LayoutParams(recSize, recSize);
                recMarket.SetMargins(recMargin, 0, 0, 0);
                view.LayoutParameters = recMarket;
                linearLayout.AddView(view);
            }
        }
    }
}

// Stands in for the ViewPagerIndicator binding (Com.Viewpagerindicator): nothing is drawn. The
// title strip keeps its styling, follows the pager it is set on and hands the pager's page
// changes on to its own listener.
using Android.Content;
using Android.Util;
using Android.Views;
using AndroidX.ViewPager.Widget;

namespace Com.Viewpagerindicator
{
    public class TitlePageIndicator : View, ViewPager.IOnPageChangeListener
    {
        public enum IndicatorStyle
        {
            None = 0,
            Triangle = 1,
            Underline = 2
        }

        ViewPager viewPager;
        ViewPager.IOnPageChangeListener listener;

        public TitlePageIndicator(Context context) : base(context)
        {
        }

        public TitlePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TitlePageIndicator(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public bool IsCyclic { get; set; }
        public float ClipPadding { get; set; }
        public float TitlePadding { get; set; }
        public float TextSize { get; set; }
        public int FooterColor { get; set; }
        public IndicatorStyle FooterIndicatorStyle { get; set; }
        public float FooterIndicatorHeight { get; set; }
        public float FooterIndicatorPadding { get; set; }

        /// <summary>The page whose title is centred.</summary>
        public int CurrentPage { get; private set; }

        /// <summary>
        /// This stub accepts a pager that has no adapter. The real indicator throws
        /// IllegalStateException for one.
        /// </summary>
        public void SetViewPager(ViewPager view)
        {
            viewPager?.RemoveOnPageChangeListener(this);
            viewPager = view;
            viewPager.AddOnPageChangeListener(this);
            CurrentPage = viewPager.CurrentItem;
        }

        public void SetOnPageChangeListener(ViewPager.IOnPageChangeListener listener) => this.listener = listener;

        public void NotifyDataSetChanged() => CurrentPage = viewPager?.CurrentItem ?? 0;

        public void OnPageScrollStateChanged(int state) => listener?.OnPageScrollStateChanged(state);

        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels)
            => listener?.OnPageScrolled(position, positionOffset, positionOffsetPixels);

        public void OnPageSelected(int position)
        {
            CurrentPage = position;
            listener?.OnPageSelected(position);
        }
    }
}

/*
 * Feeds the zone detail ViewPager one fragment per ZoneDetailViewModel in the supplied list. It
 * also keeps a position-to-fragment map of the pages that are currently alive, so callers can
 * reach the live fragment for a page through GetFragment.
 */
using AndroidX.Fragment.App;
using AndroidX.ViewPager.Widget;
using System.Collections.Generic;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    public class ZoneDetailPagerAdapter : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Holds only live pages: GetItem and InstantiateItem add entries, and DestroyItem removes
        /// them.
        /// </summary>
        private readonly Dictionary<int, Fragment> _fragmentPositionMap = new Dictionary<int, Fragment>();
        private readonly List<ZoneDetailViewModel> _zoneDetailViewModels;

        /// <summary>
        /// The list is kept by reference, so Count and GetItem follow whatever that list holds.
        /// With BehaviorResumeOnlyCurrentFragment, only the visible page's fragment is resumed.
        /// </summary>
        public ZoneDetailPagerAdapter(FragmentManager fragmentManager, List<ZoneDetailViewModel> zoneDetailViewModels)
            : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
            _zoneDetailViewModels = zoneDetailViewModels;
        }

        public override Fragment GetItem(int i)
        {
            var fragment = new ZoneDetailFragmentView();
            fragment.DataContext = _zoneDetailViewModels[i];
            _fragmentPositionMap[i] = fragment;
            return _fragmentPositionMap[i];
        }

        public override void DestroyItem(global::Android.Views.ViewGroup container, int position, global::Java.Lang.Object @object)
        {
            base.DestroyItem(container, position, @object);

            _fragmentPositionMap.Remove(position);
        }

        public override global::Java.Lang.Object InstantiateItem(global::Android.Views.ViewGroup container, int position)
        {
            // The base class can hand back a fragment restored from saved state without calling
            // GetItem, so the map is updated here as well.
            var fragment = (Fragment)base.InstantiateItem(container, position);
            _fragmentPositionMap[position] = fragment;
            return fragment;
        }

        public override int Count => _zoneDetailViewModels.Count;

        public Fragment GetFragment(int key)
        {
            // Returns null for a position that has been destroyed or not yet created.
            return _fragmentPositionMap.ContainsKey(key) ? _fragmentPositionMap[key] : null;
        }
    }
}

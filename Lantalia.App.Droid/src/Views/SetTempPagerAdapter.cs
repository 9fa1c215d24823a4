/*
 * A three-page adapter for the set-temperature pager: two widget fragments with opposite flags on
 * either side of a gradient fragment, each told which view holds them. It also records the live
 * fragment for each position so GetFragment can reach it. Entries are added on creation or
 * reattach and removed when a page is destroyed.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.Fragment.App;
using Java.Lang;
using System.Collections.Generic;

namespace Lantalia.App.Droid.Views
{
    public class SetTempPagerAdapter : FragmentPagerAdapter
    {
        private readonly Dictionary<int, Fragment> _fragmentPositionMap;
        private readonly ContainingViewType _containingViewType;

        public SetTempPagerAdapter(FragmentManager fragmentManager, ContainingViewType containingViewType)
            : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
            _fragmentPositionMap = new Dictionary<int, Fragment>();
            _containingViewType = containingViewType;
        }
        public override Fragment GetItem(int i)
        {
            switch (i)
            {
                case 0:
                    _fragmentPositionMap[i] = SetTemperatureNAWidgetFragmentView.NewInstance(true, _containingViewType);
                    return _fragmentPositionMap[i];
                case 1:
                    _fragmentPositionMap[i] = SetTemperatureNAGradientFragmentView.NewInstance(_containingViewType);
                    return _fragmentPositionMap[i];
                case 2:
                    _fragmentPositionMap[i] = SetTemperatureNAWidgetFragmentView.NewInstance(false, _containingViewType);
                    return _fragmentPositionMap[i];
                default:
                    return null;
            }
        }
        public override Object InstantiateItem(ViewGroup container, int position)
        {
            // The base may return a fragment already held by the FragmentManager instead of
            // calling GetItem, so the map is refreshed here to point at the instance actually
            // shown.
            var item = base.InstantiateItem(container, position);
            if (item is Fragment fragment)
            {
                _fragmentPositionMap[position] = fragment;
            }
            return item;
        }
        public override void DestroyItem(ViewGroup container, int position, Object @object)
        {
            base.DestroyItem(container, position, @object);
            _fragmentPositionMap.Remove(position);
        }

        public override int Count => 3;

        /// <summary>
        /// Returns null for a position that is not currently instantiated, for example a page
        /// removed through DestroyItem.
        /// </summary>
        public Fragment GetFragment(int key) => _fragmentPositionMap.ContainsKey(key) ? _fragmentPositionMap[key] : null;

        public enum ContainingViewType
        {
            SetTemperatureView,
            ScheduleAddEditSwitchPointView
        }
    }
}

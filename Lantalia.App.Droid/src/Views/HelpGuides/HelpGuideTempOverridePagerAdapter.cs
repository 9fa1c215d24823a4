/*
 * Feeds help video pages to a ViewPager, one fragment per view model. It keeps a map from each
 * position to the fragment currently alive there, so the activity can reach neighbouring pages.
 * The base adapter is told to resume only the page on screen.
 */
using System.Collections.Generic;
using AndroidX.Fragment.App;
using Lantalia.App.Core.HelpGuides;

namespace Lantalia.App.Droid.Views.HelpGuides
{
    public class HelpGuideTempOverridePagerAdapter : FragmentStatePagerAdapter
    {
        /// <summary>
        /// Holds only positions between InstantiateItem and DestroyItem; GetFragment returns null
        /// for anything else.
        /// </summary>
        private readonly Dictionary<int, Fragment> _fragmentPositionMap;
        private readonly List<HelpVideoCellViewModel> _helpVideoCellViewModels;

        public HelpGuideTempOverridePagerAdapter(FragmentManager fragmentManager,
            List<HelpVideoCellViewModel> helpVideoCellViewModels) : base(fragmentManager,
            FragmentStatePagerAdapter.BehaviorResumeOnlyCurrentFragment)
        {
            _fragmentPositionMap = new Dictionary<int, Fragment>();
            _helpVideoCellViewModels = helpVideoCellViewModels;
        }

        /// <summary>
        /// Each call builds a fresh fragment bound to the view model at index i.
        /// </summary>
        public override Fragment GetItem(int i)
        {
            // Create a new Fragment Instance with our ViewModel set
            HelpGuideTempOverrideFragmentView helpGuideTempOverrideFragmentView =
                new HelpGuideTempOverrideFragmentView
                {
                    DataContext = _helpVideoCellViewModels[i]
                };

            _fragmentPositionMap[i] = helpGuideTempOverrideFragmentView;

            return _fragmentPositionMap[i];
        }

        public override void DestroyItem(Android.Views.ViewGroup container, int position, Java.Lang.Object @object)
        {
            base.DestroyItem(container, position, @object);
            _fragmentPositionMap.Remove(position);
        }

        public override Java.Lang.Object InstantiateItem(Android.Views.ViewGroup container, int position)
        {
            // The base may hand back a restored fragment instead of calling GetItem, so the map is
            // updated with whatever it returns.
            var fragment = (Fragment)base.InstantiateItem(container, position);
            _fragmentPositionMap[position] = fragment;
            return fragment;
        }

        public override int Count => _helpVideoCellViewModels.Count;

        public Fragment GetFragment(int key)
        {
            if (!_fragmentPositionMap.ContainsKey(key))
            {
                return null;
            }

            return _fragmentPositionMap[key];
        }
    }
}

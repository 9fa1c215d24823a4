/*
 * Pages a list of recording-list view models, one fragment per page, and keeps each live
 * fragment's DataContext pointing at the view model for its position. A dictionary tracks the
 * fragment at each position; GetItem and InstantiateItem fill it and DestroyItem empties it.
 * Assigning ViewModels rebinds the tracked fragments, then tells the listener that the pager was
 * refreshed.
 */
using System.Collections.Generic;
using Android.Views;
using AndroidX.Fragment.App;
using Java.Lang;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels.Security;
using Fragment = AndroidX.Fragment.App.Fragment;
using String = Java.Lang.String;

namespace Lantalia.App.Droid.Views.Security
{
    public class SecurityRecordingsListPagerAdapter : FragmentPagerAdapter
    {
        private readonly Dictionary<int, Fragment> _fragmentPositionMap;
        private List<SecurityRecordingsListPageViewModel> _viewModels;
        public List<SecurityRecordingsListPageViewModel> ViewModels
        {
            get => _viewModels;
            set
            {
                _viewModels = value;
                NotifyDataSetChanged();
                _refreshedListener.OnRefresh();
            } 
        }
        
        private readonly IPagerAdapterRefreshedListener _refreshedListener;

        /// <summary>
        /// With BehaviorResumeOnlyCurrentFragment, only the visible page's fragment reaches the
        /// resumed state.
        /// </summary>
        public SecurityRecordingsListPagerAdapter(FragmentManager fragmentManager, IPagerAdapterRefreshedListener refreshedListener) : base(fragmentManager, BehaviorResumeOnlyCurrentFragment)
        {
            _fragmentPositionMap = new Dictionary<int, Fragment>();
            _refreshedListener = refreshedListener;
        }
        
        public override void NotifyDataSetChanged()
        {
            base.NotifyDataSetChanged();

            // Tracked positions beyond the end of the new list are skipped.
            foreach (var position in _fragmentPositionMap)
            {
                if (position.Key >= Count)
                {
                    continue;
                }
                ((MvxFragment)position.Value).DataContext = ViewModels[position.Key];
            }
        }
        
        public override Fragment GetItem(int i)
        {
            // The base class calls this only when no fragment exists yet for the position.
            _fragmentPositionMap[i] = SecurityRecordingsListPageFragmentView.NewInstance();
            ((MvxFragment)_fragmentPositionMap[i]).DataContext = ViewModels[i];
            return _fragmentPositionMap[i];
        }
        
        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            // The base may return a fragment restored by the fragment manager without calling
            // GetItem, so the map and DataContext are set here as well.
            var fragment = (Fragment)base.InstantiateItem(container, position);
            _fragmentPositionMap[position] = fragment;
            ((MvxFragment)fragment).DataContext = ViewModels[position];
            return fragment;
        }
        
        public override void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object)
        {
            base.DestroyItem (container, position, @object);
            _fragmentPositionMap.Remove (position);
        }
        
        /// <summary>
        /// A null list counts as zero pages.
        /// </summary>
        public override int Count => ViewModels?.Count ?? 0;

        public Fragment GetFragment(int key)
        {
            if (!_fragmentPositionMap.ContainsKey(key))
            {
                return null;
            }
            
            return _fragmentPositionMap[key];
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            var viewModel = ViewModels[position];

            // Page 0 is the all-cameras page. Every later page is titled with its first camera's
            // name in upper case, so those view models need at least one camera.
            if (position > 0)
            {
                return new String(viewModel.Cameras[0].Name.ToUpper());
            }

            return new String(LocalStrings.SecurityCameraLastAllCamerasTitle);
        }

        public interface IPagerAdapterRefreshedListener
        {
            void OnRefresh();
        }
    }
}

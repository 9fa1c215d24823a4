using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Support.V4;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// A fragment with a tab host. Each tab has an indicator (a layout with an icon and a label)
    /// and a fragment bound to the tab's own view model; selecting a tab shows its fragment in the
    /// tab host's content, made on first selection and kept for later ones.
    /// </summary>
    public abstract class MvxTabsFragment : MvxFragment
    {
        private readonly int _layoutId;
        private readonly int _tabHostId;
        private readonly Dictionary<string, TabInfo> _tabs = new Dictionary<string, TabInfo>();
        private readonly List<View> _indicators = new List<View>();
        private TabHost _tabHost;
        private TabInfo _currentTab;

        protected MvxTabsFragment(int layoutId, int tabHostId)
        {
            _layoutId = layoutId;
            _tabHostId = tabHostId;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(_layoutId, container, false);
            _tabHost = view.FindViewById<TabHost>(_tabHostId);
            _tabHost.Setup();
            _tabs.Clear();
            _indicators.Clear();
            _currentTab = null;
            AddTabs(savedInstanceState);
            _tabHost.TabChanged += (sender, args) => OnTabChanged(args.TabId);
            OnTabChanged(_tabHost.CurrentTabTag);
            return view;
        }

        protected abstract void AddTabs(Bundle args);

        /// <summary>
        /// Shows the fragment of the selected tab in place of the one shown before.
        /// </summary>
        public virtual void OnTabChanged(string tag)
        {
            TabInfo newTab;
            if (tag == null || !_tabs.TryGetValue(tag, out newTab) || newTab == _currentTab)
            {
                return;
            }

            if (newTab.Fragment == null)
            {
                newTab.Fragment = (MvxFragment)Activator.CreateInstance(newTab.FragmentType);
                newTab.Fragment.Arguments = newTab.Args;
                newTab.Fragment.ViewModel = newTab.ViewModel;
            }

            ChildFragmentManager.BeginTransaction()
                .Replace(Android.Resource.Id.TabContent, newTab.Fragment, tag)
                .Commit();
            _currentTab = newTab;
        }

        protected void SetTab(string tag)
        {
            _tabHost.SetCurrentTabByTag(tag);
        }

        protected void AddTab<TFragment>(string tag, int layoutId, int iconId, string label, Bundle args, IMvxViewModel viewModel)
            where TFragment : MvxFragment
        {
            var indicator = LayoutInflater.From(Activity).Inflate(layoutId, null);
            indicator.FindViewById<ImageView>(Android.Resource.Id.Icon)?.SetImageResource(iconId);
            var title = indicator.FindViewById<TextView>(Android.Resource.Id.Title);
            if (title != null)
            {
                title.Text = label;
            }
            _indicators.Add(indicator);

            _tabs[tag] = new TabInfo { FragmentType = typeof(TFragment), Args = args, ViewModel = viewModel };
            _tabHost.AddTab(_tabHost.NewTabSpec(tag).SetIndicator(indicator).SetContent(Android.Resource.Id.TabContent));
        }

        // ReSharper disable once InconsistentNaming
        protected void setTabIcon(int index, int iconId)
        {
            _indicators[index].FindViewById<ImageView>(Android.Resource.Id.Icon)?.SetImageResource(iconId);
        }

        private class TabInfo
        {
            public Type FragmentType;
            public Bundle Args;
            public IMvxViewModel ViewModel;
            public MvxFragment Fragment;
        }
    }
}

// Stands in for Android.Widget.TabHost and the framework's own resource ids (Android.Resource)
// of Mono.Android: a tab host keeps its tabs (tag, indicator view, content id) and its current
// tab; choosing a tab (or a tap on its indicator, which sits in the tab widget) tells TabChanged.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TabHost : FrameLayout
    {
        public class TabChangeEventArgs : EventArgs
        {
            public TabChangeEventArgs(string tabId) => TabId = tabId;

            public string TabId { get; }
        }

        public class TabSpec : Java.Lang.Object
        {
            internal TabSpec(string tag) => Tag = tag;

            public new string Tag { get; }

            public View Indicator { get; private set; }

            public int ContentId { get; private set; }

            public TabSpec SetIndicator(View view)
            {
                Indicator = view;
                return this;
            }

            public TabSpec SetContent(int viewId)
            {
                ContentId = viewId;
                return this;
            }
        }

        readonly List<TabSpec> tabs = new List<TabSpec>();
        int current = -1;

        public TabHost(Context context) : base(context)
        {
        }

        public TabHost(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public event EventHandler<TabChangeEventArgs> TabChanged;

        public string CurrentTabTag => current >= 0 ? tabs[current].Tag : null;

        /// <summary>The tab widget (id tabs) that holds the tabs' indicators.</summary>
        public TabWidget TabWidget => FindViewById<TabWidget>(Android.Resource.Id.Tabs);

        public int CurrentTab => current;

        public void Setup()
        {
        }

        public TabSpec NewTabSpec(string tag) => new TabSpec(tag);

        /// <summary>Adds the tab; the first tab added becomes the current one.</summary>
        public void AddTab(TabSpec tabSpec)
        {
            tabs.Add(tabSpec);
            var index = tabs.Count - 1;
            if (tabSpec.Indicator != null)
            {
                TabWidget.AddView(tabSpec.Indicator);
                tabSpec.Indicator.Click += (sender, e) => SetCurrentTab(index);
            }
            if (current < 0)
                SetCurrentTab(0);
        }

        public void SetCurrentTabByTag(string tag) => SetCurrentTab(tabs.FindIndex(t => t.Tag == tag));

        public void SetCurrentTab(int index)
        {
            if (index < 0 || index >= tabs.Count || index == current)
                return;
            current = index;
            TabChanged?.Invoke(this, new TabChangeEventArgs(tabs[index].Tag));
        }
    }
}

namespace Android
{
    /// <summary>The framework's resource ids (values of android.R).</summary>
    public sealed class Resource
    {
        public sealed class Id
        {
            public const int Icon = 16908294;
            public const int TabContent = 16908305;
            public const int Tabs = 16908307;
            public const int Title = 16908310;
        }

        public sealed class Attribute
        {
            public const int ProgressBarStyleHorizontal = 16842873;
        }
    }
}

namespace Android.Widget
{
    public class TabWidget : LinearLayout
    {
        public TabWidget(Context context) : base(context)
        {
        }

        public TabWidget(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int TabCount => ChildCount;

        public View GetChildTabViewAt(int index) => GetChildAt(index);
    }
}

// Stands in for Android.Views.ViewGroup and LayoutInflater of Mono.Android: a view group keeps
// its child views in order; nothing is measured or drawn. No layout files are read here, so an
// inflated layout is an empty frame whose views are made when they are looked up by id.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum DescendantFocusability
    {
        BeforeDescendants = 0x20000,
        AfterDescendants = 0x40000,
        BlockDescendants = 0x60000
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Top = 48,
        Bottom = 80,
        Center = 17,
        Start = 8388611,
        End = 8388613
    }

    public abstract class ViewGroup : View, IViewParent
    {
        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public int LeftMargin { get; set; }
            public int TopMargin { get; set; }
            public int RightMargin { get; set; }
            public int BottomMargin { get; set; }

            public void SetMargins(int left, int top, int right, int bottom)
            {
                LeftMargin = left;
                TopMargin = top;
                RightMargin = right;
                BottomMargin = bottom;
            }
        }

        readonly List<View> views = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ViewGroup(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public DescendantFocusability DescendantFocusability { get; set; }

        public int ChildCount
        {
            get { lock (views) return views.Count; }
        }

        public View GetChildAt(int index)
        {
            lock (views)
                return index >= 0 && index < views.Count ? views[index] : null;
        }

        public virtual void AddView(View child) => AddView(child, -1);

        public virtual void AddView(View child, LayoutParams @params)
        {
            child.LayoutParameters = @params;
            AddView(child, -1);
        }

        /// <summary>
        /// Android throws when the child already has a parent or the index is past the end; here
        /// neither is checked and such an index appends.
        /// </summary>
        public virtual void AddView(View child, int index)
        {
            lock (views)
            {
                if (index < 0 || index > views.Count)
                    views.Add(child);
                else
                    views.Insert(index, child);
            }
            child.Parent = this;
        }

        public virtual void RemoveView(View view)
        {
            lock (views)
                views.Remove(view);
            view.Parent = null;
        }

        public virtual void RemoveViewAt(int index) => RemoveView(GetChildAt(index));

        public virtual void RemoveAllViews()
        {
            lock (views)
            {
                views.ForEach(v => v.Parent = null);
                views.Clear();
            }
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev) => false;

        /// <summary>A touch on the group: it takes it when it intercepts, else its own listeners get it.</summary>
        public override bool DispatchTouchEvent(MotionEvent e)
            => OnInterceptTouchEvent(e) ? OnTouchEvent(e) : base.DispatchTouchEvent(e);
    }

    public class LayoutInflater : Java.Lang.Object
    {
        readonly Context context;

        LayoutInflater(Context context) => this.context = context;

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        public View Inflate(int resource, ViewGroup root) => Inflate(resource, root, root != null);

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = new Android.Widget.FrameLayout(context);
            if (root != null && attachToRoot)
                root.AddView(view);
            // When it attaches to the root, Android returns the root, not the inflated view.
            return view;
        }
    }
}

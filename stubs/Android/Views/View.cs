// Stands in for Android.Views.View of Mono.Android: nothing is drawn; a view keeps its values.
// Layouts are not inflated here, so a view (or a window) holds the child views found under
// their ids, made on first lookup as the type the caller asks for.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public class View : Java.Lang.Object
    {
        readonly ViewTree children = new ViewTree();

        public View(Context context)
        {
            Context = context;
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        public int Id { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public T FindViewById<T>(int id) where T : View => children.Find<T>(Context, id);
    }

    /// <summary>The views of a window or a view group, by id.</summary>
    internal class ViewTree
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public T Find<T>(Context context, int id) where T : View
        {
            lock (views)
            {
                if (!views.TryGetValue(id, out var view))
                {
                    view = (View)Activator.CreateInstance(typeof(T), context);
                    view.Id = id;
                    views[id] = view;
                }
                return view as T;
            }
        }
    }
}

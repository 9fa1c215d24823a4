// Stands in for the DragSortListView library for Xamarin.Android (DragSortClassLibrary): nothing
// is drawn. The list binds its items as an MvvmCross list view does; a drag of a row from one
// place to another tells the drag-sort listener, which reorders the items.
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace DragSortClassLibrary
{
    public class DragSortListView : MvxListView
    {
        public interface IDragSortListener
        {
            void OnItemDrag(int from, int to);
            void OnItemDrop(int from, int to);
            void OnItemRemove(int position);
        }

        IDragSortListener dragSortListener;

        public DragSortListView(Context context) : this(context, null)
        {
        }

        public DragSortListView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void setDragSortListener(IDragSortListener listener) => dragSortListener = listener;

        /// <summary>A row dragged from one position and dropped at another.</summary>
        public void DragAndDrop(int from, int to)
        {
            dragSortListener?.OnItemDrag(from, to);
            dragSortListener?.OnItemDrop(from, to);
        }
    }

    /// <summary>The row wrapper the list drags: holds the row's view.</summary>
    public class DragSortItemView : ViewGroup
    {
        public DragSortItemView(Context context) : base(context)
        {
        }
    }
}

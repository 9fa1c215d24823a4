/*
 * Keeps a ViewGroup's child views in step with its MvvmCross adapter as the bound collection
 * changes. HwUpdateDataSetFromChange reads the collection-change action and picks an operation.
 * Add, Remove and same-size Replace patch only the affected children at the reported indexes.
 * Move, Reset and Replace with differing counts rebuild every child from the adapter. The adapter
 * must already reflect the change when this runs, because new children are built by asking it for
 * the views at the changed positions.
 */
using System;
using System.Collections.Specialized;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Controls
{
    public static class HwMvxViewGroupExtensions
    {
        public static void HwUpdateDataSetFromChange<T>(this T viewGroup, object sender, NotifyCollectionChangedEventArgs eventArgs) where T : ViewGroup, IMvxWithChangeAdapter
        {
            switch(eventArgs.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    viewGroup.Add(viewGroup.Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
                    break;

                case NotifyCollectionChangedAction.Remove:
                    viewGroup.Remove(viewGroup.Adapter, eventArgs.OldStartingIndex, eventArgs.OldItems.Count);
                    break;

                case NotifyCollectionChangedAction.Replace:
                    // When a replacement changes the item count, every later child would shift, so
                    // an in-place swap would leave positions wrong. A full rebuild is used
                    // instead.
                    if (eventArgs.NewItems.Count != eventArgs.OldItems.Count)
                    {
                        viewGroup.Refill(viewGroup.Adapter);
                    }
                    else
                    {
                        viewGroup.Replace(viewGroup.Adapter, eventArgs.NewStartingIndex, eventArgs.NewItems.Count);
                    }
                    break;

                case NotifyCollectionChangedAction.Move:
                case NotifyCollectionChangedAction.Reset:
                    // for both of these we'll just re-create all of the views
                    viewGroup.Refill(viewGroup.Adapter);
                    break;

                default:
                    // Any action outside the five handled cases is rejected rather than leaving
                    // the children out of step.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private static void Refill(
            this ViewGroup viewGroup,
            Android.Widget.IAdapter adapter)
        {
            // Clears all existing children first, then appends one child per adapter position,
            // from 0 to Count - 1. An adapter with a count of 0 leaves the group empty.
            viewGroup.RemoveAllViews();
            var count = adapter.Count;
            for (int i = 0; i < count; i++)
            {
                // A null convertView is passed, so the adapter is offered no old view to reuse.
                var child = adapter.GetView(i, null, viewGroup);
                viewGroup.AddView(child);
            }
        }

        private static void Add(
            this ViewGroup viewGroup,
            Android.Widget.IAdapter adapter,
            int insertionIndex,
            int count)
        {
            for (var i = 0; i < count; i++)
            {
                var child = adapter.GetView(insertionIndex + i, null, viewGroup);
                // Each new child is inserted at its own position. For example, adding 2 items at
                // index 3 builds children at 3 and 4 and pushes the old child at 3 to index 5.
                viewGroup.AddView(child, insertionIndex + i);
            }
        }

        private static void Remove(
            this ViewGroup viewGroup,
            Android.Widget.IAdapter adapter,
            int removalIndex,
            int count)
        {
            for (var i = 0; i < count; i++)
            {
                // The same index is removed count times because each removal shifts the following
                // children down. For example, index 2 with count 3 removes the children originally
                // at 2, 3 and 4.
                viewGroup.RemoveViewAt(removalIndex);
            }
        }

        private static void Replace(
            this ViewGroup viewGroup,
            Android.Widget.IAdapter adapter,
            int startIndex,
            int count)
        {
            for (var i = 0; i < count; i++)
            {
                // The old child is removed and its replacement is inserted at the same index, so
                // the children after it keep their positions.
                viewGroup.RemoveViewAt(startIndex + i);
                var child = adapter.GetView(startIndex + i, null, viewGroup);
                viewGroup.AddView(child, startIndex + i);
            }
        }
    }
}

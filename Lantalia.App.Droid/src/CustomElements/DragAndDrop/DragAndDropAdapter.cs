/*
 * Backs a drag-and-drop list of zone view models: the list view reports a removal or a drop by
 * position, and the adapter edits the bound ObservableCollection in place so that MvvmCross
 * bindings see the change. Both handlers act only when the items source is an ObservableCollection
 * of SettingsZoneViewModel.
 */
using System.Linq;
using Android.Content;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Reflection;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.CustomElements.DragAndDrop
{
    public class DragAndDropAdapter : MvxAdapter,  RemoveListener, DropListener
    {
        public DragAndDropAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        /// <summary>
        /// Null when ItemsSource is unset or is any other collection type, which makes both
        /// handlers return without a change.
        /// </summary>
        ObservableCollection<SettingsZoneViewModel> Zones
        {
            get { return ItemsSource as ObservableCollection<SettingsZoneViewModel>; }
        }

        /// <summary>
        /// Returning false for every position marks all rows as disabled, so the list gives them no
        /// click or selection highlight.
        /// </summary>
        public override bool IsEnabled(int position)
        {
            return false;
        }

        public void OnRemove(int @which)
        {
            if (Zones == null || @which < 0 || @which >= Zones.Count)
                return;
            var item = Zones[@which];
            Zones.Remove(item);

            // Traces the names in their new order after a removal.
            contentOrderDebug(MethodBase.GetCurrentMethod().Name);
        }

        public void OnDrop(int from, int to)
        {
            if (Zones == null || Zones.Count == 0)
                return;

            // Move takes the item out at from and reinserts it at to, raising one Move change;
            // e.g. [A, B, C] with from 0 and to 2 becomes [B, C, A].
            Zones.Move(from, to);
        }

        // for side-effect checking
        void contentOrderDebug(string methodName)
        {
            // Writes the zone names to the MvvmCross trace twice, each as one comma-separated line
            // such as " [ A, B,  ] ," with a trailing separator.
            Mvx.Trace("Current order after {0} ::::", methodName);
            string listLabel = string.Empty;
            foreach (var zone in Zones)
            {
                listLabel += zone.Name + ", ";
            }
            Mvx.Trace(" [ " + listLabel + " ] ,");
            Mvx.Trace("Current ViewModel order after {0} ::::", methodName);
            listLabel = string.Empty;
            foreach (var zone in Zones)
            {
                listLabel += zone.Name + ", ";
            }
            Mvx.Trace(" [ " + listLabel + " ] ,");
        }
    }
}

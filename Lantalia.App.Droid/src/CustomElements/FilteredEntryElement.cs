/*
 * Entry element that adds extra Android input filters to its text box each time the cell's detail
 * display is refreshed. The filters given at construction are kept in a list and merged into the
 * filters the EditText already has, skipping any whose type is already present.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Text;
using Android.Views;
using Android.Widget;
using CrossUI.Droid;
using CrossUI.Droid.Dialog.Elements;

namespace Lantalia.App.Droid.CustomElements
{
	public class FilteredEntryElement : EntryElement
	{
		private readonly List<IInputFilter> _filters = new List<IInputFilter>();

		public FilteredEntryElement (IInputFilter filter, string caption = null, string hint = null, string value = null, string layoutName = null)
			: base(caption, hint, value, layoutName)
		{
			_filters.Add(filter);
		}
		public FilteredEntryElement (IInputFilter[] filters, string caption = null, string hint = null, string value = null, string layoutName = null)
			: base(caption, hint, value, layoutName)
		{
			_filters.AddRange(filters);
		}

		protected override void UpdateDetailDisplay (View cell)
		{
			base.UpdateDetailDisplay(cell);
			if (_filters.Count <= 0 || cell == null)
			{
				return;
			}

			TextView captionLabel;
			EditText entry;
			DroidResources.DecodeStringEntryLayout(this.Context, cell, out captionLabel, out entry);
			if (entry == null)
			{
				return;
			}

			var changed = false;
			var filters = entry.GetFilters().ToList();
			foreach (var filter in _filters)
			{
				// Matching is by runtime type only, so a second filter of the same class, such as
				// another length filter with a different limit, is not added.
				if (!this.HasFilter(filters, filter))
				{
					filters.Add(filter);
					changed = true;
				}
			}

			// Writes back only when something was added, so repeated refreshes leave an already
			// filtered entry untouched.
			if (changed)
			{
				entry.SetFilters(filters.ToArray());
			}
		}

		private bool HasFilter (List<IInputFilter> filters, IInputFilter filter)
		{
			foreach (var inp in filters)
			{
				if (inp.GetType() == filter.GetType())
				{
					return true;
				}
			}

			return false;
		}
	}
}

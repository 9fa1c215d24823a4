/*
 * Reorders zone, zone-setting and camera lists to follow a saved list of ids, and sets
 * quick-action flags from a device count. Each ordering method puts matching items first, in the
 * order of the distinct ids, and then appends the rest in their original order.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using System.Linq;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.Enums;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;

namespace Lantalia.DataServices.Utilities
{
	public static class ZoneUtils
    {
		public static List<ZoneItemModel> OrderListFromIndices(List<string> indexes, List<ZoneItemModel> unorderedList)
		{
			if (indexes == null || indexes.Count == 0)
			{
				return unorderedList;
			}
			// Removing repeated ids stops an item from being added twice; for example, ids [b, a,
			// b] on items [a, b, c] give [b, a, c].
			indexes = indexes.Distinct().ToList();
			var list = new List<ZoneItemModel>();
            foreach(string index in indexes)
            {
				foreach (var line in unorderedList)
				{
					// Every item with a matching Id is added, and an id with no match adds
					// nothing.
					if (line.Id == index)
					{
						list.Add(line);
					}
				}
            }

			var remain = unorderedList.Where(z => !indexes.Contains(z.Id)).ToList();
			list.AddRange(remain);

            return list;
		}
		public static List<ZoneResponse> OrderSettingsListFromIndices(List<string> indexes, List<ZoneResponse> unorderedList)
		{
			if (indexes == null || indexes.Count == 0)
			{
				return unorderedList;
			}
			indexes = indexes.Distinct().ToList();
			var list = new List<ZoneResponse>();
			foreach (string index in indexes)
			{
				foreach (var line in unorderedList)
				{
					if (line.Id == index)
					{
						list.Add(line);
					}
				}
			}

			var remain = unorderedList.Where(z => !indexes.Contains(z.Id)).ToList();
			list.AddRange(remain);

			return list;
		}
		/// <summary>
		/// Same ordering rule as OrderListFromIndices, for the security cameras, whose saved order
		/// lists their Id.
		/// </summary>
		public static List<Camera> OrderSecuritySettingsListFromIndices(List<string> indexes, List<Camera> unorderedList)
		{
			if (indexes == null || indexes.Count == 0)
			{
				return unorderedList;
			}
			indexes = indexes.Distinct().ToList();
			var list = new List<Camera>();
			foreach (string index in indexes)
			{
				// Camera ids are compared through their string form, so saved ids must match the
				// ToString output.
				list.AddRange(unorderedList.Where(c => c.Id.ToString() == index));
			}

			var remain = unorderedList.Where(c => !indexes.Contains(c.Id.ToString())).ToList();
			list.AddRange(remain);

			return list;
		}
		/// <summary>
		/// Marks the status active only when there are devices and its current quick action is not
		/// Mode_NoQuickAction. The change flag is written only when the given action differs from
		/// the current one and otherwise keeps its prior value; with zero devices it is left
		/// untouched.
		/// </summary>
		public static void UpdateQuickActionInformation(QuickActionModel systemStatus, int countOfDevices, QuickActionType quickAction)
        {
			var localQuick = quickAction;
			bool active = false;
			if (countOfDevices > 0)
			{
				if (systemStatus.QuickAction != QuickActionType.Mode_NoQuickAction)
				{
					active = true;
				}
				if (localQuick != systemStatus.QuickAction)
				{
					systemStatus.HasQuickActionChanged = systemStatus.QuickAction != QuickActionType.Mode_NoQuickAction;
				}
				
			}
			systemStatus.IsQuickActionActive = active;
		}
    }
}

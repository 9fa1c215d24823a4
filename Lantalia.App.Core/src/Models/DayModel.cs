/*
 * Holds a day's set points as SetPointViewModel items, converting the list to and from the base
 * type that DayModelBase works with.
 */
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Core.Models
{
	public class DayModel : DayModelBase
	{
		#region Fields
		private List<SetPointViewModel> _setPoints;
		#endregion
		public List<SetPointViewModel> SetPoints
		{
			get { return _setPoints; }
			set { _setPoints = value; }
		}
		protected override List<SetPointViewModelBase> GetSetpoints()
		{
			return SetPoints.Select(x => x as SetPointViewModelBase).ToList();
		}
		protected override void SetSetpoints(List<SetPointViewModelBase> baseSetPoints)
		{
			// Entries that are not SetPointViewModel become null instead of throwing.
			_setPoints = baseSetPoints.Select(x => x as SetPointViewModel).ToList();
		}
	}
}

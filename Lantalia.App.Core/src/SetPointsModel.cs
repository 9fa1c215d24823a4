/*
 * Lets callers read and replace a schedule's days through the base-typed DaysBase property, while
 * each concrete model keeps its own typed list. DaysBase forwards to GetDays and SetDays, which
 * each subclass overrides to convert by casting; items of the wrong type become null.
 */
using System.Collections.Generic;
using System.Linq;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Core
{
	public class SetPointsModel : SetPointsModelBase
	{
		private List<DayModel> _days;

		public List<DayModel> Days
		{
			get { return _days; }
			set { _days = value; }
		}

		protected override void SetDays(List<DayModelBase> days)
		{
			_days = days.Select(x => x as DayModel).ToList();
		}

		protected override List<DayModelBase> GetDays()
		{
			return _days.Select(x => x as DayModelBase).ToList();
		}
	}

	public class NaSetPointsModel : SetPointsModelBase
	{
		private List<NaDayModel> _days;

		public List<NaDayModel> Days
		{
			get { return _days; }
			set { _days = value; }
		}

		protected override void SetDays(List<DayModelBase> days)
		{
			_days = days.Select(x => x as NaDayModel).ToList();
		}

		protected override List<DayModelBase> GetDays()
		{
			return _days.Select(x => x as DayModelBase).ToList();
		}
	}

	public abstract class SetPointsModelBase
	{

		protected SetPointsModelBase()
		{
		}

		/// <summary>
		/// Each get returns a new list from GetDays, so adding or removing items in it leaves the
		/// stored days unchanged; only the setter replaces them.
		/// </summary>
		public List<DayModelBase> DaysBase
		{
			get { return GetDays(); }
			set { SetDays(value); }
		}

		protected abstract void SetDays(List<DayModelBase> value);
		protected abstract List<DayModelBase> GetDays();
	}
}

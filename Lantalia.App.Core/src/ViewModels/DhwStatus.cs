namespace Lantalia.App.Core.ViewModels
{

	/// <summary>
	/// Implicit values follow declaration order, so DhwOff is 0 and DhwOn is 1.
	/// </summary>
	public enum DhwStatus
	{
		DhwOff, DhwOn,
		// The front end's names: its hot water wheel sends On as a temporary override and Off as
		// following the schedule.
		On = DhwOn, Off = DhwOff, TemporaryOverride = DhwOn, FollowSchedule = DhwOff
	}
}

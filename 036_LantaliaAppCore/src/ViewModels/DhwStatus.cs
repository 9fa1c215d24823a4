namespace Lantalia.App.Core.ViewModels
{

	/// <summary>
	/// Implicit values follow declaration order, so DhwOff is 0 and DhwOn is 1.
	/// </summary>
	public enum DhwStatus
	{
		DhwOff, DhwOn
	}
}

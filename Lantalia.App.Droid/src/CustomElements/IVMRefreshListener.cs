namespace Lantalia.App.Droid.CustomElements
{
	/// <summary>
	/// A content view told when a pull-to-refresh starts refreshing.
	/// </summary>
	public interface IVMRefreshListener
	{
		void OnRefreshActivated();
	}
}

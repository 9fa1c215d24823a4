namespace Jallavik.Plugins.KeepAwake
{
	/// <summary>
	/// Keeps the screen on while set, e.g. while a camera view is open.
	/// </summary>
	public interface IKeepAwakePlugin
	{
		void SetKeepAwake();
		void ResetKeepAwake();
	}
}

using System;

namespace Jallavik.Plugin.Alert.Abstractions
{
	/// <summary>
	/// A dialog button: its text and what pressing it does. Callers may pass no action; the
	/// platform dialogs invoke Action unconditionally, so a missing one becomes a no-op.
	/// </summary>
	public class AlertButton
	{
		public AlertButton(string title, Action action = null)
		{
			Title = title;
			Action = action ?? (() => { });
		}

		public string Title { get; }
		public Action Action { get; }
	}
}

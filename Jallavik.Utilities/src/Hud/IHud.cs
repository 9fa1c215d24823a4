using System;

namespace Jallavik.Plugins.Hud
{
	/// <summary>
	/// A progress overlay shown over the current screen.
	/// </summary>
	public interface IHud
	{
		void Show(string status = null, HudType hudType = HudType.Gradient, TimeSpan? timeout = null);
		void ShowSuccessWithStatus(string status, HudType hudType = HudType.Gradient, TimeSpan? timeout = null, Action clickCallback = null, Action cancelCallback = null);
		/// <summary>
		/// Success and Error show their status icon before the overlay closes.
		/// </summary>
		void Dismiss(string status = null, DismissType dismissType = DismissType.Nothing);
	}

	public enum HudType
	{
		Gradient,
		ActivityIndicator,
		Spinner,
		Clear
	}

	public enum DismissType
	{
		Nothing,
		Success,
		Error
	}
}

/*
 * Defines a messenger message reporting whether demo mode is on, given at construction.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class DemoModeMessage : MvxMessage
	{
		public DemoModeMessage (object sender, bool isDemoMode) : base (sender)
		{
			IsDemoMode = isDemoMode;
		}

		public bool IsDemoMode { get; set;}
	}
}

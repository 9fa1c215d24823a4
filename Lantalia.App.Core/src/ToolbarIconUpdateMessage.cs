/*
 * Messenger message that names a toolbar button and whether it should appear active. The
 * constructor sets both values, but the setters stay public.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core
{
	public class ToolbarIconUpdateMessage : MvxMessage
	{
        public ToolbarIconUpdateMessage(object sender, ToolbarButtonType buttonType, bool active)
		    : base(sender)
		{
            ButtonType = buttonType;
		    Active = active;
		}

        public ToolbarButtonType ButtonType { get; set; }

        public bool Active { get; set; }
	}

}

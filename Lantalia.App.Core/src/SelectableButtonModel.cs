/*
 * Holds the disabled, selected and caption state of a button. Its auto-properties raise no change
 * notifications.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core
{
	public class SelectableButtonModel : MvxViewModel
	{
		public SelectableButtonModel()
		{
		}

	    public bool IsDisabled { get; set; }

        public bool IsSelected { get; set; }

		public string Caption { get; set; }
	}
}

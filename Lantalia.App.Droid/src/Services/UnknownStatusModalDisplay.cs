/*
 * Reports modal visibility through IsModalShown, which mirrors the settable isOpen flag.
 */
using Lantalia.App.Core.Services;

namespace Lantalia.App.Droid.Services
{
	public class UnknownStatusModalDisplay : IModalDisplay, IFragmentPresent
	{

		public bool isOpen { get; set; }

		#region IModalDisplay

		public bool? IsModalShown => isOpen;

		#endregion



	}
}

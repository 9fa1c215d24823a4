/*
 * Read-only EULA screen. On construction it publishes a LocationChangedMessage carrying the
 * upper-cased localised EULA title, while the base constructor loads the EULA.
 */
using System;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;

using Lantalia.App.Core.Messages;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
	public class EulaReadOnlyViewModel : EulaBaseViewModel
	{
		private readonly IMvxMessenger _mvxMessenger;

		public EulaReadOnlyViewModel()
		{
			_mvxMessenger = Mvx.Resolve<IMvxMessenger>();
			_mvxMessenger.Publish(new LocationChangedMessage("EulaTitle".Local ().ToUpper (), this));
		}
	}
}

/*
 * Error view model whose only addition is setting the inherited AlertMsg to
 * "GenericOpenBrowserMessage".
 */
using Lantalia.App.Core.Messages;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
	public class ErrorNoLocationsViewModel : ErrorViewModelBase
	{
        public ErrorNoLocationsViewModel()
        {
			AlertMsg = "GenericOpenBrowserMessage";
        }

	}
}

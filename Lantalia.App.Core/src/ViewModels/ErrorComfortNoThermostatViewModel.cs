/*
 * Supplies the header and message texts for the comfort error screen about no gateway being bound,
 * with location data inherited from ErrorSystemBaseViewModel.
 */
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorComfortNoThermostatViewModel : ErrorSystemBaseViewModel
    {
        public string ErrorHeaderHeatingNoGatewayBound =>
            LocalStrings.ErrorHeaderHeatingNoGatewayBound;

        public string ErrorMessageHeatingNoGatewayBound =>
            LocalStrings.ErrorMessageHeatingNoGatewayBound;

        public ErrorComfortNoThermostatViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
    }
}

/*
 * Backs a settings page that shows a fixed web page, with an upper-cased localized title set once
 * in the constructor.
 */
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
    public class EcoWattViewModel : SettingsViewModelBase
    {
        public EcoWattViewModel(IBaseIoCContainer baseIoCContainer, IRequestIdService requestIdService) : base(baseIoCContainer, requestIdService)
        {
            Title = LocalStrings.EcoWattsConsumptionAdvice.ToUpper();
        }

        public string Url => "https://www.monecowatt.fr?preview=true";
    }
}

/*
 * Supplies the header and body texts for the comfort error screen about an unknown system, with
 * location data and the support link inherited from ErrorSystemBaseViewModel.
 */
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorComfortUnknownSystemViewModel : ErrorSystemBaseViewModel
    {
        public string ErrorHeaderLocationUnknownSystem =>
            LocalStrings.ErrorHeaderLocationUnknownSystem;

        public string ErrorUnknownSystemText =>
            LocalStrings.ErrorUnknownSystemText;

        public ErrorComfortUnknownSystemViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
    }
}

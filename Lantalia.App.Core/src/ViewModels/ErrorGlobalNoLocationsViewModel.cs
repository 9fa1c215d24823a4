/*
 * Supplies the header, body, add-location and logout texts for the screen shown when the account
 * has no locations, with its behaviour inherited from ErrorViewModelBase.
 */
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorGlobalNoLocationsViewModel : ErrorViewModelBase
    {
        public string ErrorHeaderLocationNoLocationFound =>
            LocalStrings.ErrorHeaderLocationNoLocationFound;

        public string NoLocationsText =>
            LocalStrings.NoLocationsText;

        public string NoLocationsAddLocationText =>
            LocalStrings.NoLocationsAddLocationText;

        public string LeftMenuLogoutCell =>
            LocalStrings.LeftMenuLogoutCell;

        public ErrorGlobalNoLocationsViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
    }
}

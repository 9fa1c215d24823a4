/*
 * Offers a command that resolves the alert service and shows an OK/Cancel/Settings popup from a
 * title key and a message key.
 */
using MvvmCross.Platform;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class LocationUnauthorisedViewModel : LocationErrorBaseViewModel
    {
        public LocationUnauthorisedViewModel() { }

        public MyCommand ClickedLocationSettings
        {
            get
            {
                // A new command is built on each read of the property.
                return new MyCommand(
                    (() => Mvx.Resolve<IAlert>().ShowAlert("GenericOpenInBrowserMessageTitle", "GenericOpenBrowserMessage", AlertPopupType.OKCancelSettings)));
            }
        }
    }
}

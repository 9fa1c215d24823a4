/*
 * Reports demo mode by checking whether the registered authorisation facade's runtime type is
 * exactly the demo AuthorisationFacade; any other implementation, subclasses included, counts as
 * not demo.
 */
using MvvmCross.Platform;
using Lantalia.DataServices.Facades.Demo.AppFacade;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
    public static class DemoDetector
    {
        public static bool IsDemoActive()
        {
            var authorsationFacade = Mvx.Resolve<IAuthorisationFacade>();
            return authorsationFacade.GetType() == typeof (AuthorisationFacade);
        }
    }
}

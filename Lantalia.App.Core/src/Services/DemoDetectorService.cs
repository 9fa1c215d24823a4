/*
 * Reports demo mode only when the registered authorisation facade is exactly the demo
 * AuthorisationFacade type. If no facade is registered, the result is false.
 */
using MvvmCross.Platform;
using Lantalia.DataServices.Facades.Demo.AppFacade;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.Services
{
	public class DemoDetectorService : IDemoDetectorService
	{
		public DemoDetectorService()
		{
		}

		public bool IsDemoActive()
		{
		   return Mvx.CanResolve<IAuthorisationFacade>() && Mvx.Resolve<IAuthorisationFacade>().GetType() == typeof(AuthorisationFacade);
		}
	}
}

/*
 * Error screen whose retry command closes itself and then reloads the root screen.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels
{
	public class ErrorRequestViewModel : ErrorViewModelBase
	{
		public ErrorRequestViewModel()
		{
		}

		public MyCommand ClickedRetry
		{
			get
			{
				return new MyCommand(() =>
					{
						Close(this);

						// Refreshes root view
						ShowViewModel<RootViewModel>();
					});
			}
		}
	}
}

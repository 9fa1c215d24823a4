/*
 * Base for error screens: it gives each screen a toolbar and a localised text source, plus
 * commands to raise a support alert or log out. Subclasses can change AlertTitle, AlertMsg and
 * AlertType to change the alert the support command shows.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Services;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.ViewModels
{
	public class ErrorViewModelBase : BaseViewModel
	{

		protected string AlertTitle = "GenericOpenInBrowserMessageTitle";
		protected string AlertMsg = "GenericOpenBrowserMessage";
		protected AlertPopupType AlertType = AlertPopupType.OKCancelSupportLink;
		
		private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
		
		public ErrorViewModelBase()
		{
			ToolbarViewModel = new ToolbarViewModel();
		}

		public ErrorViewModelBase(IBaseIoCContainer baseServiceContainer)
			: base(baseServiceContainer)
		{
			ToolbarViewModel = new ToolbarViewModel();
		}

		public ToolbarViewModel ToolbarViewModel { get; set; }

		public LanguageTextSource TextSource
		{
			get
			{
				return _textSource;
			}
		}

		public MyCommand ClickedSupportLink
		{
			get
			{
				return new MyCommand(() =>
				{
					// IAlert is resolved each time the command runs rather than held in a field.
					Mvx.Resolve<IAlert>().ShowAlert(AlertTitle, AlertMsg, AlertType);
				});
			}
		}

		public virtual System.Windows.Input.ICommand ClickedLogout
		{
			get
			{
				return new MyCommand(() =>
				{
					// The error screen is closed before the login screen is shown.
					Close(this);

					ShowViewModel<LoginViewModel>();
				});
			}
		}
	}
}

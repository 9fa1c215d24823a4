/*
 * A menu entry view model with a text caption and a press command that writes the caption to the
 * MvvmCross trace log.
 */
namespace Lantalia.App.Core.ViewModels
{
	using MvvmCross.Platform.Platform;
	using MvvmCross.Core.ViewModels;
    using Jallavik.Localisation;

    public class LocationMenuItem: MvxViewModel
	{

		public string Caption { get; set; }
		
		public IMvxCommand ItemPressed
		{
			get
			{
				// A new command instance is created on every read of ItemPressed.
				return new MvxCommand(
					() => 
					{
                        MvxTrace.Trace("LocationMenuItem.ItemPressed - {0}", Caption);

                        if (Caption == LanguageExtensions.Local("LocationAwayQuickMode").ToUpper())
                        {
                        }
                    });
			}
		}

	}
}

/*
 * An MvvmCross activity that inflates the item layout, then looks up four text labels and gives
 * each a typeface taken from the font service in the Mvx container. The title, body and details
 * use the light font and the section title the bold one. Start and stop only add trace logging
 * after the base call.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;
using MvvmCross.Droid.Support.V4;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    public class ItemView : MvxActivity
    {
		protected override void OnCreate(Bundle bundle)
        {
			base.OnCreate(bundle);
			// The layout must be set before the FindViewById calls below, otherwise they have no
			// views to look up.
			this.SetContentView(Resource.Layout.view_item);

			var fontService = Mvx.Resolve<IFontService>();

			var lblTitle = this.FindViewById<TextView>(Resource.Id.LblTitle);
			var lblText = this.FindViewById<TextView>(Resource.Id.LblText);
			var lblSectionTitle = this.FindViewById<TextView>(Resource.Id.LblSectionTitle);
			var lblDetailsText = this.FindViewById<TextView>(Resource.Id.LblDetailsText);

			fontService.SetFont(lblTitle, fontService.LightFont);
			fontService.SetFont(lblText, fontService.LightFont);
			fontService.SetFont(lblSectionTitle, fontService.BoldFont);
			fontService.SetFont(lblDetailsText, fontService.LightFont);
		}

        protected override void OnStart()
        {
			base.OnStart();
			Core.Helpers.LoggerHelper.TraceView();
		}

        protected override void OnStop()
        {
			base.OnStop();
			Core.Helpers.LoggerHelper.TraceView();
		}
	}
}

using System.Diagnostics;
using System.Threading;
using AndroidHUD;
using Jallavik.Plugins.Hud;
using Jallavik.Plugins.Hud.Droid;
using Xunit;

namespace Tests.Android
{
	public class HudTests
	{
		/// <summary>
		/// A success dismiss keeps the HUD up with the success icon and status for a second, ignores
		/// a plain dismiss meanwhile, then closes it.
		/// </summary>
		[Fact]
		public void SuccessDismissShowsTheIconThenCloses()
		{
			var hud = new Hud();
			IHud app = hud;
			app.Show("Saving");
			Assert.True(hud.IsDisplaying());

			app.Dismiss("Saved", DismissType.Success);
			app.Dismiss();

			var dialog = AndHUD.Shared.CurrentDialog;
			Assert.True(hud.IsDisplaying());
			Assert.Equal("Saved", dialog.FindViewById<global::Android.Widget.TextView>(Resource.Id.textViewStatus).Text);
			Assert.Equal(Resource.Drawable.ic_successstatus, dialog.FindViewById<global::Android.Widget.ImageView>(Resource.Id.loadingProgressImage).ImageResource);

			var clock = Stopwatch.StartNew();
			while (hud.IsDisplaying() && clock.ElapsedMilliseconds < 5000)
				Thread.Sleep(50);
			Assert.False(hud.IsDisplaying());
			Assert.InRange(clock.ElapsedMilliseconds, 500, 5000);
		}
	}
}

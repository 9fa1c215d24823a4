/*
 * List adapter for alert recipient rows: after the base adapter builds or reuses a row view, it
 * applies the regular font to that row's name label.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid
{
	internal class AlertRecipientsItemAdapter : MvxAdapter
	{
		public AlertRecipientsItemAdapter(Context context) : base(context)
		{
		}

		public AlertRecipientsItemAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
		{
		}

		/// <summary>
		/// Runs for every row shown, recycled ones included, so the font is set again each time;
		/// the row template must contain a TextView with the name id.
		/// </summary>
		protected override View GetView(int position, View convertView, ViewGroup parent, int templateId)
		{
			var view = base.GetView(position, convertView, parent, templateId);
			var fontService = Mvx.Resolve<IFontService>();

			fontService.SetFont(view.FindViewById<Android.Widget.TextView>(Resource.Id.name), fontService.RegularFont);

			return view;
		}
	}

}

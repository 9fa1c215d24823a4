/*
 * An MvvmCross fragment with no behaviour of its own; creation simply defers to
 * MvxFragment.OnCreate.
 */
using MvvmCross.Droid.Support.V4;
using Android.Views;
using Android.Widget;
using Android.OS;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Jallavik.Localisation;

namespace Lantalia.App.Droid
{
	public class SelectableButtonView : MvxFragment
	{
		public SelectableButtonView ()
		{
		}

		public override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

		}
	}
}

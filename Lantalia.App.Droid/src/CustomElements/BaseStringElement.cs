/*
 * Puts the app's regular font on the label and value text of a CrossUI string element after the
 * base element has built its view. The font service is resolved from the MvvmCross container each
 * time a view is built.
 */
using Android.OS;
using CrossUI.Droid.Dialog.Elements;
using MvvmCross.Binding.BindingContext;
using Android.Util;
using Android.Content;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.CustomElements
{
    public class BaseStringElement : StringElement
    {
        public BaseStringElement(string labelText, string valueText, string layoutElement)
            :base(labelText, valueText, layoutElement)
        { }

        protected override View GetViewImpl(Context context, ViewGroup parent)
        {
            var v = base.GetViewImpl(context, parent);
            // Either TextView lookup returns null when the layout has no view with that id, so
            // each font call has its own guard.
            var label = v.FindViewById<TextView>(Resource.Id.label);
            var fontService = Mvx.Resolve<IFontService>();
            if (label != null)
            {
                fontService.SetFont(label, fontService.RegularFont);
            }
            var value = v.FindViewById<TextView>(Resource.Id.detail);
            if (value != null)
            {
                fontService.SetFont(value, fontService.RegularFont);
            }
            return v;
        }
    }
}

/*
 * Draws a dialog section header from its own layout, showing the text given at construction in the
 * semibold font. It also carries an MvvmCross binding context, exposes that context's data
 * context, and clears its bindings on dispose.
 */
using Android.OS;
using Android.Views;
using CrossUI.Droid.Dialog.Elements;
using MvvmCross.Binding.BindingContext;
using Android.Content;
using Android.Widget;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.CustomElements
{
    public class HeadingSection : Section
    {
        private readonly string _headerText;

        public HeadingSection(string headerText)
        {
            _headerText = headerText;
        }

        // Override and create the view we want
        protected override View GetViewImpl(Context context, ViewGroup parent)
        {
            // The inflater comes from the section's own Context property, not from the context
            // argument, and the layout is inflated with no parent.
            var inflater = ((LayoutInflater)Context.GetSystemService(Context.LayoutInflaterService));
            var view = inflater.Inflate(Resource.Layout.headingSectionView, null);

            var header = view.FindViewById<TextView>(Resource.Id.heading_title);

            if (header != null)
            {
                header.Text = _headerText;
                var fontService = Mvx.Resolve<IFontService>();
                fontService.SetFont(header, fontService.SemiBoldFont);
            }

            return view;
        }

        public IMvxBindingContext BindingContext { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.BindingContext.ClearAllBindings();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// BindingContext must be assigned before DataContext is read or written, because both
        /// accessors go straight through it, and Dispose uses it too.
        /// </summary>
        public virtual object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }
}

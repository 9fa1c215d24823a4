/*
 * Defines a CrossUI string row that binds to an alert list item view model. Its caption shows the
 * view model itself, and selecting the row runs the view model's ShowCommand. The binding context
 * is created in the constructor, the bindings wait until a DataContext is set, and they are
 * cleared on disposal.
 */
using MvvmCross.Platform.Core;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.ViewModels;
using CrossUI.Droid.Dialog.Elements;


namespace Lantalia.App.Droid.CustomElements
{
    public class CustomAlertStringElement : StringElement, IBindableElement, IMvxBindingContextOwner
    {
        public CustomAlertStringElement()
            : base(null, null, null)
        {
            Caption = string.Empty;
            Value = string.Empty;

            // The binding context has to exist before DelayBind and before any DataContext access,
            // because DataContext reads and writes through it.
            this.CreateBindingContext();

            this.DelayBind(() =>
            {

                var set =
                    this.CreateBindingSet<CustomAlertStringElement, AlertListItemViewModel>();
                // The view model has no caption of its own: the row shows its text, ToString.
                set.Bind().For(me => me.Caption).To(vm => vm);
                set.Bind().For(me => me.SelectedCommand).To(vm => vm.ShowCommand);
                set.Apply();
            });
        }

        public IMvxBindingContext BindingContext { get; set; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared only on an explicit Dispose, not when disposal comes from a
                // finalizer.
                BindingContext.ClearAllBindings();
            }

            base.Dispose(disposing);
        }

        public virtual object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

    }
}

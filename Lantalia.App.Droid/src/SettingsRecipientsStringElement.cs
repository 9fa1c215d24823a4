/*
 * A CrossUI string element whose caption shows the alert recipients count, turned into text by the
 * "RecipientsString" value converter. The constructor creates the element's own binding context
 * and defers the binding with DelayBind until a data context arrives, so the element can exist
 * before its SettingsAlertRecipientsViewModel. Disposing clears those bindings.
 */
using System;
using Android.App;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings.Target;
using CrossUI.Droid.Dialog.Elements;
using Jallavik.Localisation;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.CustomElements;

namespace Lantalia.App.Droid
{
    public class SettingsRecipientsStringElement: StringElement, IBindableElement
    {
        public SettingsRecipientsStringElement():base(null,null,null)
        {
            // The base receives nulls, so caption and value are set to empty strings at once and
            // never show null before the binding fills them.
            this.Caption = string.Empty;
            this.Value = string.Empty;
            this.CreateBindingContext();
            this.DelayBind(() =>
                                {
                                    var set = this.CreateBindingSet<SettingsRecipientsStringElement, SettingsAlertRecipientsViewModel>();
                                    set.Bind().For(me => me.Caption).To(vm => vm.Recipients.Count).WithConversion("RecipientsString",
                                                                                                                                           null);
                                    set.Apply();
                                });
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Bindings are cleared only on explicit disposal, not when called from a
                // finalizer.
                this.BindingContext.ClearAllBindings();
            }
            base.Dispose(disposing);
        }
        #region IBindableString Members

        /// <summary>
        /// Both accessors forward to BindingContext, which the constructor creates, so they must
        /// not be used on an instance built another way.
        /// </summary>
        public virtual object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }

        public IMvxBindingContext BindingContext { get; set; }
        #endregion
    }
}

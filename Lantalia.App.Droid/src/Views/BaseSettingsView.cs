/*
 * Gives settings views a strongly typed view model and an inline binding target, on top of the
 * untyped BaseSettingsView they extend.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Core.ViewModels;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using static MvvmCross.Binding.Droid.BindingContext.MvxBindingContextOwnerExtensions;

namespace Lantalia.App.Droid.Views
{
    public abstract class BaseSettingsView<TViewModel> : BaseSettingsView,IMvxAndroidView<TViewModel>
        where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get { return (TViewModel)base.ViewModel; }
            set { base.ViewModel = value; }
        }

        protected MvxInlineBindingTarget<TViewModel> Target { get; set; }

        protected override void OnCreate(Android.OS.Bundle bundle)
        {
            base.OnCreate(bundle);
            // Created only after base.OnCreate, so Target is null until then and subclasses must
            // bind after calling this OnCreate.
            Target = this.CreateInlineBindingTarget<TViewModel>();   
        }
    }
}

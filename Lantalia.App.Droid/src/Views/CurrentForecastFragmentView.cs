/*
 * Shows the current forecast in an MvvmCross fragment. It inflates a bound layout, then applies
 * regular or semi-bold fonts from a resolved font service to nine text views, and then asks its
 * view model to finish setup. Resume and pause switch the view model's IsVisible flag, and start
 * and stop write view trace log entries.
 */
namespace Lantalia.App.Droid.Views
{
    using Android.Content.PM;
    using Android.OS;
    using Android.Runtime;
    using Android.Views;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Binding.Droid.BindingContext;
    using MvvmCross.Droid.Support.V4;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Exceptions;
    using Lantalia.App.Core.Helpers;
    using Lantalia.App.Core.ViewModels;
    using Lantalia.App.Droid.Services;

    [Register("lantalia.app.droid.views.CurrentForecastFragmentView")]
    public class CurrentForecastFragmentView : MvxFragment
    {
        /// <summary>
        /// Hides the base property with a typed one. The as cast yields null when the bound view
        /// model is of another type, and the setter passes any value straight to the base.
        /// </summary>
        public new CurrentForecastViewModel ViewModel
        {
            get { return base.ViewModel as CurrentForecastViewModel; }
            set { base.ViewModel = value; }
        }

        public override global::Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is discarded. BindingInflate builds the layout with MvvmCross
            // bindings against this fragment's binding context, and with a null parent the root is
            // not attached to the container, which the fragment host does itself.
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.View_CurrentForecast, null);

            return view;
        }

        public override void OnViewCreated(global::Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Fonts are set here rather than in OnCreateView because the view hierarchy exists by
            // now. The temperature, low, high and UV index views get the semi-bold font, and the
            // others get the regular one.
            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.dayTV), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.descriptionTV), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.temperatureTV), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.lowTempTV), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.highTempTV), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.lowTempDegreeTV), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.highTempDegreeTV), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.uvIndexTV), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<global::Android.Widget.TextView>(Resource.Id.uvIndexDescriptionTV), fontService.RegularFont);

            // PostInit runs after the fonts are applied, once for each created view, so it runs
            // again whenever the fragment's view is recreated.
            ViewModel.PostInit();
        }

        public override void OnResume()
        {
            base.OnResume();
            // IsVisible is true only between OnResume and OnPause.
            ViewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }

        public override void OnStart()
        {
            base.OnStart();

            LoggerHelper.TraceView();
        }

        public override void OnStop()
        {
            base.OnStop();

            LoggerHelper.TraceView();
        }
    }
}

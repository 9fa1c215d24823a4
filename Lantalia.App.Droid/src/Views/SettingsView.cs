/*
 * Settings fragment that inflates its layout through MvvmCross binding, so the layout's bindings
 * attach to the SettingsViewModel. Once the view exists, it gives the header the semi-bold font
 * and four labels the regular font. It then picks a building or home icon from the view model's
 * location type.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Droid.Services;
using Android.Runtime;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Platform;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{    
    /// <summary>
    /// Register fixes the Java class name that Android uses for this fragment, for example when a
    /// layout names it or the system restores it.
    /// </summary>
    [Register("lantalia.app.droid.views.SettingsView")]
    public class SettingsView : MvxFragment
    {
        public new SettingsViewModel ViewModel
        {
            get => base.ViewModel as SettingsViewModel;
            set => base.ViewModel = value;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // With null as the parent, the layout is inflated without being attached to the
            // container; the fragment adds the returned view itself.
            return this.BindingInflate(Resource.Layout.fragment_settings, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.text_header_title), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textLocationAddress), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textEndPresenceDateTime), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.textStatusMetadataNote), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.buildingNameLabel), fontService.RegularFont);

            var locationType = ViewModel.LocationType;
            // TypeOfBuilding.Building shows the building icon; every other value gets the home
            // icon.
            view.FindViewById<ImageView>(Resource.Id.buildingIcon).SetImageResource(locationType == TypeOfBuilding.Building ? Resource.Drawable.filled_location_filled_building48_px : Resource.Drawable.filled_location_home48_px);
        }
    }
}

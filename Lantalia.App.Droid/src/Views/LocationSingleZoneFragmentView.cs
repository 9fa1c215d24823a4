/*
 * Shows one location's single-zone screen and keeps its temperature gradient and the view model's
 * heat and cool targets in step in both directions: bindings push the view model values into the
 * gradient, and TemperatureGradientChangedMessage pushes gradient changes back into the view
 * model. Tapping set-room-temperature first asks the view model whether to warn; if not, it starts
 * the host activity's animation, and OnEnlargeAnimationEnd then navigates. The schedule button
 * belongs to the activity's view tree, so the fragment binds it once per start, attaches its click
 * handler on resume and detaches it on pause and destroy. Resume also registers a dialog host for
 * three dialog view models, and destroy unregisters it, drops the messenger subscription and
 * closes the view model.
 */
using System;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Converters;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models;
using MvvmCross.Binding;
using MvvmCross.Platform.Converters;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Droid.Support.V4;
using Android.Content.PM;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, NoHistory = false)]
    public class LocationSingleZoneFragmentView : MvxFragment, ILeftMenuViewAnimationListener
    {
        /// <summary>
        /// Resolved in OnCreateView and kept so OnDestroy can remove the subscription held by the
        /// token below.
        /// </summary>
        private IMvxMessenger _mvxMessenger;
        private MvxSubscriptionToken _temperatureGradientChangedMessageToken;
        private ILocationSettings _locationSettings;
        private IFontService _fontService;
        /// <summary>
        /// Found through RootView, so it sits outside this fragment's own layout and stays on
        /// screen after the fragment is paused.
        /// </summary>
        private ImageView _scheduleButton;
        /// <summary>
        /// Created on the first resume, reused on later resumes, and unregistered from the fragment
        /// presenter in OnDestroy.
        /// </summary>
        private MvxDialogFragmentHost _dialogFragmentHost = null;
        /// <summary>
        /// The same delegate instance has to be used for += and -=; a new lambda would not match
        /// the one attached, so it would never be detached.
        /// </summary>
        private EventHandler _onClick = null;

        public LocationSingleZoneViewModel ViewModel
        {
            get { return base.ViewModel as LocationSingleZoneViewModel; }
        }

        /// <summary>
        /// Stops the schedule button binding from being applied more than once per start; OnStop
        /// sets it back to true so the next OnViewCreated binds again.
        /// </summary>
        private Boolean _allowOnce = true;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);


            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            // Delivered on the main thread because the handler sets view model properties that
            // drive bound views.
            _temperatureGradientChangedMessageToken = _mvxMessenger.SubscribeOnMainThread<TemperatureGradientChangedMessage>(TemperatureGradientChanged);

            _locationSettings = Mvx.Resolve<ILocationSettings>();

            var view = this.BindingInflate(Resource.Layout.fragment_location_single_zone, null);

            _fontService = Mvx.Resolve<IFontService>();

            var switchModeSystemModeTV = view.FindViewById<TextView>(Resource.Id.switch_mode_system_mode);
            var holidayModeSystemModeTV = view.FindViewById<TextView>(Resource.Id.holiday_mode_system_mode);
            var comfortHeatButton = view.FindViewById<TextView>(Resource.Id.comfort_heat_button);
            var currentTempModeTV = view.FindViewById<TextView>(Resource.Id.current_temp_mode);
            var comfortCoolButton = view.FindViewById<TextView>(Resource.Id.comfort_cool_button);
            var currentHumidityModeTV = view.FindViewById<TextView>(Resource.Id.current_humidity_mode);
            var hotWaterConstantTV = view.FindViewById<TextView>(Resource.Id.water_status_constant);

            _fontService.SetFont(switchModeSystemModeTV, _fontService.RegularFont);
            _fontService.SetFont(holidayModeSystemModeTV, _fontService.RegularFont);
            _fontService.SetFont(comfortHeatButton, _fontService.SemiBoldFont);
            _fontService.SetFont(comfortCoolButton, _fontService.SemiBoldFont);
            _fontService.SetFont(currentTempModeTV, _fontService.RegularFont);
            _fontService.SetFont(currentHumidityModeTV, _fontService.RegularFont);
            _fontService.SetFont(hotWaterConstantTV, _fontService.RegularFont);


            // For the left menu to animate, we run this code
            var setRoomTemperatureButtonSingle = view.FindViewById(Resource.Id.single_zone_set_room_temperature);

            // The handler is async, so the view model's check can finish before the animation
            // decision is made.
            setRoomTemperatureButtonSingle.Click += async (sender, args) =>
            {
                // Warn and RETURN (we only care about side effects) if there is an issue setting the temperature
                if (!await ViewModel.WarnIfSetRoomTemperatureUnavailable())
                {
                    // Setup Animation End Action
                    ((LeftMenuView)Activity).AnimationListener = this;
                    ((LeftMenuView)Activity).RunSetTempTransitionAnimation1(true);
                }
            };

            var temperatureGradientViews = view.FindViewById<TemperatureGradientView>(Resource.Id.ZoneIntroTemperatureGradientView);

            // The two converters choose which target the gradient shows: Hold or UntilNextEvent
            // sets ShowTemperature1Only (heat), Permanent sets ShowTemperature2Only (cool), and
            // any other quick action leaves both false.
            var set = this.CreateInlineBindingTarget<LocationSingleZoneViewModel>();
            (temperatureGradientViews).Bind(set, v => v.Temperature1, vm => vm.TargetHeatTemperature);
            (temperatureGradientViews).Bind(set, v => v.Temperature2, vm => vm.TargetCoolTemperature);
            (temperatureGradientViews).Bind(set, v => v.ShowTemperature1Only, vm => vm.QuickActionType, new QuickActionShowTemperature1OnlyValueConverter());
            (temperatureGradientViews).Bind(set, v => v.ShowTemperature2Only, vm => vm.QuickActionType, new QuickActionShowTemperature2OnlyValueConverter());

            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume; the host is built only once, but the three view model
            // registrations are repeated each time.
            RegisterDialogFragments();


            // Set to true here and back to false in OnPause, so it matches whether the fragment is
            // in the resumed state.
            ViewModel.IsVisible = true;
            if (_scheduleButton != null)
            {
                // Attaches the handler again after OnPause removed it; _onClick is set in
                // OnViewCreated, which runs before the first resume.
                _scheduleButton.Click += _onClick;
                // Restored from IsUnprogrammable, matching what the binding shows.
                _scheduleButton.Visibility = ViewModel.IsUnprogrammable ? ViewStates.Gone : ViewStates.Visible;
            }
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _onClick = async (sender, args) =>
            {
                await ViewModel.ShowScheduleDetailView();
            };

            // Searched from the root view because the button lives in the activity layout, not in
            // the layout inflated by this fragment.
            _scheduleButton = view.RootView.FindViewById<ImageView>(Resource.Id.schedule_button);

            // Hide the button if the location is unprogrammable
            if (_scheduleButton != null && _allowOnce)
            {
                var set = this.CreateBindingSet<LocationSingleZoneFragmentView, LocationSingleZoneViewModel>();
                // NotVisibleConverter turns IsUnprogrammable into a visibility, so the button is
                // hidden while the location can't be programmed.
                set.Bind(_scheduleButton).For(b => b.Visibility).To(vm => vm.IsUnprogrammable).WithConversion(new NotVisibleConverter());
                set.Apply();
                _allowOnce = false;
            }
        }

        public override void OnPause()
        {
            base.OnPause();

            ViewModel.IsVisible = false;

            if (_scheduleButton != null)
            {
                // Hides the shared button while this fragment is paused; OnResume shows it again
                // based on IsUnprogrammable.
                _scheduleButton.Visibility = ViewStates.Invisible;
                _scheduleButton.Click -= _onClick;
            }
        }

        public override void OnDestroy()
        {
            if (_dialogFragmentHost != null)
            {
                Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
            }

            // HasSubscriptionsFor counts every subscriber to this message type, not just this
            // fragment's token.
            if (_mvxMessenger.HasSubscriptionsFor<TemperatureGradientChangedMessage>())
            {
                _mvxMessenger.Unsubscribe<TemperatureGradientChangedMessage>(_temperatureGradientChangedMessageToken);
                _temperatureGradientChangedMessageToken = null;
            }

            if (_scheduleButton != null)
            {
                _scheduleButton.Click -= _onClick;
                _scheduleButton.Visibility = ViewStates.Invisible;
            }

            // Runs before base.OnDestroy so that the view model is closed before the fragment
            // finishes tearing down.
            ViewModel.CloseView();

            base.OnDestroy();
        }

        public void TemperatureGradientChanged(TemperatureGradientChangedMessage obj)
        {
            // Temperature1 feeds the heat target and Temperature2 the cool target, the reverse
            // direction of the gradient bindings set in OnCreateView.
            ViewModel.TargetHeatTemperature = obj.Temperature1;
            ViewModel.TargetCoolTemperature = obj.Temperature2;
        }

        public override void OnStop()
        {
            base.OnStop();

            // Lets the schedule button binding be applied again the next time the view is created.
            _allowOnce = true;
        }



        #region Animation End Action

        public void OnEnlargeAnimationEnd()
        {
            // Called back by LeftMenuView after the animation started from the
            // set-room-temperature click.
            ViewModel.NavigateToSetRoomTemperature();
        }

        #endregion

        private void RegisterDialogFragments()
        {
            var fragmentPresenter = Mvx.Resolve<IFragmentPresenter>();

            if (_dialogFragmentHost == null)
            {
                _dialogFragmentHost = new MvxDialogFragmentHost(Activity, Activity.SupportFragmentManager);
            }

            // Dialogs for these three view models are shown through this fragment's dialog host.
            fragmentPresenter.Register(typeof(SetTemperatureViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(SetHotWaterViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(StringPickerRadioViewModel), _dialogFragmentHost);
        }
    }

    /// <summary>
    /// Gives the last row of the quick action grid its own view type and layout, so it is not
    /// recycled with ordinary rows.
    /// </summary>
    public class QuickActionGridAdapter : MvxAdapter
    {
        public QuickActionGridAdapter(Android.Content.Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        public override int GetItemViewType(int position)
        {
            // With Count 4, positions 0 to 2 get type 0 and position 3 gets type 1, which is why
            // ViewTypeCount is 2.
            if (position == Count - 1)
            {
                return 1;
            }
            return 0;
        }

        public override int ViewTypeCount
        {
            get { return 2; }
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // The template passed in is always replaced; the bottom layout is used only when
            // ItemsSource is a List<ComfortSystemModeModel> and the item is the same object as its
            // last element.
            templateId = Resource.Layout.quick_action_list_item_zone;

            var modes = ItemsSource as List<ComfortSystemModeModel>;
            if (modes != null && source == modes.LastOrDefault())
            {
                templateId = Resource.Layout.quick_action_list_bottom_item_zone;
            }

            return base.GetBindableView(convertView, source, templateId);
        }
    }

    public class QuickActionShowTemperature1OnlyValueConverter : MvxValueConverter<QuickActionType, bool>
    {
        protected override bool Convert(QuickActionType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True for Hold and UntilNextEvent, so that the gradient shows only the heat
            // temperature.
            return value == QuickActionType.Hold || value == QuickActionType.UntilNextEvent;
        }
    }

    public class QuickActionShowTemperature2OnlyValueConverter : MvxValueConverter<QuickActionType, bool>
    {
        protected override bool Convert(QuickActionType value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // True only for Permanent, so that the gradient shows only the cool temperature.
            return value == QuickActionType.Permanent;
        }
    }
}

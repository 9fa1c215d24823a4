/*
 * Shows one heat or cool temperature dial inside either the set-temperature screen or the schedule
 * switch-point screen. NewInstance stores both choices in the argument Bundle. OnCreateView
 * inflates the layout and registers the fragment as the dial's listener. OnViewCreated reads the
 * arguments back and binds the dial and gradient to the host activity's view model. When the user
 * moves the dial, TemperatureChanged writes the value to the matching property and shows the
 * activity's reset button. The host activity must be of the type named by the containing view
 * type, because both paths cast Activity to it directly.
 */
using System;
using Android.OS;
using Android.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Gives the fragment a fixed Java class name, so Android can find and recreate it by that
    /// name.
    /// </summary>
    [Android.Runtime.Register("lantalia.app.droid.views.SetTemperatureNAWidgetFragmentView")]
    public class SetTemperatureNAWidgetFragmentView : MvxFragment, ISetTemperatureWidgetListener
    {
        /// <summary>
        /// Holds the enum's default value until OnViewCreated reads it from Arguments.
        /// </summary>
        private SetTempPagerAdapter.ContainingViewType containingViewType;

        /// <summary>
        /// True selects the heat properties and false the cool ones; it stays true when Arguments
        /// is null.
        /// </summary>
        private bool _isHeatTemperature = true;

        private TemperatureGradientView _temperatureGradientView;

        private SetTemperatureWidget _setTemperatureWidget;

        /// <summary>
        /// The enum is stored as its member name, such as "SetTemperatureView", and parsed back
        /// with Enum.Parse in OnViewCreated.
        /// </summary>
        public static SetTemperatureNAWidgetFragmentView NewInstance(bool isHeatTemperature, SetTempPagerAdapter.ContainingViewType containingViewType)
        {
            var fragment = new SetTemperatureNAWidgetFragmentView();

            var args = new Bundle();
            args.PutBoolean("IsHeatTemperature", isHeatTemperature);
            args.PutString("containingViewType", containingViewType.ToString());
            fragment.Arguments = args;

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // BindingInflate attaches any bindings declared in the layout to this fragment's
            // binding context; the layout is not attached to container here.
            var view = this.BindingInflate(Resource.Layout.view_fragment_set_temperature_na_widget, null);

            _temperatureGradientView = view.FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView);
            // The gradient animates each new value instead of jumping to it.
            _temperatureGradientView.AnimateChanges = true;
            _setTemperatureWidget = view.FindViewById<SetTemperatureWidget>(Resource.Id.setTemperatureWidget);
            // Dial moves reach TemperatureChanged below through this listener.
            _setTemperatureWidget.TemperatureListener = this;

            return view;
        }
       
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Without arguments, both fields keep their defaults and the switch below picks
            // whichever case matches the default enum value.
            if (Arguments != null)
            {
                _isHeatTemperature = Arguments.GetBoolean("IsHeatTemperature");
                // Enum.Parse throws if the stored string is null or is not a member name of
                // ContainingViewType.
                containingViewType = (SetTempPagerAdapter.ContainingViewType)Enum.Parse(typeof(SetTempPagerAdapter.ContainingViewType), Arguments.GetString("containingViewType"));
            }

            // Only one of these targets is created, depending on the case taken below.
            MvxInlineBindingTarget<SetTemperatureViewModel> setTemperatureViewModelSet;
            MvxInlineBindingTarget<ScheduleAddEditSwitchPointViewModel> scheduleAddEditSwitchPointViewModelSet;

            switch (containingViewType)
            {
                case SetTempPagerAdapter.ContainingViewType.SetTemperatureView:
					// The binding target is the activity's SetTemperatureViewModel, not the
					// fragment's own view model, so the dial edits the screen's shared state.
					setTemperatureViewModelSet = this.CreateInlineBindingTarget<SetTemperatureViewModel>((SetTemperatureView)Activity);
					
					if (_isHeatTemperature)
                    {
                        _setTemperatureWidget.TargetTemperatureText = LocalStrings.HeatTargetTemperature;
						
						// The gradient and the dial's CurrentTemp follow the same target property,
						// so they move together; LowTemp and HighTemp bound below set the dial's
						// range.
						_temperatureGradientView.Bind(setTemperatureViewModelSet, v => v.Temperature1, vm => vm.TargetHeatTemperature);
						_setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.CurrentTemp, vm => vm.TargetHeatTemperature);
                        _setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.LowTemp, vm => vm.MinHeatSetPoint);
                        _setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.HighTemp, vm => vm.MaxHeatSetPoint);
                    }
                    else
                    {
                        _setTemperatureWidget.TargetTemperatureText = LocalStrings.CoolTargetTemperature;
						
                        _temperatureGradientView.Bind(setTemperatureViewModelSet, v => v.Temperature1, vm => vm.TargetCoolTemperature);
                        _setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.CurrentTemp, vm => vm.TargetCoolTemperature);
                        _setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.LowTemp, vm => vm.MinCoolSetPoint);
                        _setTemperatureWidget.Bind(setTemperatureViewModelSet, v => v.HighTemp, vm => vm.MaxCoolSetPoint);
                    }
                    
                    // Any other ContainingViewType value falls out of the switch with nothing
                    // bound.
                    return;

                case SetTempPagerAdapter.ContainingViewType.ScheduleAddEditSwitchPointView:
                    // Same pattern as above, but bound to the switch point's own heat or cool
                    // temperature.
                    scheduleAddEditSwitchPointViewModelSet = this.CreateInlineBindingTarget<ScheduleAddEditSwitchPointViewModel>((ScheduleAddEditSwitchPointView)Activity);
                    
					if (_isHeatTemperature)
                    {
                        _setTemperatureWidget.TargetTemperatureText = LocalStrings.HeatTargetTemperature;
						
						_temperatureGradientView.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.Temperature1, vm => vm.SwitchPointHeatTemperature);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.CurrentTemp, vm => vm.SwitchPointHeatTemperature);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.LowTemp, vm => vm.MinHeatSetPoint);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.HighTemp, vm => vm.MaxHeatSetPoint);
                    }
                    else
                    {
                        _setTemperatureWidget.TargetTemperatureText = LocalStrings.CoolTargetTemperature;
						
						_temperatureGradientView.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.Temperature1, vm => vm.SwitchPointCoolTemperature);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.CurrentTemp, vm => vm.SwitchPointCoolTemperature);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.LowTemp, vm => vm.MinCoolSetPoint);
						_setTemperatureWidget.Bind(scheduleAddEditSwitchPointViewModelSet, v => v.HighTemp, vm => vm.MaxCoolSetPoint);
                    }
                    
                    return;
            }
        }

        #region [ISetTemperatureWidgetListener]

        /// <summary>
        /// Receives the value chosen on the dial and writes it to the property that the dial's
        /// CurrentTemp is bound to.
        /// </summary>
        public void TemperatureChanged(double temperature)
        {
            switch (containingViewType)
            {
                case SetTempPagerAdapter.ContainingViewType.SetTemperatureView:
                    // Throws InvalidCastException if the host activity is not a
                    // SetTemperatureView.
                    var viewModel = ((SetTemperatureView)Activity).ViewModel;
                    ((SetTemperatureView)Activity).UpdateResetTemperatureButtonVisibility(true);
                    // The activity's reset button is made visible on every change, before the new
                    // value is stored.
                    if (_isHeatTemperature)
                    {
                        viewModel.TargetHeatTemperature = temperature;
                    }
                    else
                    {
                        viewModel.TargetCoolTemperature = temperature;
                    }
                    break;

                case SetTempPagerAdapter.ContainingViewType.ScheduleAddEditSwitchPointView:
                    // Same cast rule: the host activity must be a ScheduleAddEditSwitchPointView.
                    var switchViewModel = ((ScheduleAddEditSwitchPointView)Activity).ViewModel;
                    ((ScheduleAddEditSwitchPointView)Activity).UpdateResetTemperatureButtonVisibility(true);
                    if (_isHeatTemperature)
                    {
                        switchViewModel.SwitchPointHeatTemperature = temperature;
                    }
                    else
                    {
                        switchViewModel.SwitchPointCoolTemperature = temperature;
                    }
                    break;
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // Uses the fragment's own ViewModel; the is-check skips the flag when it is null or
            // not a BaseViewModel.
            if (this.ViewModel is BaseViewModel) (this.ViewModel as BaseViewModel).IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            if (this.ViewModel is BaseViewModel) (this.ViewModel as BaseViewModel).IsVisible = false;
        }

        /// <summary>
        /// Touch start and end need no handling here; the empty bodies only satisfy
        /// ISetTemperatureWidgetListener.
        /// </summary>
        public void BeganTouchOnWidget()
        {
        }

        public void EndedTouchOnWidget()
        {
        }

        #endregion
    }
}

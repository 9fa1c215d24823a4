/*
 * Shows the temperature gradient page inside a set-temperature pager and binds it to whichever
 * activity hosts the pager. NewInstance saves the host kind as an enum name in the arguments
 * bundle, and OnViewCreated parses it back. The fragment then binds the gradient's two
 * temperatures and the target text to that activity's view model through the activity's inline
 * binding target. After binding it sets fonts and the localized label, and resume and pause toggle
 * IsVisible on the fragment's own view model.
 */
using System;

using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Droid.Support.V4;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Android.Widget;

namespace Lantalia.App.Droid.Views
{
    [Register("lantalia.app.droid.views.SetTemperatureNAGradientFragmentView")]
    public class SetTemperatureNAGradientFragmentView : MvxFragment
    {
        /// <summary>
        /// Stays at the enum's default value when Arguments is null, and is then matched against
        /// the switch cases like any other value.
        /// </summary>
        SetTempPagerAdapter.ContainingViewType containingViewType;
        public static SetTemperatureNAGradientFragmentView NewInstance(SetTempPagerAdapter.ContainingViewType containingViewType)
        {
            var fragment = new SetTemperatureNAGradientFragmentView();
                var args = new Bundle();
                // The value is stored by name through ToString, and Enum.Parse turns it back into
                // the enum in OnViewCreated.
                args.PutString("containingViewType", containingViewType.ToString());
                fragment.Arguments = args;
            return fragment;
        }
        public SetTemperatureNAGradientFragmentView()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            var view = this.BindingInflate(Resource.Layout.view_set_temperature_gradient, null);
            return view;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (Arguments != null)
            {
                // Enum.Parse throws if the stored string is missing or names no member, so
                // arguments must come from NewInstance.
                this.containingViewType = (SetTempPagerAdapter.ContainingViewType) (Enum.Parse(typeof(SetTempPagerAdapter.ContainingViewType), Arguments.GetString("containingViewType")));
            }
            var gradientView = view.FindViewById<TemperatureGradientView>(Resource.Id.NAGradientView);
            var targetTempLabel = view.FindViewById<TextView>(Resource.Id.TargetTempLabel);
            var targetTempField = view.FindViewById<TextView>(Resource.Id.TargetTempField);
            
            // A value that matches neither case leaves the gradient and the target field unbound.
            switch (this.containingViewType)
            {
                case SetTempPagerAdapter.ContainingViewType.SetTemperatureView:
                    // The bindings target the host activity's SetTemperatureViewModel, not this
                    // fragment's view model; the host must be a SetTemperatureView or the cast
                    // fails.
                    var setTempBindings = ((SetTemperatureView)Activity).CreateInlineBindingTarget<SetTemperatureViewModel>();

                    // Temperature1 follows the heat setpoint and Temperature2 the cool setpoint;
                    // the schedule case keeps the same pairing.
                    gradientView.Bind(setTempBindings, v => v.Temperature1, vm => vm.TargetHeatTemperature);
                    gradientView.Bind(setTempBindings, v => v.Temperature2, vm => vm.TargetCoolTemperature);
                    targetTempField.Bind(setTempBindings, v => v.Text, vm => vm.TargetTemperatureText);
                    break;
                case SetTempPagerAdapter.ContainingViewType.ScheduleAddEditSwitchPointView:
                    // Same binding pattern, with the switch point's heat and cool temperatures as
                    // sources and the host required to be a ScheduleAddEditSwitchPointView.
                    var scheduleSetTempBindings = ((ScheduleAddEditSwitchPointView)Activity).CreateInlineBindingTarget<ScheduleAddEditSwitchPointViewModel>();
                    gradientView.Bind(scheduleSetTempBindings, v => v.Temperature1, vm => vm.SwitchPointHeatTemperature);
                    gradientView.Bind(scheduleSetTempBindings, v => v.Temperature2, vm => vm.SwitchPointCoolTemperature);
                    targetTempField.Bind(scheduleSetTempBindings, v => v.Text, vm => vm.TargetTemperatureText);
                    break;
            }

            var fontService = Mvx.Resolve<IFontService>();

            fontService.SetFont(targetTempLabel, fontService.LightFont);
            fontService.SetFont(targetTempField, fontService.RegularFont);

            targetTempLabel.Text = LocalStrings.GenericTargetTemperature;
            // The label gets the same localized text as its accessibility description.
            targetTempLabel.ContentDescription = LocalStrings.GenericTargetTemperature;
        }

        public override void OnResume()
        {
            base.OnResume();

            // IsVisible is only set when the view model is a BaseViewModel; a null or different
            // view model is skipped.
            if (ViewModel is BaseViewModel viewModel)
                viewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();

            if (ViewModel is BaseViewModel viewModel)
                viewModel.IsVisible = false;
        }
    }
}

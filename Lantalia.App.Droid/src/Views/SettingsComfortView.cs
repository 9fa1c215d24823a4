/*
 * Shows the comfort settings screen: it sets fonts on the title and alert-time rows, binds the
 * title and four alert-time labels to SettingsComfortViewModel, and then asks the view model to
 * load address and alert settings. Two messenger subscriptions copy durations from change messages
 * into the view model properties that those labels are bound to. The subscriptions are created in
 * OnCreate and removed on back press or on destroy, whichever comes first. The shared helper turns
 * the second removal into a no-op.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Converters;
using Lantalia.App.Droid.Services;
using System;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Locked to portrait, and the soft keyboard starts hidden when the screen opens.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.StateHidden)]
    public class SettingsComfortView : BaseSettingsView<SettingsComfortViewModel>
    {
        /// <summary>
        /// Resolved in OnCreate and used again by UnsubscribeMessages, which only touches it when a
        /// token is set, so it is not used before it is resolved.
        /// </summary>
        private IMvxMessenger _messenger;
        /// <summary>
        /// The tokens are kept in fields because MvvmCross messenger subscriptions are held weakly
        /// by default and last only while their token is referenced. A null token means that
        /// subscription has already been removed.
        /// </summary>
        private MvxSubscriptionToken _durationAlertTimeCommChangedToken;
        private MvxSubscriptionToken _durationAlertTimeSendChangedToken;

        /// <summary>
        /// Tells the view model to close, lets the base activity finish, then drops the message
        /// subscriptions. OnDestroy later calls the same helper, which then finds nothing to
        /// remove.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
            UnsubscribeMessages();
        }

        /// <summary>
        /// Sets fonts, binds the four alert-time labels, subscribes to alert-time change
        /// messages and then asks the view model to load the address and alert settings.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.SettingsComfortView);

            // Set fonts
            var fontService = Mvx.Resolve<IFontService>();
            // Only the title uses the semibold font. The four row labels and the four value views
            // all get the regular font.
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_title), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_times_heading), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_label_comm_lost), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_label_evohome_comm_lost), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_label_thermostat_alert), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_label_comm_task_failure), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_comm_lost), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_evohome_comm_lost), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_thermostat_alert), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_comm_task_failure), fontService.RegularFont);

            // The title's hide icon only asks the view model to close. Unlike OnBackPressed it
            // does not unsubscribe, so cleanup waits for OnDestroy.
            var backButton = FindViewById<ImageView>(Resource.Id.settings_comfort_title_hide);
            backButton.Click += (sender, e) =>
            {
                ViewModel.CloseView();
            };

            // Bind model
            var set = this.CreateBindingSet<SettingsComfortView, SettingsComfortViewModel>();

            set.Bind(FindViewById<TextView>(Resource.Id.settings_comfort_title))
                .To(vm => vm.Title);

            // The thermostat alert label is bound like the other alert-time labels, so a change to
            // AlertTimeThermostatAlert updates its label through this binding set.
            set.Bind(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_thermostat_alert))
                .To(vm => vm.AlertTimeThermostatAlert)
                .WithConversion(new AlertMinuteDurationUpperValueConverter(), null);

            // Each alert-time label gets its own converter instance and a null converter
            // parameter. The remaining three bindings follow the same pattern as the thermostat
            // one.
            set.Bind(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_comm_lost))
                .To(vm => vm.AlertTimeGatewayCommLost)
                .WithConversion(new AlertMinuteDurationUpperValueConverter(), null);

            set.Bind(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_evohome_comm_lost))
                .To(vm => vm.AlertTimeEvoHomeCommunicationLost)
                .WithConversion(new AlertMinuteDurationUpperValueConverter(), null);

            set.Bind(FindViewById<TextView>(Resource.Id.settings_comfort_alert_time_comm_task_failure))
                .To(vm => vm.AlertTimeCommTaskFailure)
                .WithConversion(new AlertMinuteDurationUpperValueConverter(), null);
           // Nothing is bound until Apply runs, so it has to come after every Bind call.
           set.Apply();


            _messenger = Mvx.Resolve<IMvxMessenger>();

            // Only gateway and evohome communication-lost notifications are handled here, and any
            // other NotificationType in this message is ignored. The new duration goes into the
            // bound view model property, so the matching label is refreshed through the bindings
            // applied above.
            _durationAlertTimeCommChangedToken = _messenger.Subscribe<SettingsAlertNotificationSettingChangedMessage>(message =>
            {
                switch (message.NotificationType)
                {
                    case Lantalia.DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.GATEWAY_COMM_LOST:
                        ViewModel.AlertTimeGatewayCommLost = message.SetDuration;
                        break;
                    case Lantalia.DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.EVO_HOME_COMM_LOST:
                        ViewModel.AlertTimeEvoHomeCommunicationLost = message.SetDuration;
                        break;
                }
            });


            // This message covers the other two alert times, thermostat alert and communication
            // task failure. Other types fall through the switch and change nothing.
            _durationAlertTimeSendChangedToken = _messenger.Subscribe<SettingsAlertTimeSendChangedMessage>(message =>
            {
                switch (message.NotificationType)
                {
                    case Lantalia.DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.LANTALIA_THERMOSTATS_ALERT:
                        ViewModel.AlertTimeThermostatAlert = message.SetDuration;
                        break;
                    case Lantalia.DataServices.Facades.Models.Enums.SettingsNotificationsRequestType.COMM_TASK_FAILURE:
                        ViewModel.AlertTimeCommTaskFailure = message.SetDuration;
                        break;
                }
            });

            // Both subscriptions are already in place when these two requests go out, so any
            // change message raised afterwards reaches the handlers.
            ViewModel.RequestAddressInfo();
            ViewModel.RequestAlertSettings();
        }

        /// <summary>
        /// Runs the same cleanup as OnBackPressed, which covers any ending of the activity that
        /// does not go through a back press.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnsubscribeMessages();
        }

        private void UnsubscribeMessages()
        {
            // Each token is cleared after unsubscribing, so a second call (for example OnDestroy
            // after OnBackPressed) skips both blocks instead of unsubscribing twice. If OnCreate
            // never reached the subscriptions, both tokens are null and the unresolved messenger
            // is never touched.
            if (_durationAlertTimeCommChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsAlertNotificationSettingChangedMessage>(_durationAlertTimeCommChangedToken);
                _durationAlertTimeCommChangedToken = null;
            }


            if (_durationAlertTimeSendChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsAlertTimeSendChangedMessage>(_durationAlertTimeSendChangedToken);
                _durationAlertTimeSendChangedToken = null;
            }
        }





    }

}

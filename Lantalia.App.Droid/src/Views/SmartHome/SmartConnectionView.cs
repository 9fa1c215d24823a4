/*
 * Shows the smart-connection settings screen in portrait. It styles the texts, wires the close
 * icon and the armed, partially armed and disarmed quick-action containers to the view model,
 * binds the header title, and listens for rule-changed messages. Each message updates the quick
 * action for the matching status on the view model. The subscription is dropped on back press or
 * when the activity is destroyed, whichever comes first.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using MvvmCross.Platform;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels.SmartHome;
using Lantalia.App.Droid.Services;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using Lantalia.App.Droid.CustomElements;

namespace Lantalia.App.Droid.Views.SmartHome
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class SmartConnectionView : BaseSettingsView<SmartConnectionViewModel>
    {
        private IMvxMessenger _messenger;
        private MvxSubscriptionToken _quickActionChangedToken;
        
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed(); 
            // This is also done in OnDestroy; the first call nulls the token, so the later one
            // does nothing.
            UnsubscribeMessages();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.view_smart_connection);
            
            var fontService = Mvx.Resolve<IFontService>(); 
            fontService.SetFont(FindViewById<TextView>(Resource.Id.smart_connection_view_header_title), fontService.SemiBoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.quick_action_section_title), fontService.BoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.quick_action_section_description), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.smart_connection_energy_savings_section_title), fontService.BoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.smart_connection_energy_savings_section_description), fontService.RegularFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.smart_connection_safety_connection_section_title), fontService.BoldFont);
            fontService.SetFont(FindViewById<TextView>(Resource.Id.smart_connection_safety_connection_section_description), fontService.RegularFont);

            FindViewById<ImageView>(Resource.Id.smart_connection_view_header_close_icon).Click += (sender, e) =>
            {
                ViewModel.CloseView();
            };
            
            // Each container passes its own status, so one view model method serves all three.
            FindViewById(Resource.Id.quick_action_armed_container).Click += (sender, e) =>
            {
                ViewModel.SelectQuickAction(SystemStatus.Armed);
            };

            FindViewById(Resource.Id.quick_action_partially_armed_container).Click += (sender, e) =>
            {
                ViewModel.SelectQuickAction(SystemStatus.Partial);
            };

            FindViewById(Resource.Id.quick_action_disarmed_container).Click += (sender, e) =>
            {
                ViewModel.SelectQuickAction(SystemStatus.Disarmed);
            };
            
            var bindingSet = this.CreateBindingSet<SmartConnectionView, SmartConnectionViewModel>();
            // Only the header title is bound. The other texts keep what the layout gives them and
            // only get their fonts set above.
            bindingSet.Bind(FindViewById<TextView>(Resource.Id.smart_connection_view_header_title))
                .To((vm) => vm.Title);
            
            bindingSet.Apply();
            _messenger = Mvx.Resolve<IMvxMessenger>();
            // The subscription is made after the binding is applied. The token is kept so
            // UnsubscribeMessages can release it, and main-thread delivery lets the handler set
            // bound view model properties.
            _quickActionChangedToken = _messenger.SubscribeOnMainThread<SettingsSmartConnectionRuleChangedMessage>(UpdateQuickAction);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            UnsubscribeMessages();
        }

        private void UpdateQuickAction(SettingsSmartConnectionRuleChangedMessage obj)
        {
            // Statuses other than these three are ignored.
            switch (obj.Status)
            {
                case SystemStatus.Armed:
                    ViewModel.ArmedQuickAction = obj.QuickAction;
                    break;
                case SystemStatus.Partial:
                    ViewModel.PartiallyArmedQuickAction = obj.QuickAction;
                    break;
                case SystemStatus.Disarmed:
                    ViewModel.DisarmedQuickAction = obj.QuickAction;
                    break;
            }
        }

        private void UnsubscribeMessages()
        {
            if (_quickActionChangedToken != null)
            {
                _messenger.Unsubscribe<SettingsSmartConnectionRuleChangedMessage>(_quickActionChangedToken);
                _quickActionChangedToken = null;
            }
        }
    }
}

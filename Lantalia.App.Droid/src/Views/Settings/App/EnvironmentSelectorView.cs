/*
 * Sets up a portrait settings screen where each of three service groups offers environment buttons
 * and a detail block, with everything driven by the view model through MvvmCross bindings.
 * OnCreate loads the layout, wires the two header images to save or close, and applies fonts from
 * the resolved font service. It then builds one binding set. Each button sends a fixed environment
 * string to its group's update command, and its text colour follows that group's
 * selected-environment property through a converter. The detail labels show the view model's
 * title, endpoint, URL and status strings. The hardware back button closes through the view model
 * without running SaveCommand.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Lantalia.App.Core.ViewModels.Settings;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Lantalia.App.Droid.Converters;
using MvvmCross.Binding.ValueConverters;
using Lantalia.App.Core.ViewModels;
using Android.Views;
using Lantalia.App.Core.ViewModels.Settings.App;

namespace Lantalia.App.Droid.Views.Settings.App
{
    /// <summary>
    /// Portrait-only activity for testers to choose the back-end environment used by each of three
    /// services (LANTALIA, TC and Status). The device's orientation does not change this screen's
    /// orientation.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EnvironmentSelectorView : BaseSettingsView<EnvironmentSelectorViewModel>
    {
        /// <summary>
        /// Hardware back only calls CloseView; unlike the back image wired in OnCreate, it never
        /// executes SaveCommand.
        /// </summary>
        public override void OnBackPressed()
        {
            // The view model is told to close first, and the base handling runs only after that
            // call returns.
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            // The base call must come before SetContentView and every FindViewById below, because
            // the activity and its view model are prepared there.
            base.OnCreate(bundle);
            // All view ids used below must exist in this layout. FindViewById returns null for a
            // missing id, and the Click subscriptions just below would then throw.
            SetContentView(Resource.Layout.view_settings_environment_selector);

            // The lambda reads ViewModel when the tap happens, not when it is subscribed.
            // Executing with no parameter sends SaveCommand a null argument.
            FindViewById<ImageView>(Resource.Id.climCheckEnvSelectBackImageView).Click += (sender, e) => ViewModel.SaveCommand.Execute();
            // The close image ends the screen without saving, which matches the hardware back
            // path.
            FindViewById<ImageView>(Resource.Id.climDialogCloseImageView).Click += (sender, e) => ViewModel.CloseView();

            // These four headers get no font call here, so they keep whatever the layout gives
            // them; their text comes only from the bindings below.
            var viewTitleLabel = FindViewById<TextView>(Resource.Id.viewTitleLabel);
            var lantaliaTitleLabel = FindViewById<TextView>(Resource.Id.climCheckEnvSelectLANTALIATitleTextView);
            var tcTitleLabel = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCTitleTextView);
            var statusTitleLabel = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusTitleTextView);

            // The font service is resolved from the MvvmCross container, so it must be registered
            // before this screen opens.
            var fontService = Mvx.Resolve<IFontService>();

            // The environment buttons are all set to semi-bold before binding; the bindings change
            // their text and colour but not their font.
            Button climCheckEnvSelectedLANTALIAStagingBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedLANTALIAStagingBtn);
            fontService.SetFont(climCheckEnvSelectedLANTALIAStagingBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedLANTALIAProdBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedLANTALIAProdBtn);
            fontService.SetFont(climCheckEnvSelectedLANTALIAProdBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedTCCQABtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedTCCQABtn);
            fontService.SetFont(climCheckEnvSelectedTCCQABtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedTCStagingBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedTCStagingBtn);
            fontService.SetFont(climCheckEnvSelectedTCStagingBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedTCProdBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedTCProdBtn);
            fontService.SetFont(climCheckEnvSelectedTCProdBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedTCQABtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedTCQABtn);
            fontService.SetFont(climCheckEnvSelectedTCQABtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedStatusStagingBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedStatusStagingBtn);
            fontService.SetFont(climCheckEnvSelectedStatusStagingBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedStatusProdBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedStatusProdBtn);
            fontService.SetFont(climCheckEnvSelectedStatusProdBtn, fontService.SemiBoldFont);
            Button climCheckEnvSelectedStatusDevBtn = FindViewById<Button>(Resource.Id.climCheckEnvSelectedStatusDevBtn);
            fontService.SetFont(climCheckEnvSelectedStatusDevBtn, fontService.SemiBoldFont);

            // These detail views are looked up so the bindings can reach them. Each SetFont acts
            // on the view passed in, and a later call on the same view replaces an earlier one.
            TextView climCheckEnvSelectTCCAPITitleTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCCAPITitleTextView);
            fontService.SetFont(climCheckEnvSelectTCCAPITitleTextView, fontService.SemiBoldFont);
            TextView climCheckEnvSelectLANTALIAAppURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectLANTALIAAppURLTextView);
            fontService.SetFont(climCheckEnvSelectTCCAPITitleTextView, fontService.RegularFont);
            TextView climCheckEnvSelectTCCAPIURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCCAPIURLTextView);
            fontService.SetFont(climCheckEnvSelectTCCAPIURLTextView, fontService.RegularFont);
            TextView climCheckEnvSelectTCAPITitleTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCAPITitleTextView);
            fontService.SetFont(climCheckEnvSelectTCAPITitleTextView, fontService.SemiBoldFont);
            TextView climCheckEnvSelectTCAppURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCAppURLTextView);
            // As with LANTALIA, the regular font goes to the TC title rather than to the app URL view.
            // This replaces the semi-bold set just above.
            fontService.SetFont(climCheckEnvSelectTCAPITitleTextView, fontService.RegularFont);
            TextView climCheckEnvSelectTCAPIURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectTCAPIURLTextView);
            fontService.SetFont(climCheckEnvSelectTCAPIURLTextView, fontService.RegularFont);
            TextView climCheckEnvSelectStatusAPITitleTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusAPITitleTextView);
            fontService.SetFont(climCheckEnvSelectStatusAPITitleTextView, fontService.SemiBoldFont);
            TextView climCheckEnvSelectStatusAppURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusAppURLTextView);
            // As with LANTALIA, the regular font goes to the Status title rather than to the app URL
            // view. This replaces the semi-bold set just above.
            fontService.SetFont(climCheckEnvSelectStatusAPITitleTextView, fontService.RegularFont);
            TextView climCheckEnvSelectStatusAPIURLTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusAPIURLTextView);
            fontService.SetFont(climCheckEnvSelectStatusAPIURLTextView, fontService.RegularFont);
            TextView climCheckEnvSelectStatusAPIStatusTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusAPIStatusTextView);
            fontService.SetFont(climCheckEnvSelectStatusAPIURLTextView, fontService.RegularFont);
            TextView climCheckEnvSelectStatusAPIMessageTextView = FindViewById<TextView>(Resource.Id.climCheckEnvSelectStatusAPIMessageTextView);
            fontService.SetFont(climCheckEnvSelectStatusAPIURLTextView, fontService.RegularFont);

            // The set gathers every binding against this activity's view model; none of them takes
            // effect until Apply runs at the end of OnCreate.
            var set = this.CreateBindingSet<EnvironmentSelectorView, EnvironmentSelectorViewModel>();
            set.Bind(viewTitleLabel).To(vm => vm.Title);
            set.Bind(lantaliaTitleLabel).To(vm => vm.LantaliaTitle);
            set.Bind(tcTitleLabel).To(vm => vm.TcTitle);
            set.Bind(statusTitleLabel).To(vm => vm.StatusTitle);
            // With no For(), a Button binds through its default click target.
            // MvxCommandParameterValueConverter wraps the command so a tap executes it with
            // "STAGING" as its parameter.
            set.Bind(climCheckEnvSelectedLANTALIAStagingBtn).To(vm => vm.UpdateSelectedLantaliaEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "STAGING");
            // StagingButtonText is shared by all three groups' staging buttons, so changing it
            // relabels all of them at once.
            set.Bind(climCheckEnvSelectedLANTALIAStagingBtn).For(b => b.Text).To(vm => vm.StagingButtonText);
            // This binds to SelectedLantaliaEnvironment rather than to the command. Each button's
            // colour therefore follows the view model's current value, and that value can change
            // from somewhere other than a tap.
            set.Bind(climCheckEnvSelectedLANTALIAStagingBtn).For("TextColor").To(vm => vm.SelectedLantaliaEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "STAGING");
            // Each button in a group passes a different string to the same command and the same
            // selected property. For example, after the command sets SelectedLantaliaEnvironment
            // to "PROD", the converter gets "PROD" on this button and "STAGING" on the staging
            // button, so the two can be coloured differently.
            set.Bind(climCheckEnvSelectedLANTALIAProdBtn).To(vm => vm.UpdateSelectedLantaliaEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "PROD");
            set.Bind(climCheckEnvSelectedLANTALIAProdBtn).For(b => b.Text).To(vm => vm.ProductionButtonText);
            set.Bind(climCheckEnvSelectedLANTALIAProdBtn).For("TextColor").To(vm => vm.SelectedLantaliaEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "PROD");
            // This QA button, despite its TC-based name, is wired to the LANTALIA command and
            // SelectedLantaliaEnvironment. It therefore belongs to the LANTALIA group's selection
            // and colouring.
            set.Bind(climCheckEnvSelectedTCCQABtn).To(vm => vm.UpdateSelectedLantaliaEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "QA");
            set.Bind(climCheckEnvSelectedTCCQABtn).For(b => b.Text).To(vm => vm.QaButtonText);
            set.Bind(climCheckEnvSelectedTCCQABtn).For("TextColor").To(vm => vm.SelectedLantaliaEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "QA");
            // The TC group repeats the LANTALIA bindings with the same STAGING, PROD and QA strings. It
            // sends them to its own command and selected property, so choosing an environment for
            // one service leaves the others unchanged.
            set.Bind(climCheckEnvSelectedTCStagingBtn).To(vm => vm.UpdateSelectedTcEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "STAGING");
            set.Bind(climCheckEnvSelectedTCStagingBtn).For(b => b.Text).To(vm => vm.StagingButtonText);
            set.Bind(climCheckEnvSelectedTCStagingBtn).For("TextColor").To(vm => vm.SelectedTcEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "STAGING");
            set.Bind(climCheckEnvSelectedTCProdBtn).To(vm => vm.UpdateSelectedTcEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "PROD");
            set.Bind(climCheckEnvSelectedTCProdBtn).For(b => b.Text).To(vm => vm.ProductionButtonText);
            set.Bind(climCheckEnvSelectedTCProdBtn).For("TextColor").To(vm => vm.SelectedTcEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "PROD");
            set.Bind(climCheckEnvSelectedTCQABtn).To(vm => vm.UpdateSelectedTcEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "QA");
            set.Bind(climCheckEnvSelectedTCQABtn).For(b => b.Text).To(vm => vm.QaButtonText);
            set.Bind(climCheckEnvSelectedTCQABtn).For("TextColor").To(vm => vm.SelectedTcEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "QA");
            // The Status group offers STAGING, PROD and DEV rather than QA. Its third button uses
            // DEV and DevButtonText.
            set.Bind(climCheckEnvSelectedStatusStagingBtn).To(vm => vm.UpdateSelectedStatusEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "STAGING");
            set.Bind(climCheckEnvSelectedStatusStagingBtn).For(b => b.Text).To(vm => vm.StagingButtonText);
            set.Bind(climCheckEnvSelectedStatusStagingBtn).For("TextColor").To(vm => vm.SelectedStatusEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "STAGING");
            set.Bind(climCheckEnvSelectedStatusProdBtn).To(vm => vm.UpdateSelectedStatusEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "PROD");
            set.Bind(climCheckEnvSelectedStatusProdBtn).For(b => b.Text).To(vm => vm.ProductionButtonText);
            set.Bind(climCheckEnvSelectedStatusProdBtn).For("TextColor").To(vm => vm.SelectedStatusEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "PROD");
            // The "DEV" parameter must match whatever value SelectedStatusEnvironment takes for
            // this choice, or the colour converter will never single this button out.
            set.Bind(climCheckEnvSelectedStatusDevBtn).To(vm => vm.UpdateSelectedStatusEnvironmentCommand).WithConversion(new MvxCommandParameterValueConverter(), "DEV");
            set.Bind(climCheckEnvSelectedStatusDevBtn).For(b => b.Text).To(vm => vm.DevButtonText);
            set.Bind(climCheckEnvSelectedStatusDevBtn).For("TextColor").To(vm => vm.SelectedStatusEnvironment).WithConversion(new SelectedEnvironmentTextColorValueConverter(), "DEV");
            // Each service's detail block reuses its group title property. Changing LantaliaTitle,
            // TcTitle or StatusTitle therefore updates both the header and the block title.
            set.Bind(climCheckEnvSelectTCCAPITitleTextView).To(vm => vm.LantaliaTitle);
            // These two views show LantaliaAPIEndPoint and LantaliaWebPortalUrl. They update
            // whenever the view model raises change notifications for them, for example after a
            // new LANTALIA environment is chosen.
            set.Bind(climCheckEnvSelectTCCAPIURLTextView).To(vm => vm.LantaliaAPIEndPoint);
            set.Bind(climCheckEnvSelectLANTALIAAppURLTextView).To(vm => vm.LantaliaWebPortalUrl);
            set.Bind(climCheckEnvSelectTCAPITitleTextView).To(vm => vm.TcTitle);
            set.Bind(climCheckEnvSelectTCAPIURLTextView).To(vm => vm.TcAPIEndPoint);
            set.Bind(climCheckEnvSelectTCAppURLTextView).To(vm => vm.TcWebPortalUrl);
            set.Bind(climCheckEnvSelectStatusAPITitleTextView).To(vm => vm.StatusTitle);
            set.Bind(climCheckEnvSelectStatusAPIURLTextView).To(vm => vm.StatusAPIEndPoint);
            set.Bind(climCheckEnvSelectStatusAppURLTextView).To(vm => vm.StatusWebsite);
            // Only the Status block has these two extra fields, StatusApiStatus and
            // StatusApiMessage. They are one-way displays, and the view never writes back to them.
            set.Bind(climCheckEnvSelectStatusAPIStatusTextView).To(vm => vm.StatusApiStatus);
            set.Bind(climCheckEnvSelectStatusAPIMessageTextView).To(vm => vm.StatusApiMessage);
            // Apply attaches every binding collected above in one step. A binding added to the set
            // after this call would not be attached.
            set.Apply();
        }
    }
}

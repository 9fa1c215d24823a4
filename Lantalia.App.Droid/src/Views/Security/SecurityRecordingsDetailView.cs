/*
 * Shows a single security recording in a zoomable image with a camera-roll grid, and ties the
 * activity's lifecycle to its view model. Rotation is handled in place: the top bar is hidden in
 * landscape and shown in portrait. OnStart sends the user out of the security views when they are
 * not authenticated. Resume and pause set IsVisible. Back or destroy closes the view model. The
 * PropertyChanged handler removes itself once the view model reports IsClosing.
 */
using Android.App;
using Android.Content.PM;
using Android.Views;
using Android.OS;
using Android.Widget;
using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using System;
using MvvmCross.Droid.Support.V4;
using System.ComponentModel;
using Lantalia.App.Droid.Globals;

namespace Lantalia.App.Droid.Views.Security
{
    /// <summary>
    /// Because these changes are declared, rotation keeps the activity alive and calls
    /// OnConfigurationChanged instead of recreating it.
    /// </summary>
    [Activity(ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize | Android.Content.PM.ConfigChanges.KeyboardHidden)]
    public class SecurityRecordingsDetailView : MvxFragmentActivity
    {
        public new SecurityRecordingsDetailViewModel ViewModel { get { return (SecurityRecordingsDetailViewModel)base.ViewModel; } set { base.ViewModel = value; } }

        private RecordingsGridView _cameraRoll;
        private TouchImageView _image;

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            bool isLandscape = newConfig.Orientation == Android.Content.Res.Orientation.Landscape;
            // Invisible hides the bar but keeps its layout space, so the views below it do not
            // shift when the device rotates.
            FindViewById<View>(Resource.Id.recording_list_main_top).Visibility = isLandscape ? ViewStates.Invisible : ViewStates.Visible;
        }

        public override void OnBackPressed()
        {
            // The view model is closed before base.OnBackPressed finishes the activity.
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.security_recording_detail_view);

            _cameraRoll = FindViewById<RecordingsGridView>(Resource.Id.recording_detail_camera_roll_grid_view);
            _image = FindViewById<TouchImageView>(Resource.Id.recording_detail_zoomed_imageview);

            IFontService fontService = Mvx.Resolve<IFontService>();
            var detailDate = FindViewById<TextView>(Resource.Id.recording_detail_date_text_view);
            fontService.SetFont(detailDate, fontService.RegularFont);

            // Ensure this subscribes last.
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        protected override void OnStart()
        {
            base.OnStart();
            // This check runs on every start, including a return from the background, not only on
            // the first launch.
            SecurityView.PopSecurityViewsIfNotAuthenticated(this);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // IsVisible follows the foreground state: it is true between OnResume and OnPause.
            ViewModel.IsVisible = true;
        }

        protected override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The views are disposed and the fields cleared, so the activity holds no native view
            // references after it is destroyed.
            _cameraRoll?.Dispose();
            _cameraRoll = null;
            _image?.Dispose();
            _image = null;
            GC.Collect();

            // CloseView is skipped when the view model already reports IsClosing, so a close that
            // is already under way is not started again.
            if (ViewModel != null && !ViewModel.IsClosing)
            {
                ViewModel.CloseView();
            }
        }

        /// <summary>
        /// The handler unsubscribes itself the first time IsClosing becomes true, which stops the
        /// view model from calling back into this activity. The check and the unsubscription run on
        /// a thread-pool thread through Task.Run.
        /// </summary>
        private async void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                if (e.PropertyName == "IsClosing" && ViewModel.IsClosing)
                {
                    ViewModel.PropertyChanged -= OnPropertyChanged;
                }
            });
        }
    }
}

/*
 * Base activity for editing one schedule zone, with a day pager, a cyclic title indicator above it
 * and a save button. The pager's adapter is bound to the view model's day data, and subclasses
 * build the pager in SetupViewAndPager. Dialog view models for adding, copying and deleting switch
 * points and for string pickers are routed to a dialog fragment host. That host is registered when
 * the view model is set and unregistered on destroy. Pager positions are the view model's current
 * day shifted by CyclicRecursionCount.
 */
using System;
using System.Threading.Tasks;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Lantalia.App.Core;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Core.Helpers;
using Android.Graphics;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;
using Android.Util;
using Android.Content.Res;
using Com.Viewpagerindicator;
using MvvmCross.Droid.Platform;

namespace Lantalia.App.Droid.Views.Schedule
{
    public partial class ScheduleZoneDetailViewBase : MvxViewFragmentHost, ScheduleZoneDetailViewBindablePagerAdapterBase.IPagerAdapterRefreshedListener
    {
        private IMvxMessenger _mvxMessenger;
        private MvxDialogFragmentHost _dialogFragmentHost;
        private Button _zoneDetailSaveBtn;

        public ScheduleBindableViewPagerBase Pager { get; set; }

        public new ScheduleZoneDetailViewModelBase ViewModel => (ScheduleZoneDetailViewModelBase)base.ViewModel;

        /// <summary>
        /// Called by the pager adapter after it refreshes, returning the pager to the current day;
        /// with an offset of N, day 3 lands on page N + 3.
        /// </summary>
        public void OnRefresh()
        {
            Pager.SetCurrentItem(ViewModel.CurrentDay + ScheduleZoneDetailViewModelBase.CyclicRecursionCount, false);
        }

        public override void OnBackPressed()
        {
            // Back presses reuse the on-screen back button's click handler, so both paths behave
            // the same.
            FindViewById<ImageView>(Resource.Id.zone_detail_back_btn).CallOnClick();
        }

        // Called when we are created.
        protected override void OnCreate(Bundle bundle)
        {
            // Makes sure the MvvmCross setup has run before base.OnCreate, which needs it to
            // attach the view model.
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            base.OnCreate(bundle);

            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();

            SetupViewAndPager();

            Pager.Adapter.SetRefreshedListener(this);

            Pager.OffscreenPageLimit = 1;

            IFontService fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(FindViewById<TextView>(Resource.Id.zone_detail_title), fontService.SemiBoldFont);

            _zoneDetailSaveBtn = FindViewById<Button>(Resource.Id.zone_detail_save);
            fontService.SetFont(_zoneDetailSaveBtn, fontService.SemiBoldFont);
            // The save button starts unclickable and becomes clickable about 1.4 s after resume.
            _zoneDetailSaveBtn.Clickable = false;

            // At this point the ViewModel is already instantiated. 
            MvxFluentBindingDescriptionSet<ScheduleZoneDetailViewBase, ScheduleZoneDetailViewModelBase> set =
                this.CreateBindingSet<ScheduleZoneDetailViewBase, ScheduleZoneDetailViewModelBase>();
            // Keeps the adapter's DaysBase in step with the view model's schedule days.
            set.Bind(Pager.Adapter)
                .For(a => a.DaysBase)
                .To(vm => vm.ScheduleData.DaysBase);
            set.Apply();

            TitlePageIndicator pageIndicator = FindViewById<TitlePageIndicator>(Resource.Id.indicator);
            pageIndicator.IsCyclic = true;
            pageIndicator.ClipPadding = -40;
            pageIndicator.TitlePadding = 10;
            // Text size and underline height are given in dp and converted to pixels for the
            // current display.
            pageIndicator.TextSize =
                Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 14,
                    Resources.System.DisplayMetrics));
            pageIndicator.FooterColor = new Color((byte)255, (byte)0, (byte)0);
            pageIndicator.FooterIndicatorStyle = TitlePageIndicator.IndicatorStyle.Underline;
            pageIndicator.FooterIndicatorHeight =
                Convert.ToInt32(TypedValue.ApplyDimension(ComplexUnitType.Dip, 5, Resources.System.DisplayMetrics));
            pageIndicator.FooterIndicatorPadding = 0;

            pageIndicator.SetViewPager(Pager);
            pageIndicator.SetOnPageChangeListener(new ScheduleBindableViewPagerBase.MyPageChangeListener(this));
            pageIndicator.ScrollTo(
                ViewModel.CurrentDay + ScheduleZoneDetailViewModelBase.CyclicRecursionCount * pageIndicator.Width,
                pageIndicator.ScrollY);
            pageIndicator.NotifyDataSetChanged();
        }

        protected override void OnViewModelSet()
        {
            LoggerHelper.Trace("ScheduleZoneDetailView.OnViewModelSet");

            base.OnViewModelSet();

            // Runs whenever a view model is attached, so dialogs raised by that view model have a
            // host.
            RegisterFragmentViewModels();
        }

        protected override void OnPause()
        {
            base.OnPause();
            // Forces a garbage collection each time the screen leaves the foreground.
            GC.Collect();
            ViewModel.IsVisible = false;
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Waits off the UI thread, then sets the button clickable back on the UI thread,
            // skipping that step if the activity was destroyed in the meantime.
            Task.Run(async () =>
            {
                await Task.Delay(1400);
                RunOnUiThread(() =>
                {
                    if (!IsDestroyed)
                    {
                        _zoneDetailSaveBtn.Clickable = true;
                    }
                });
            });
            ViewModel.IsVisible = true;
        }

        protected override void OnDestroy()
        {
            // On a rare occasion the Pager is null/destroyed
            if (Pager != null)
            {
                //Reset To Current Day of the Week
                Pager.SetCurrentItem(ViewModel.CurrentDay + ScheduleZoneDetailViewModelBase.CyclicRecursionCount, false);
            }

            // Unregisters the host only if OnViewModelSet created one.
            if (_dialogFragmentHost != null)
            {
                Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
            }

            // Runs before base.OnDestroy, while the view model is still reachable.
            ViewModel.BaseCleanupMessages();

            base.OnDestroy();
        }

        /// <summary>
        /// Empty here; a subclass must set Pager, because OnCreate dereferences Pager.Adapter right
        /// after this call.
        /// </summary>
        protected virtual void SetupViewAndPager()
        {
        }

        private void RegisterFragmentViewModels()
        {
            var fragmentPresenter = Mvx.Resolve<IFragmentPresenter>();
            // The ?? operator keeps one host across repeated calls, so the same instance is
            // registered again and later unregistered.
            _dialogFragmentHost = _dialogFragmentHost ?? new MvxDialogFragmentHost(this, SupportFragmentManager);
            fragmentPresenter.Register(typeof(ScheduleAddEditSwitchPointViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(ScheduleCopyViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(ScheduleDeleteViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(StringPickerRadioViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(StringPickerViewModel), _dialogFragmentHost);
        }
    }
}

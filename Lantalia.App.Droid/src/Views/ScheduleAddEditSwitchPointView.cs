/*
 * Activity for adding or editing one switch point of a schedule. OnCreate picks one of three
 * layouts. Hot-water devices get an on/off toggle. When both cool and heat temperatures are set, a
 * three-page pager opens on its middle page. Otherwise one temperature widget is bound to
 * whichever value exists. The widget reports back through the ISetTemperatureWidgetListener
 * methods, and pager changes arrive through OnPageSelected, which toggles the shared controls.
 * OnResume registers a dialog host for string pickers, and OnDestroy sets _dismissed, unregisters
 * the host and closes the view model.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;
using Android.Animation;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
  [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
  public class ScheduleAddEditSwitchPointView : BaseSetSystemView, ISetTemperatureWidgetListener, ViewPager.IOnPageChangeListener
  {
    readonly IMvxMessenger _mvxMessenger;
    /// <summary>
    /// Created on the first resume and reused on later resumes; removed from the presenter in
    /// OnDestroy.
    /// </summary>
    MvxDialogFragmentHost _dialogFragmentHost;
    /// <summary>
    /// Assigned only in the single-temperature layout, and only when exactly one of the two
    /// temperatures has a value.
    /// </summary>
    TemperatureGradientView _temperatureGradientView;
    SetTemperatureWidget _setTemperatureWidget;
    SetTempPagerAdapter _adapter;
    /// <summary>
    /// Assigned only by PrepareSharedSetTemperatureViewContents, so it stays null in the hot-water
    /// layout.
    /// </summary>
    TextView _resetTemperatureButton;
    /// <summary>
    /// Set at the start of OnDestroy so widget callbacks arriving during teardown no longer touch
    /// the view model.
    /// </summary>
    bool _dismissed;

    public ScheduleAddEditSwitchPointViewModel ViewModel
    {
      get { return base.ViewModel as ScheduleAddEditSwitchPointViewModel; }
      set { base.ViewModel = value; }
    }

    public ScheduleAddEditSwitchPointView() : base()
    {
      _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
    }

    /// <summary>
    /// Called by the temperature widget. With both values set (pager layout), it only shows the
    /// reset button. With one value set, it writes to that value and mirrors it on the gradient. If
    /// neither has a value, nothing happens.
    /// </summary>
    public void TemperatureChanged(double temperature)
    {
      if (_dismissed)
      {
        return;
      }

      if (ViewModel.SwitchPointCoolTemperature.HasValue && ViewModel.SwitchPointHeatTemperature.HasValue)
      {
        // The incoming temperature is not stored in this case; only the reset button is revealed.
        UpdateResetTemperatureButtonVisibility(true);
      }
      else if (ViewModel.SwitchPointCoolTemperature.HasValue && !ViewModel.SwitchPointHeatTemperature.HasValue)
      {
        ViewModel.SwitchPointCoolTemperature = temperature;
        _temperatureGradientView.Temperature1 = ViewModel.SwitchPointCoolTemperature;
      }
      else if (!ViewModel.SwitchPointCoolTemperature.HasValue && ViewModel.SwitchPointHeatTemperature.HasValue)
      {
        ViewModel.SwitchPointHeatTemperature = temperature;
        _temperatureGradientView.Temperature1 = ViewModel.SwitchPointHeatTemperature;
      }
    }

    public void BeganTouchOnWidget()
    {
      UpdateUIControlsVisibility(false);
    }

    public void EndedTouchOnWidget()
    {
      UpdateUIControlsVisibility(true);
    }

    public void OnPageScrolled(int i, float v, int i2) {}

    /// <summary>
    /// Pages 0, 1 and 2 each map to one pair of indicators, the header one and the switch one.
    /// Selecting page 2, for example, marks the third of each pair active and the others inactive.
    /// </summary>
    public void OnPageSelected(int i)
    {
      FindViewById<View>(Resource.Id.editViewHomeSystemMode1).SetBackgroundResource(i == 0 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);
      FindViewById<View>(Resource.Id.editViewHomeSystemMode2).SetBackgroundResource(i == 1 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);
      FindViewById<View>(Resource.Id.editViewHomeSystemMode3).SetBackgroundResource(i == 2 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);

      FindViewById<View>(Resource.Id.viewSystemMode0Switch).SetBackgroundResource(i == 0 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);
      FindViewById<View>(Resource.Id.viewSystemMode1Switch).SetBackgroundResource(i == 1 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);
      FindViewById<View>(Resource.Id.viewSystemMode2Switch).SetBackgroundResource(i == 2 ? Resource.Drawable.homesystem_mode_active : Resource.Drawable.homesystem_mode_inactive);

      // The shared controls are shown only on the middle page, page 1.
      UpdateCommonControlsVisibility(i == 1);

      if (i == 1)
      {
        // Landing on page 1 also hides the reset button, which TemperatureChanged shows for the
        // dual-temperature case.
        UpdateResetTemperatureButtonVisibility(false);
      }
    }

    public void OnPageScrollStateChanged(int i) {}

    /// <summary>
    /// Needs _resetTemperatureButton, so it applies only to the set-temperature layouts. It
    /// animates only when the visibility actually changes, so repeated calls with the same value do
    /// not restart the 200 ms fade.
    /// </summary>
    public void UpdateResetTemperatureButtonVisibility(bool visible)
    {
      ViewStates visibility = visible ? ViewStates.Visible : ViewStates.Invisible;
      if (_resetTemperatureButton.Visibility != visibility)
      {
        _resetTemperatureButton.Visibility = visibility;
        AlphaAnimation animation = new AlphaAnimation(visible ? 0 : 1, visible ? 1 : 0);
        animation.Duration = 200;
        animation.Interpolator = new DecelerateInterpolator();
        _resetTemperatureButton.StartAnimation(animation);
      }
    }

    protected override void OnCreate(Bundle bundle)
    {
      base.OnCreate(bundle);

      // Hot-water devices get their own layout whatever the temperature values are; otherwise both
      // values being set selects the pager layout.
      if (!ViewModel.IsHotWaterDevice)
      {
        if (ViewModel.SwitchPointCoolTemperature.HasValue && ViewModel.SwitchPointHeatTemperature.HasValue)
        {
          SetContentView(Resource.Layout.schedule_edit_switch_point_full);
          PrepareSetTemperatureNAView();
        }
        else
        {
          SetContentView(Resource.Layout.schedule_edit_switch_point);
          PrepareSetTemperatureView();
        }
      }
      else
      {
        SetContentView(Resource.Layout.schedule_edit_switch_point_water);
        PrepareSetHotWaterView();
      }
    }

    protected override void OnResume()
    {
      base.OnResume();
      ViewModel.IsVisible = true;
      // Runs on every resume, but the host object is created only once thanks to the
      // null-coalescing assignment.
      RegisterDialogFragments();
    }

    protected override void OnPause()
    {
      base.OnPause();
      ViewModel.IsVisible = false;
    }

    protected override void OnDestroy()
    {
      // Set before anything else so any late TemperatureChanged call returns early while the view
      // tears down.
      _dismissed = true;
      UnregisterDialogFragments();
      ViewModel.CloseView(false);
      base.OnDestroy();
    }

    /// <summary>
    /// A cross-fade with staggered timing. When showing, the temperature picker and description
    /// fade in after a 250 ms delay while the delete button fades out at once. When hiding, the
    /// order is reversed, so the two groups never fade in together.
    /// </summary>
    void UpdateCommonControlsVisibility(bool visible)
    {
      View viewSwitchPointPickTemperature = FindViewById<View>(Resource.Id.viewSwitchPointPickTemperature);
      viewSwitchPointPickTemperature.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;

      AlphaAnimation animationTemperatureSelect = new AlphaAnimation(visible ? 0.0f : 1.0f, visible ? 1.0f : 0.0f);
      animationTemperatureSelect.Duration = 200;
      animationTemperatureSelect.StartOffset = visible ? 250 : 0;
      animationTemperatureSelect.Interpolator = new DecelerateInterpolator();
      viewSwitchPointPickTemperature.StartAnimation(animationTemperatureSelect);

      // The description and delete button are swapped only while editing an existing switch point;
      // when adding, only the picker changes.
      if (ViewModel.IsEditingSwitchPoint)
      {
        View textSystemModeDescription = FindViewById<View>(Resource.Id.textSystemModeDescription);
        textSystemModeDescription.Visibility = visible ? ViewStates.Visible : ViewStates.Invisible;

        View buttonSwitchPointDelete = FindViewById<View>(Resource.Id.buttonSwitchPointDelete);
        buttonSwitchPointDelete.Visibility = visible ? ViewStates.Invisible : ViewStates.Visible;

        AlphaAnimation animationTextSelected = new AlphaAnimation(visible ? 0.0f : 1.0f, visible ? 1.0f : 0.0f);
        animationTextSelected.Duration = 200;
        animationTextSelected.StartOffset = visible ? 250 : 0;
        animationTextSelected.Interpolator = new DecelerateInterpolator();
        textSystemModeDescription.StartAnimation(animationTextSelected);

        AlphaAnimation animationDelete = new AlphaAnimation(visible ? 1.0f : 0.0f, visible ? 0.0f : 1.0f);
        animationDelete.Duration = 200;
        animationDelete.StartOffset = visible ? 0 : 250;
        animationDelete.Interpolator = new DecelerateInterpolator();
        buttonSwitchPointDelete.StartAnimation(animationDelete);
      }
    }

    /// <summary>
    /// Fades the temperature info over 500 ms while the widget is being touched and back
    /// afterwards. Only alpha changes, so Visibility stays as it was. It does nothing if the layout
    /// lacks the container.
    /// </summary>
    void UpdateUIControlsVisibility(bool visible)
    {
      View infoContainer = FindViewById<View>(Resource.Id.viewSwitchPointPickTemperature);
      if (infoContainer != null)
      {
        // create animator
        Animator animator = ObjectAnimator.OfFloat(infoContainer, "alpha", visible ? 0.0f : 1.0f, visible ? 1f : 0f);
        AnimatorSet animatorSet = new AnimatorSet();
        animatorSet.Play(animator);
        animatorSet.SetDuration(500);
        animatorSet.SetInterpolator(new LinearInterpolator());
        animatorSet.Start();
      }
    }

    void RegisterDialogFragments()
    {
      var fragmentPresenter = Mvx.Resolve<IFragmentPresenter>();

      // Reuses the existing host on later resumes, so each resume registers the same instance for
      // StringPickerRadioViewModel.
      _dialogFragmentHost = _dialogFragmentHost ?? new MvxDialogFragmentHost(this, SupportFragmentManager);
      fragmentPresenter.Register(typeof(StringPickerRadioViewModel), _dialogFragmentHost);
    }

    void UnregisterDialogFragments()
    {
      // The host is null if the activity was destroyed before its first resume, so there may be
      // nothing to unregister.
      if (_dialogFragmentHost != null)
      {
        Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
      }
    }

    /// <summary>
    /// Used by all three layouts, so every layout must contain these text views and the set-until
    /// container.
    /// </summary>
    private void PrepareSharedViewContents()
    {
      IFontService fontService = Mvx.Resolve<IFontService>();
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textSystemModeDescription), fontService.SemiBoldFont);

      fontService.SetFont(FindViewById<TextView>(Resource.Id.textSwitchPoint), fontService.SemiBoldFont);
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textNextEventDescription), fontService.SemiBoldFont);
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textHomeSystemIcon), fontService.SemiBoldFont);

      // The command runs before the time picker opens, so the view model is updated before the
      // picker is shown.
      FindViewById<View>(Resource.Id.containerViewSetUntil).Click += delegate
      {
        ViewModel.SetUntilButtonClicked.Execute();
        SetTimePicker();
      };
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textViewSetUntilSetting), fontService.SemiBoldFont);
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textViewSetUntilTitle), fontService.SemiBoldFont);
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textViewSetUntil), fontService.SemiBoldFont);
    }

    private void PrepareSharedSetTemperatureViewContents()
    {
      _resetTemperatureButton = FindViewById<TextView>(Resource.Id.textResetTemperature);
      // In this class the click only hides the button; any actual reset must come from bindings in
      // the layout.
      _resetTemperatureButton.Click += delegate
      {
        UpdateResetTemperatureButtonVisibility(false);
      };

      IFontService fontService = Mvx.Resolve<IFontService>();
      fontService.SetFont(_resetTemperatureButton, fontService.SemiBoldFont);

      // The reset command runs before CloseView(true), so the temperature is reset before the view
      // closes.
      FindViewById<View>(Resource.Id.buttonSwitchPointDelete).Click += delegate
      {
        ViewModel.ResetTemperature.Execute();
        ViewModel.CloseView(true);
      };

      FindViewById<View>(Resource.Id.buttonHelp).Click += delegate
      {
        ViewModel.ShowHelpGuide(true);
      };
    }

    private void PrepareSetTemperatureView()
    {
      PrepareSharedViewContents();
      PrepareSharedSetTemperatureViewContents();

      // Chooses the cool or heat range for the widget by which single value exists. If neither has
      // a value, neither the widget nor the gradient is set up.
      if (ViewModel.SwitchPointCoolTemperature.HasValue && !ViewModel.SwitchPointHeatTemperature.HasValue)
      {
        _temperatureGradientView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView);
        _temperatureGradientView.AnimateChanges = true;
        _temperatureGradientView.Temperature1 = ViewModel.SwitchPointCoolTemperature;

        _setTemperatureWidget = FindViewById<SetTemperatureWidget>(Resource.Id.setTemperatureWidget);
        _setTemperatureWidget.TemperatureListener = this;
        _setTemperatureWidget.CurrentTemp = ViewModel.SwitchPointCoolTemperature.Value;
        _setTemperatureWidget.LowTemp = ViewModel.MinCoolSetPoint;
        _setTemperatureWidget.HighTemp = ViewModel.MaxCoolSetPoint;
      }
      else if (!ViewModel.SwitchPointCoolTemperature.HasValue && ViewModel.SwitchPointHeatTemperature.HasValue)
      {
        _temperatureGradientView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView);
        _temperatureGradientView.AnimateChanges = true;
        _temperatureGradientView.Temperature1 = ViewModel.SwitchPointHeatTemperature;

        _setTemperatureWidget = FindViewById<SetTemperatureWidget>(Resource.Id.setTemperatureWidget);
        _setTemperatureWidget.TemperatureListener = this;
        _setTemperatureWidget.CurrentTemp = ViewModel.SwitchPointHeatTemperature.Value;
        _setTemperatureWidget.LowTemp = ViewModel.MinHeatSetPoint;
        _setTemperatureWidget.HighTemp = ViewModel.MaxHeatSetPoint;
      }
    }

    /// <summary>
    /// The pager layout, used when both cool and heat temperatures are set.
    /// </summary>
    private void PrepareSetTemperatureNAView()
    {
      PrepareSharedViewContents();
      PrepareSharedSetTemperatureViewContents();

      ViewPager pager = FindViewById<ViewPager>(Resource.Id.homeSystemContainer);
      _adapter = new SetTempPagerAdapter(SupportFragmentManager, SetTempPagerAdapter.ContainingViewType.ScheduleAddEditSwitchPointView);
      pager.Adapter = _adapter;
      // Keeps one page on each side of the current page alive, so from the middle page all three
      // pages stay loaded.
      pager.OffscreenPageLimit = 1;
      // Added before SetCurrentItem, so the listener hears the move to page 1 and OnPageSelected
      // sets the initial indicators.
      pager.AddOnPageChangeListener(this);
      // Starts on the middle page without a scroll animation.
      pager.SetCurrentItem(1, false);
    }

    private void PrepareSetHotWaterView()
    {
      PrepareSharedViewContents();

      IFontService fontService = Mvx.Resolve<IFontService>();
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textViewDhwOn), fontService.RegularFont);
      fontService.SetFont(FindViewById<TextView>(Resource.Id.textViewDhwOff), fontService.RegularFont);

      // The On and Off previews show fixed temperatures, 35 and 5, that do not depend on the view
      // model.
      FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientViewOn).Temperature1 = 35;
      FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientViewOff).Temperature1 = 5;

      FindViewById<View>(Resource.Id.containerViewHotWaterSetting).Click += delegate
      {
        // Toggles only between On and Off; any other status is left unchanged, but the control is
        // still redrawn.
        if (ViewModel.HotWaterStatus == DhwStatus.On)
        {
          ViewModel.HotWaterStatus = DhwStatus.Off;
        }
        else if (ViewModel.HotWaterStatus == DhwStatus.Off)
        {
          ViewModel.HotWaterStatus = DhwStatus.On;
        }

        UpdateHotWaterControl(true);
      };
      // The first draw is not animated, so the screen opens already showing the current status.
      UpdateHotWaterControl(false);

      FindViewById<View>(Resource.Id.buttonSwitchPointDelete).Click += delegate
      {
        // Restores the device's current status, which discards the edit before the view closes.
        ViewModel.HotWaterStatus = ViewModel.CurrentDHWStatus;
        ViewModel.CloseView(true);
      };

      FindViewById<View>(Resource.Id.buttonHelp).Visibility = ViewStates.Gone;
    }

    /// <summary>
    /// Shows exactly one of the two status views. When animate is true it cross-fades them;
    /// switching to On, for example, fades the enabled view from 0 to 1 and the disabled view from
    /// 1 to 0 over 200 ms.
    /// </summary>
    private void UpdateHotWaterControl(bool animate)
    {
      View viewDhwEnabled = FindViewById<View>(Resource.Id.viewDhwEnabled);
      View viewDhwDisabled = FindViewById<View>(Resource.Id.viewDhwDisabled);

      bool on = ViewModel.HotWaterStatus == DhwStatus.On;
      viewDhwEnabled.Visibility = on ? ViewStates.Visible : ViewStates.Invisible;
      viewDhwDisabled.Visibility = !on ? ViewStates.Visible : ViewStates.Invisible;

      if (animate)
      {
        AlphaAnimation animationDhwEnabled = new AlphaAnimation(on ? 0 : 1, on ? 1 : 0);
        AlphaAnimation animationDhwDisabled = new AlphaAnimation(on ? 1 : 0, on ? 0 : 1);

        animationDhwEnabled.Duration = 200;
        animationDhwEnabled.Interpolator = new DecelerateInterpolator();
        // FillAfter keeps each view at its final alpha after the animation ends.
        animationDhwEnabled.FillAfter = true;
        viewDhwEnabled.StartAnimation(animationDhwEnabled);

        animationDhwDisabled.Duration = 200;
        animationDhwDisabled.Interpolator = new DecelerateInterpolator();
        animationDhwDisabled.FillAfter = true;
        viewDhwDisabled.StartAnimation(animationDhwDisabled);
      }
    }
  }
}

/*
 * Builds each room page for the pager: MvvmCross inflates and binds the template, then this
 * adapter applies the regular font to the temperature and schedule text views and wires the back,
 * schedule and heating-off controls. Those controls reach the RoomListView view model through the
 * view parent's context. Every page reports itself as changed, so the pager rebuilds all pages
 * whenever the data set changes.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid.Controls
{
    using MvvmCross.Platform;
    using Lantalia.App.Core.ViewModels;

    public class RoomViewBindablePagerAdapter : MvxBindablePagerAdapter
    {
        private IFontService _fontService;
        private Context _context;

        public RoomViewBindablePagerAdapter(Context context)
            : base(context)
        {
            _context = context;
        }

        public RoomViewBindablePagerAdapter(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
            _context = context;
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            View view = base.GetBindableView(convertView, source, templateId);

            // The font service is resolved again for every page view that is built.
            _fontService = Mvx.Resolve<IFontService>();

            var txtFromTemperature = view.FindViewById<TextView>(Resource.Id.txtZoneTemp);
            var txtFromTemperatureDecimal = view.FindViewById<TextView>(Resource.Id.txtZoneTempDecimal);
            var txtFromUnit = view.FindViewById<TextView>(Resource.Id.txtZoneTempUnit);
			var txtCurrentScheduleName = view.FindViewById<TextView>(Resource.Id.txtCurrentScheduleName);
			var txtNextScheduleTemperature = view.FindViewById<TextView>(Resource.Id.txtNextTemperatureUnitsNext);


            _fontService.SetFont(txtFromTemperature, _fontService.RegularFont);
            _fontService.SetFont(txtFromTemperatureDecimal, _fontService.RegularFont);
            _fontService.SetFont(txtFromUnit, _fontService.RegularFont);
			_fontService.SetFont(txtCurrentScheduleName, _fontService.RegularFont);
			_fontService.SetFont(txtNextScheduleTemperature, _fontService.RegularFont);

            var backButton = view.FindViewById<ImageView>(Resource.Id.back_button);
            backButton.Click += (sender, args) =>
                {
                    // The view model is found through the clicked view's parent layout context
                    // cast to RoomListView. Only a NullReferenceException along that chain
                    // switches to the fallback.
                    try
                    {
                        ((RoomListView)((RelativeLayout)((View)sender).Parent).Context).ViewModel.CloseView();
                    }
                    catch (NullReferenceException)
                    {
                        // The fallback presses back on the current top activity and throws
                        // MvxException when no top-activity service is registered.
                        if (!Mvx.CanResolve<IMvxAndroidCurrentTopActivity>())
                            throw new MvxException("Cannot get main activity");

                        var currentTopActivity = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
                        var activity = currentTopActivity.Activity;
                        activity.OnBackPressed();
                    }
                };

            var scheduleButton = view.FindViewById<ImageView>(Resource.Id.schedule_button);
            scheduleButton.Click += (sender, args) =>
                    {
                        // A full garbage collection is forced before the schedule screen opens.
                        GC.Collect();
                        ((RoomListView)((RelativeLayout)((View)sender).Parent).Context).ViewModel.ShowScheduleViewModel();
                    };

            var heatingOffButton = view.FindViewById<Switch>(Resource.Id.heating_off_button);
            // The switch always starts from Rooms[0], whichever page this view belongs to. It is
            // set before the handler below is attached, so this first assignment does not run the
            // toggle command.
            heatingOffButton.Checked = ((RoomListView)((RelativeLayout)heatingOffButton.Parent).Context).ViewModel.Rooms[0].CollHeatingStatus;
            heatingOffButton.CheckedChange += delegate
                                                  {
                                                      var rooms = ((RoomListView)((RelativeLayout)heatingOffButton.Parent).Context).ViewModel.Rooms;
                                                      // Any later check change runs the first room's
                                                      // toggle command with a null parameter.
                                                      rooms[0].SetColHeatingStatus.Execute(null);
                                                  };

            return view;
        }

        public override int GetItemPosition(Java.Lang.Object @object)
        {
            // Returning PositionNone marks every page as stale, so notifyDataSetChanged destroys
            // and rebuilds each page instead of keeping existing views.
            return PositionNone;
        }
    }
}

using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// One custom alert: the room, above or below, the temperature and the hours, then save or
    /// cancel. No layout for this screen came with the app, so it is built here in its plainest
    /// form; each control writes its choice to the view model.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class EditCustomAlertView : MvxActivity<EditCustomAlertViewModel>
    {
        /// <summary>
        /// Back closes the view model too, so the presenter takes the next request for this screen.
        /// </summary>
        public override void OnBackPressed()
        {
            ViewModel.CloseView();
            base.OnBackPressed();
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            var room = new NumberPicker(this);
            room.ValueChanged += (sender, e) => ViewModel.SelectedRoomIndex = e.NewVal;
            var higher = new Switch(this);
            higher.CheckedChange += (sender, e) => ViewModel.IsHigherThan = e.IsChecked;
            var temperature = new NumberPicker(this) { MaxValue = 35 };
            temperature.ValueChanged += (sender, e) => ViewModel.Temperature = e.NewVal;
            var hours = new NumberPicker(this) { MaxValue = 24 };
            hours.ValueChanged += (sender, e) => ViewModel.Hours = e.NewVal;
            var save = new Button(this) { Text = LocalStrings.GenericSave };
            save.Click += (sender, e) => ViewModel.SaveCommand.Execute(null);
            var cancel = new Button(this) { Text = LocalStrings.GenericCANCEL };
            cancel.Click += (sender, e) => ViewModel.CancelCommand.Execute(null);

            var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            foreach (var view in new Android.Views.View[] { room, higher, temperature, hours, save, cancel })
                layout.AddView(view);
            SetContentView(layout);

            // The rooms arrive after the screen opens; the picker offers them once they do.
            ViewModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(ViewModel.Rooms) && ViewModel.Rooms != null)
                {
                    room.SetDisplayedValues(ViewModel.Rooms.ToArray());
                    room.MaxValue = ViewModel.Rooms.Count - 1;
                }
            };
            var set = this.CreateBindingSet<EditCustomAlertView, EditCustomAlertViewModel>();
            set.Bind(room).For(v => v.Value).To(vm => vm.SelectedRoomIndex);
            set.Bind(higher).To(vm => vm.IsHigherThan);
            set.Bind(temperature).For(v => v.Value).To(vm => vm.Temperature);
            set.Bind(hours).For(v => v.Value).To(vm => vm.Hours);
            set.Apply();
        }
    }
}

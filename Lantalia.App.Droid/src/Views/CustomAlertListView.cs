using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Views;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// A zone's custom alerts, one row per alert; a row opens that alert and the add button a new
    /// one. No layout for this screen came with the app, so it is built here in its plainest form.
    /// </summary>
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class CustomAlertListView : MvxActivity<CustomAlertListViewModel>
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

            var add = new Button(this) { Text = "+" };
            add.Click += (sender, e) => ViewModel.AddAlertCommand.Execute(null);
            var list = new MvxListView(this, null);
            list.ItemClick += (sender, e) => ViewModel.Alerts[e.Position].ShowCommand.Execute(null);

            var layout = new LinearLayout(this) { Orientation = Orientation.Vertical };
            layout.AddView(add);
            layout.AddView(list);
            SetContentView(layout);

            var set = this.CreateBindingSet<CustomAlertListView, CustomAlertListViewModel>();
            set.Bind(list).To(vm => vm.Alerts);
            set.Apply();
        }
    }
}

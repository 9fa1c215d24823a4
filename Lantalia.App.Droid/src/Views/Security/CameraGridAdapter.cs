/*
 * Binds each camera tile through MvvmCross and then styles it. It sets fonts on the time, status
 * and no-snapshot texts, and shows a snapshot border only on the first two tiles.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Platform;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views.Security
{
    public class CameraGridAdapter : MvxAdapter
    {
        public CameraGridAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            var view = base.GetView(position, convertView, parent);
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.cameras_view_camera_time), fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.cameras_view_camera_status), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.cameras_no_snapshot_text), fontService.SemiBoldFont);

            var snapshotBorder = view.FindViewById<View>(Resource.Id.cameras_snapshot_border);

            // Positions 0 and 1 get the border; from position 2 on it is Gone and takes no space.
            // It is set on every call because a recycled view may carry the other state.
            snapshotBorder.Visibility = position < 2 ? ViewStates.Visible : ViewStates.Gone;
            
            return view;
        }
    }
}

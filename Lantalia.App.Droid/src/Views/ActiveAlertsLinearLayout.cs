/*
 * Linear layout that passes the alert-row adapter to its base constructor, so rows bound into it
 * get the alert fonts.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using MvvmCross.Binding.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    public class ActiveAlertsLinearLayout : MvxLinearLayout
    {
        public ActiveAlertsLinearLayout(Context context, IAttributeSet attrs) : base(context, attrs, new ActiveAlertsCellAdapter(context))
        {

        }
    }
}

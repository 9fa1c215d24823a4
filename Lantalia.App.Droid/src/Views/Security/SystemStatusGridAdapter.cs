/*
 * Lists security system modes, with the last entry drawn from a separate button layout. Reporting
 * two view types, with the last position as type 1, keeps Android from recycling a mode row as the
 * button row or the reverse.
 */
using System.Linq;
using Android.Content;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Core;

namespace Lantalia.App.Droid.Views.Security
{
    public class SystemStatusGridAdapter : MvxAdapter
    {
        public SystemStatusGridAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
        }
        
        public override int GetItemViewType(int position)
        {
            return position == Count - 1 ? 1 : 0;
        }
        
        public override int ViewTypeCount => 2;

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            templateId = Resource.Layout.view_security_system_status_mode_item;
            // The button layout is used only when ItemsSource is a List of these models and source
            // equals its last item. Otherwise every row uses the mode layout, and the templateId
            // passed in is always ignored.
            if (ItemsSource is System.Collections.Generic.List<SecuritySystemModeModel> items &&
                source == items.LastOrDefault())
            {
                templateId = Resource.Layout.view_security_system_status_button_item;
            }

            return base.GetBindableView(convertView, source, templateId);
        }
    }
}

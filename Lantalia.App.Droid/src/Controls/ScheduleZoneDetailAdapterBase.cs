/*
 * Base for schedule setpoint row adapters. Subclasses override TemplateId to choose their row
 * layout and TempStringConvertor to format a set point's temperature; the defaults return 0 and an
 * empty string.
 */
using Android.Content;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Core.ViewModels.Schedule;

namespace Lantalia.App.Droid.Controls
{
    public class ScheduleZoneDetailAdapterBase : MvxAdapter
    {
        public ScheduleZoneDetailAdapterBase(Context context, IMvxAndroidBindingContext bindingContext)
            : base(context, bindingContext)
        {
        }

        protected virtual int TemplateId()
        {
            return 0;
        }

        protected virtual string TempStringConvertor(SetPointViewModelBase value)
        {
            return string.Empty;
        }
    }
}

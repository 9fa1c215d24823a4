/*
 * List adapter for quick actions. It builds every row from the QuickActionListItemView template,
 * puts the regular font on the row title, and picks the row icon from the bound item's quick
 * action type.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using CrossUI.Droid.Dialog;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using MvvmCross.Platform;
using Lantalia.App.Core.Models;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Views
{
    class QuickActionMenuAdapter : MvxAdapter
    {
        private bool _isSelectedItem;

        public QuickActionMenuAdapter(Context context, IMvxAndroidBindingContext bindingContext) : base(context, bindingContext)
        {
            _isSelectedItem = true;
        }

        protected override View GetBindableView(View convertView, object source, int templateId)
        {
            // The font service is resolved from the MvvmCross container for each row that is
            // built.
            var fontService = Mvx.Resolve<IFontService>();
            // Replaces whatever template id the caller passed, so all rows share one layout.
            templateId = Resource.Layout.QuickActionListItemView;

            // The base call inflates or reuses convertView and binds it to source before the font
            // and icon are adjusted here.
            var view = base.GetBindableView(convertView, source, templateId);

            var label = view.FindViewById<TextView>(Resource.Id.layout_title);
            if (label != null)
            {
                fontService.SetFont(label, fontService.RegularFont);
            }

            var icon = view.FindViewById<ImageView>(Resource.Id.quick_action_icon);

            if (icon != null)
            {
                // Items that are not a QuickActionViewModel keep the icon the layout already has.
                var vm = source as QuickActionViewModel;

                if (vm != null)
                {
                    UpdateMenuIcon(icon, vm);
                }
            }
            return (view);
        }

        private void UpdateMenuIcon(ImageView otaMenuIcon, QuickActionViewModel vm)
        {
            // Both away-status types use the away icon. Room, and any type not listed here, leaves
            // the icon as it already is on the view.
            switch (vm.QuickActionType)
            {
                case QuickActionType.ViewOTA:
                    otaMenuIcon.SetImageResource(Resource.Mipmap.icon_vw);
                    break;

                case QuickActionType.WholeHouse:
                    otaMenuIcon.SetImageResource(Resource.Mipmap.icon_wholehouse);
                    break;

                case QuickActionType.HotWater:
                    otaMenuIcon.SetImageResource(Resource.Mipmap.icon_hw);
                    break;

                case QuickActionType.AwayStatus:
                    otaMenuIcon.SetImageResource(Resource.Mipmap.icon_awaymode);
                    break; 

                case QuickActionType.LegacyAwayStatus:
                    otaMenuIcon.SetImageResource(Resource.Mipmap.icon_awaymode);
                    break;

                case QuickActionType.Room:
                    break;

            }
        }
    }
}

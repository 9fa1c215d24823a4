/*
 * Base for system-error fragments. A subclass assigns the two link properties, then passes its
 * inflated view to SetupTextAndFont. That call puts those strings on the support and marketing
 * link buttons and applies the shared semibold and regular fonts.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    public class ErrorSystemBaseFragmentView : BaseLocationFragmentView
    {
        /// <summary>
        /// Read only when SetupTextAndFont runs, so a subclass must assign it before that call.
        /// </summary>
        protected string SupportLinkButtonUrl { get; set; }
        protected string MarketingLinkButtonUrl { get; set; }

        /// <summary>
        /// Virtual so subclasses can change the setup. The view passed in must contain both link
        /// buttons plus the title and the second and third description texts.
        /// </summary>
        public virtual void SetupTextAndFont(View view)
        {
            var supportLinkButton = view.FindViewById<Button>(Resource.Id.supportLinkButton);
            var marektingLinkButton = view.FindViewById<Button>(Resource.Id.marketingLinkButton);

            supportLinkButton.SetText(SupportLinkButtonUrl, null);
            marektingLinkButton.SetText(MarketingLinkButtonUrl, null);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.errorTitleText), fontService.SemiBoldFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.errorDescriptionTwoText), fontService.RegularFont);
            fontService.SetFont(supportLinkButton, fontService.RegularFont);
            fontService.SetFont(view.FindViewById<TextView>(Resource.Id.errorDescriptionThreeText), fontService.RegularFont);
            fontService.SetFont(marektingLinkButton, fontService.RegularFont);
        }
    }
}

/*
 * Adds an "ImageDrawable" custom binding target for `ImageView`, set one-way from the view model.
 * Values that are not a `Drawable` are traced as warnings and leave the image unchanged.
 * Exceptions from the view are reported to analytics and rethrown.
 */
using System;
using Android.Graphics.Drawables;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using Honeywell.AppAnalyticsService;

namespace Lantalia.App.Droid.CustomBinding
{
    public class ImageViewImageDrawableTargetBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// Must be called on the binding registry during setup, before any layout binds
        /// "ImageDrawable".
        /// </summary>
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<ImageView>(
                "ImageDrawable",
                view => new ImageViewImageDrawableTargetBinding(view));
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetType => typeof(Drawable);

        public ImageViewImageDrawableTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // A null value or any non-`Drawable` object, e.g. a string path, is skipped here.
            if (value is not Drawable drawable)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Value was not a valid Drawable");
                return;
            }
            
            var imageView = (ImageView)target;
            try
            {
                imageView.SetImageDrawable(drawable);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                // Rethrowing keeps the failure visible to the binding engine after it has been
                // tracked.
                throw;
            }
        }
    }
}

/*
 * Adds a "ScaleType" custom binding target for `ImageView`, applied one-way from the view model. A
 * value that is not an `ImageView.ScaleType` only produces a warning trace. Failures while
 * applying are sent to analytics and then rethrown.
 */
using System;
using Android.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Binding.Droid.Target;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;

namespace Lantalia.App.Droid.CustomBinding
{
    public class ImageViewScaleTypeTargetBinding : MvxAndroidTargetBinding
    {
        /// <summary>
        /// The registry must receive this before layouts binding "ScaleType" are inflated.
        /// </summary>
        public static void Register(IMvxTargetBindingFactoryRegistry registry)
        {
            registry.RegisterCustomBindingFactory<ImageView>(
                "ScaleType",
                view => new ImageViewScaleTypeTargetBinding(view));
        }

        public override MvxBindingMode DefaultMode => MvxBindingMode.OneWay;

        public override Type TargetType => typeof (ImageView.ScaleType);

        public ImageViewScaleTypeTargetBinding(ImageView imageView)
            : base(imageView)
        {
        }

        protected override void SetValueImpl(object target, object value)
        {
            // Null or wrongly typed values leave the current scale type unchanged.
            if (value is not ImageView.ScaleType scaleType)
            {
                MvxBindingTrace.Trace(MvxTraceLevel.Warning, "Value was not a valid ImageView.ScaleType");
                return;
            }

            var imageView = (ImageView) target;
            try
            {
                imageView.SetScaleType(scaleType);
            }
            catch (Exception e)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                // The exception still propagates after tracking.
                throw;
            }
        }
    }
}

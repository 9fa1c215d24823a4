using System;
using Android.Widget;
using MvvmCross.Binding.Droid.Target;

namespace Lantalia.App.Droid.CustomBinding
{
    /// <summary>
    /// MvxAndroidTargetBinding which binds an ImageView's layout width with a view model property.
    /// </summary>
    public class ImageViewLayoutWidthTargetBinding : MvxAndroidTargetBinding
    {
        public ImageViewLayoutWidthTargetBinding(ImageView target) : base(target)
        {
        }

        /// <summary>
        /// Value must be a boxed int, or the cast throws. The width is in pixels.
        /// </summary>
        protected override void SetValueImpl(object target, object value)
        {
            // Changing the width here does not request a new layout, so the new width shows on the
            // next layout pass.
            var intValue = (int)value;
            ((ImageView)target).LayoutParameters.Width = intValue;
        }

        public override Type TargetType => typeof(int);
    }
}

// Stands in for MvvmCross 5's Android target binding base (MvvmCross.Binding.Droid.Target) and the
// view's start-for-result hook (MvvmCross.Platform.Droid.Views): a custom target binding sets its
// value on the view it was made for; nothing is drawn.
using Android.Content;
using MvvmCross.Binding.Bindings.Target;

namespace MvvmCross.Binding.Droid.Target
{
    public abstract class MvxAndroidTargetBinding : MvxConvertingTargetBinding
    {
        protected MvxAndroidTargetBinding(object target) : base(target)
        {
        }
    }
}

namespace MvvmCross.Platform.Droid.Views
{
    public interface IMvxStartActivityForResult
    {
        void MvxInternalStartActivityForResult(Intent intent, int requestCode);
    }
}

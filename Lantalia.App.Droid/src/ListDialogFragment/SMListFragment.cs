using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Droid.Views;
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Droid.ListDialogFragment
{
    /// <summary>
    /// MvvmCross does not support DialogFragments, as with this it cant mix the Dialog with the Fragment UI. Unfortunately
    /// elements within CrossUI require the Fragment functionality in MvvmCross to handle DataBinding, animations, and
    /// attaching/detaching. As a result we needed to create custom derived classes to handle Dialog and the MvvmCross effects
    /// of the attaching CrossUI elements and our custom controls
    /// </summary>
    public class SmListFragment : ListFragment, IMvxFragmentView
    {
        /// <summary>
        /// These are plain stored properties with no binding behaviour; derived fragments hide them
        /// with their own members.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }
        public object DataContext { get; set; }
        public IMvxViewModel ViewModel { get; set; }

    }
}

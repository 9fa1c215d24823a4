/*
 * An MvvmCross binding context owner that also exposes a settable DataContext.
 */
using MvvmCross.Binding.BindingContext;

namespace Lantalia.App.Droid.CustomElements
{
	public interface IBindableElement : IMvxBindingContextOwner
	{
		object DataContext { get; set; }
	}
}

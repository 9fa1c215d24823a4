/*
 * Base for view models that pair one model item with the parent view model that owns it. Both are
 * fixed at construction and exposed read-only.
 */
using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core.ViewModels.BaseViewModels
{
    public abstract class WrappedViewModel<TModel, TParentViewModel> : MvxViewModel
    where TParentViewModel : IMvxViewModel
    {
        private readonly TModel _item;
        private readonly TParentViewModel _parent;

        protected WrappedViewModel(TModel item, TParentViewModel parent)
        {
            _item = item;
            _parent = parent;
        }

        public TModel Item => _item;
        public TParentViewModel Parent => _parent;
    }
}

using System;

namespace Lantalia.App.Droid.Presenters
{
    /// <summary>
    /// The presenter side of the fragment hosts (AndroidFragmentPresenter).
    /// </summary>
    public interface IFragmentPresenter
    {
        void Register(Type viewModelType, IFragmentHost host);
        void Unregister(IFragmentHost host);
    }
}

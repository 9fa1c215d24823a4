// Stand-in for MvvmCross.Platform.Core.MvxDelegateExtensions (MvvmCross 5): raising an event
// handler that may have no subscribers.
using System;

namespace MvvmCross.Platform.Core
{
    public static class MvxDelegateExtensions
    {
        public static void Raise(this EventHandler eventHandler, object sender)
            => eventHandler?.Invoke(sender, EventArgs.Empty);

        public static void Raise<T>(this EventHandler<MvxValueEventArgs<T>> eventHandler, object sender, T value)
            => eventHandler?.Invoke(sender, new MvxValueEventArgs<T>(value));
    }
}

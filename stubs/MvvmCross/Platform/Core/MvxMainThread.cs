// Stand-in for MvvmCross.Platform.Core (MvvmCross 5): the main thread dispatcher, the data consumer of
// views and value event args.
using System;

namespace MvvmCross.Platform.Core
{
    public interface IMvxMainThreadDispatcher
    {
        bool RequestMainThreadAction(Action action, bool maskExceptions = true);
    }

    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }

    public class MvxValueEventArgs<T> : EventArgs
    {
        public MvxValueEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; private set; }
    }
}

// Stand-in for MvvmCross.Platform.WeakSubscription (MvvmCross 5): a collection-changed subscription
// that holds its handler's target weakly and ends when disposed.
using System;
using System.Collections.Specialized;
using System.Reflection;

namespace MvvmCross.Platform.WeakSubscription
{
    public class MvxNotifyCollectionChangedEventSubscription : IDisposable
    {
        private readonly WeakReference _source;
        private readonly WeakReference _target;
        private readonly MethodInfo _method;
        private readonly NotifyCollectionChangedEventHandler _forwarder;

        public MvxNotifyCollectionChangedEventSubscription(INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            _source = new WeakReference(source);
            _target = new WeakReference(handler.Target);
            _method = handler.Method;
            _forwarder = OnCollectionChanged;
            source.CollectionChanged += _forwarder;
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            var target = _target.Target;
            if (target == null)
                Dispose();
            else
                _method.Invoke(target, new[] { sender, e });
        }

        public void Dispose()
        {
            if (_source.Target is INotifyCollectionChanged source)
                source.CollectionChanged -= _forwarder;
        }
    }

    public static class MvxWeakSubscriptionExtensionMethods
    {
        public static MvxNotifyCollectionChangedEventSubscription WeakSubscribe(this INotifyCollectionChanged source,
            EventHandler<NotifyCollectionChangedEventArgs> eventHandler)
            => new MvxNotifyCollectionChangedEventSubscription(source, eventHandler);
    }
}

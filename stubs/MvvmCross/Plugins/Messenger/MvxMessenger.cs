// Stand-in for the MvvmCross 5 Messenger plug-in (MvvmCross.Plugins.Messenger): messages, subscription
// tokens, strong and weak subscriptions, and the hub that publishes to the subscribers of a message type.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Plugins.Messenger
{
    public abstract class MvxMessage
    {
        protected MvxMessage(object sender)
        {
            if (sender == null)
                throw new ArgumentNullException(nameof(sender));
            Sender = sender;
        }

        public object Sender { get; private set; }
    }

    /// <summary>
    /// Published whenever the subscriptions to a message type change.
    /// </summary>
    public class MvxSubscriberChangeMessage : MvxMessage
    {
        public MvxSubscriberChangeMessage(object sender, Type messageType, int subscriberCount = 0) : base(sender)
        {
            MessageType = messageType;
            SubscriberCount = subscriberCount;
        }

        public Type MessageType { get; private set; }
        public int SubscriberCount { get; private set; }
    }

    public enum MvxReference
    {
        Weak,
        Strong
    }

    /// <summary>
    /// Disposing the token removes its subscription. The token also keeps the subscribed delegate alive.
    /// </summary>
    public sealed class MvxSubscriptionToken : IDisposable
    {
        private readonly Action _disposeMe;
        private readonly object[] _dependentObjects;

        public MvxSubscriptionToken(Guid id, Action disposeMe, params object[] dependentObjects)
        {
            Id = id;
            _disposeMe = disposeMe;
            _dependentObjects = dependentObjects;
        }

        public Guid Id { get; private set; }

        public void Dispose() => _disposeMe();
    }

    /// <summary>
    /// Declares only part of the MvvmCross IMvxMessenger. The library's interface also has
    /// thread-pool subscriptions, subscription counts, tag queries and purge requests.
    /// </summary>
    public interface IMvxMessenger
    {
        MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage;
        void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage;
        bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage;
        void Publish<TMessage>(TMessage message) where TMessage : MvxMessage;
    }

    /// <summary>
    /// Delivers on the publishing thread, in subscription order; main-thread subscriptions are
    /// delivered through the registered main thread dispatcher when there is one.
    /// </summary>
    public class MvxMessengerHub : IMvxMessenger
    {
        private class Subscription
        {
            public Guid Id;
            public string Tag;
            public bool OnMainThread;
            public Delegate Strong;
            public WeakReference Target;
            public MethodInfo Method;

            /// <summary>
            /// The delegate to call, or null when a weak subscriber has been collected.
            /// </summary>
            public Delegate Action(Type actionType)
            {
                if (Strong != null)
                    return Strong;
                var target = Target.Target;
                return target == null ? null : Method.CreateDelegate(actionType, target);
            }
        }

        private readonly Dictionary<Type, List<Subscription>> _subscriptions = new Dictionary<Type, List<Subscription>>();

        public MvxSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => SubscribeInternal(deliveryAction, reference, tag, false);

        public MvxSubscriptionToken SubscribeOnMainThread<TMessage>(Action<TMessage> deliveryAction, MvxReference reference = MvxReference.Weak, string tag = null) where TMessage : MvxMessage
            => SubscribeInternal(deliveryAction, reference, tag, true);

        private MvxSubscriptionToken SubscribeInternal<TMessage>(Action<TMessage> deliveryAction, MvxReference reference, string tag, bool onMainThread) where TMessage : MvxMessage
        {
            if (deliveryAction == null)
                throw new ArgumentNullException(nameof(deliveryAction));
            var subscription = new Subscription { Id = Guid.NewGuid(), Tag = tag, OnMainThread = onMainThread };
            // A delegate without a target (static method) has nothing to hold weakly.
            if (reference == MvxReference.Strong || deliveryAction.Target == null)
                subscription.Strong = deliveryAction;
            else
            {
                // This stub holds the delegate's target weakly and rebuilds the delegate from its
                // method on each publish. So dropping the token does not end the subscription
                // while the target is still alive. MvvmCross instead holds the delegate itself
                // weakly, and only the token keeps that delegate alive. There, a discarded token
                // lets a weak subscription be collected even though its target lives on.
                subscription.Target = new WeakReference(deliveryAction.Target);
                subscription.Method = deliveryAction.Method;
            }
            int count;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(typeof(TMessage), out var list))
                    _subscriptions[typeof(TMessage)] = list = new List<Subscription>();
                list.Add(subscription);
                count = list.Count;
            }
            PublishSubscriberChange(typeof(TMessage), count);
            return new MvxSubscriptionToken(subscription.Id, () => Unsubscribe(typeof(TMessage), subscription.Id), deliveryAction);
        }

        public void Unsubscribe<TMessage>(MvxSubscriptionToken mvxSubscriptionId) where TMessage : MvxMessage
            => Unsubscribe(typeof(TMessage), mvxSubscriptionId.Id);

        private void Unsubscribe(Type messageType, Guid id)
        {
            int count;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(messageType, out var list) || list.RemoveAll(s => s.Id == id) == 0)
                    return;
                count = list.Count;
            }
            PublishSubscriberChange(messageType, count);
        }

        public bool HasSubscriptionsFor<TMessage>() where TMessage : MvxMessage
        {
            lock (_subscriptions)
                return _subscriptions.TryGetValue(typeof(TMessage), out var list) && list.Any(s => s.Strong != null || s.Target.IsAlive);
        }

        public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
        {
            if (message == null)
                throw new ArgumentNullException(nameof(message));
            var messageType = message.GetType();
            var actionType = typeof(Action<>).MakeGenericType(messageType);
            List<Subscription> subscribers;
            lock (_subscriptions)
            {
                if (!_subscriptions.TryGetValue(messageType, out var list))
                    return;
                subscribers = list.ToList();
            }
            var collected = 0;
            foreach (var subscription in subscribers)
            {
                var action = subscription.Action(actionType);
                if (action == null)
                {
                    collected++;
                    lock (_subscriptions)
                        _subscriptions[messageType].Remove(subscription);
                    continue;
                }
                if (subscription.OnMainThread && Mvx.TryResolve<Platform.Core.IMvxMainThreadDispatcher>(out var dispatcher))
                    dispatcher.RequestMainThreadAction(() => Deliver(action, message));
                else
                    Deliver(action, message);
            }
            if (collected > 0)
            {
                int count;
                lock (_subscriptions)
                    count = _subscriptions[messageType].Count;
                PublishSubscriberChange(messageType, count);
            }
        }

        private static void Deliver(Delegate action, MvxMessage message)
        {
            try
            {
                action.DynamicInvoke(message);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private void PublishSubscriberChange(Type messageType, int count)
        {
            if (messageType != typeof(MvxSubscriberChangeMessage))
                Publish(new MvxSubscriberChangeMessage(this, messageType, count));
        }
    }

    public class PluginLoader : IMvxPluginLoader
    {
        public static readonly PluginLoader Instance = new PluginLoader();

        public void EnsureLoaded() => Mvx.Resolve<IMvxPluginManager>().EnsurePluginLoaded<PluginLoader>();
    }

    public class Plugin : IMvxPlugin
    {
        public void Load() => Mvx.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
    }
}

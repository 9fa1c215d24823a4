/*
 * Joins two asynchronous messenger replies into one result. The monitor subscribes to model
 * messages of two types and to general errors, and it keeps only the models whose request ids
 * match. Once both models are present, it publishes a combined model under the client's request
 * id. An error for either id instead publishes an error under the client id. Whichever outcome
 * comes first wins: a completion flag guarded by a lock stops a second publish, and completing
 * unsubscribes all three handlers.
 */
using System;
using Lantalia.App.Core.Messages;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Brokers
{
    public class BrokeredRequestMonitor<TListenModel1, TListenModel2, TClientModel>
        where TListenModel1 : class
        where TListenModel2 : class
        where TClientModel : class
    {
        private readonly Func<TListenModel1, TListenModel2, TClientModel> _messageConversionFunc;
        private readonly IMvxMessenger _messenger;
        private MvxSubscriptionToken _model1Token;
        private MvxSubscriptionToken _model2Token;
        private MvxSubscriptionToken _failureToken;
        private bool _completed;
        private Object _lockObject = new Object();

        /// <summary>
        /// The subscriptions use strong references, so the messenger keeps the monitor alive after
        /// its creator drops it. A monitor that never completes stays subscribed.
        /// </summary>
        public BrokeredRequestMonitor(IMvxMessenger messenger, int clientRequestId, int model1RequestId, int model2RequestId, Func<TListenModel1, TListenModel2, TClientModel> messageConversionFunc)
        {
            _messageConversionFunc = messageConversionFunc;
            _messenger = messenger;

            ClientRequestId = clientRequestId;
            Model1RequestId = model1RequestId;
            Model2RequestId = model2RequestId;
  
            lock (_lockObject)
            {
                _model1Token = messenger.Subscribe<ModelNetworkMessage<TListenModel1>>(OnModel1Success, MvxReference.Strong);
                _model2Token = messenger.Subscribe<ModelNetworkMessage<TListenModel2>>(OnModel2Success, MvxReference.Strong);
                _failureToken = messenger.Subscribe<ApiGeneralErrorMessage>(OnApiGeneralError, MvxReference.Strong);
            }
        }

        public int ClientRequestId { get; private set; }

        public int Model1RequestId { get; private set; }

        public int Model2RequestId { get; private set; }

        public TListenModel1 Model1 { get; private set; }

        public TListenModel2 Model2 { get; private set; }

        private void OnApiGeneralError(ApiGeneralErrorMessage message)
        {
            // Every subscriber receives every general error, so errors for unrelated requests are
            // ignored here.
            if (message.RequestId != Model1RequestId && message.RequestId != Model2RequestId)
                return;

            CompleteWithErrorMessage();
        }

        private void CompleteWithErrorMessage()
        {
            lock (_lockObject)
            {
                // A later completion, for example an error arriving after success, returns here
                // without publishing again.
                if (_completed)
                    return;
                _completed = true;
                UnsubscribeAll();
                _messenger.Publish(new ApiGeneralErrorMessage(this, ClientRequestId));
            }
        }

        private void CompleteWithSuccess()
        {
            lock (_lockObject)
            {
                if (_completed)
                    return;
                _completed = true;
                UnsubscribeAll();
                // Both stored models are non-null here, because success is only reached after
                // AreAllModelsAvailable.
                var messageofSpecifiedType = _messageConversionFunc(Model1, Model2);

                _messenger.Publish(new ModelNetworkMessage<TClientModel>(this, ClientRequestId, messageofSpecifiedType));
            }
        }

        /// <summary>
        /// A null model counts as not yet received, so inserting null never completes the request.
        /// </summary>
        private bool AreAllModelsAvailable()
        {
            if (Model1 == null || Model2 == null)
                return false;

            return true;
        }

        /// <summary>
        /// Callers may supply a model directly instead of waiting for a message, as
        /// EditCustomAlertBroker does for new alerts. If the other model is already present, this
        /// completes the request at once.
        /// </summary>
        public void InsertModel1(TListenModel1 model1)
        {
            lock (_lockObject)
            {
                Model1 = model1;
                if (AreAllModelsAvailable())
                    CompleteWithSuccess();
            }
        }

        public void InsertModel2(TListenModel2 model2)
        {
            lock (_lockObject)
            {
                Model2 = model2;
                if (AreAllModelsAvailable())
                    CompleteWithSuccess();
            }
        }

        private void OnModel2Success(ModelNetworkMessage<TListenModel2> message)
        {
            if (message.RequestId != Model2RequestId)
                return;

            InsertModel2(message.Model);
        }

        private void OnModel1Success(ModelNetworkMessage<TListenModel1> message)
        {
            if (message.RequestId != Model1RequestId)
                return;

            InsertModel1(message.Model);
        }

        /// <summary>
        /// Each token is cleared after unsubscribing, so calling this again does nothing.
        /// </summary>
        private void UnsubscribeAll()
        {
            if (_model1Token != null)
            {
                _messenger.Unsubscribe<ModelNetworkMessage<TListenModel1>>(_model1Token);
                _model1Token = null;
            }

            if (_model2Token != null)
            {
                _messenger.Unsubscribe<ModelNetworkMessage<TListenModel2>>(_model2Token);
                _model2Token = null;
            }

            if (_failureToken != null)
            {
                _messenger.Unsubscribe<ApiGeneralErrorMessage>(_failureToken);
                _failureToken = null;
            }
        }
    }
}

/*
 * Ties the app-wide ApiGeneralErrorMessage broadcast to the view model that started the request.
 * NewRequestId takes an id from the shared request-id service and records it as pending. When an
 * error message arrives on the main thread, its id is matched and removed, and only then is
 * OnOurApiGeneralErrorMessage called. ActiveRequestCount mirrors the number of pending ids for
 * binding.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public abstract class BaseNetworkViewModel : BaseAuthenticationViewModel
    {
        private readonly IRequestIdService _requestIdService;
        private int _activeRequestCount;
        /// <summary>
        /// Ids issued by this instance and not yet matched to an error message; every access is
        /// guarded by lock(this).
        /// </summary>
        private readonly List<int> _activeRequestIds = new List<int>();
        // Held so the messenger's weak subscription lives as long as this view model.
        private readonly MvxSubscriptionToken _apiGeneralErrorToken;

        protected BaseNetworkViewModel()
        {
            var requestIdService = Mvx.Resolve<IRequestIdService>();
            _requestIdService = requestIdService;

            _apiGeneralErrorToken = MvxMessenger.SubscribeOnMainThread<ApiGeneralErrorMessage>(OnApiGeneralErrorMessage);
        }

        protected BaseNetworkViewModel(IBaseIoCContainer baseIoCContainer, IRequestIdService requestIdService)
            : base(baseIoCContainer)
        {
            _requestIdService = requestIdService;

            _apiGeneralErrorToken = MvxMessenger.SubscribeOnMainThread<ApiGeneralErrorMessage>(OnApiGeneralErrorMessage);
        }

        /// <summary>
        /// Messages whose id belongs to another view model are ignored.
        /// </summary>
        void OnApiGeneralErrorMessage(ApiGeneralErrorMessage message)
        {
            if (CheckIsMyRequestIdRemoveIfItIs(message.RequestId))
            {
                OnOurApiGeneralErrorMessage(message);
            }
        }

        /// <summary>
        /// Empty by default; override to react to errors for this view model's own requests.
        /// </summary>
        protected virtual void OnOurApiGeneralErrorMessage(ApiGeneralErrorMessage message)
        {
            
        }


        /// <summary>
        /// The lock keeps the list and the count in step when ids are issued from more than one
        /// thread.
        /// </summary>
        protected int NewRequestId()
        {
            lock (this)
            {
                int newid = _requestIdService.NextId;
                _activeRequestIds.Add(newid);
                ActiveRequestCount = _activeRequestIds.Count;
                return newid;
            }
        }

        /// <summary>
        /// Matches an id at most once, because removal means a second message with the same id
        /// returns false. Returning straight after Remove stops the foreach from moving on over a
        /// list it has just changed. For example, with pending [3, 7] and id 7, the list becomes
        /// [3], the count becomes 1, and the method returns true.
        /// </summary>
        protected bool CheckIsMyRequestIdRemoveIfItIs(int id)
        {
            lock (this)
            {
                foreach (var activeRequestId in _activeRequestIds)
                {
                    if (activeRequestId == id)
                    {
                        _activeRequestIds.Remove(activeRequestId);
                        ActiveRequestCount = _activeRequestIds.Count;
                        return true;
                    }
                }
            }
            return false;
        }

        public int ActiveRequestCount
        {
            get { return _activeRequestCount; }
            // Private, so only the id bookkeeping changes the count. Each change raises a
            // notification for bound views.
            private set
            {
                _activeRequestCount = value;
                RaisePropertyChanged(() => ActiveRequestCount);
            }
        }

        public void CloseView()
        {
            Close(this);
        }
    }
}

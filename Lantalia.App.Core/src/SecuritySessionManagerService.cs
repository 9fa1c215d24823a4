/*
 * Keeps per-location security session tokens plus two timers around them, exposed through a lazily
 * created Instance. AddLocationSecurityToken stores tokens and IsSessionValid checks them;
 * InvalidateSession revokes a token through the authorisation facade and drops it.
 * KeepSessionAliveIfNecessary starts a 15-second timer that refreshes the token of
 * KeepAliveLocationId and invalidates it when the server reports authorisation expiry.
 * StartShutDownTimer arms a 180-second timer that clears every token and sets IsPinRequired. Timer
 * callbacks run on thread-pool threads and share the dictionary and flags with other callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core
{
    public class SecuritySessionManagerService
    {
        private readonly Dictionary<string, string> _sessionTokens;
        private System.Threading.Timer _timer;
        private System.Threading.Timer _shutDownTimer;
        private static readonly TimeSpan TimerCycle = TimeSpan.FromSeconds(15);
        private static readonly TimeSpan ShutDownTimerTimeout = TimeSpan.FromSeconds(180);

        private bool _isUpdating;
        private string _keepAliveLocationId;

        /// <summary>
        /// Created on first access of Instance. The constructor is also public, so any other
        /// instance holds its own separate tokens.
        /// </summary>
        private static readonly Lazy<SecuritySessionManagerService> InternalInstance = new Lazy<SecuritySessionManagerService>(() => new SecuritySessionManagerService());

        public static SecuritySessionManagerService Instance => InternalInstance.Value;

        public bool IsPinRequired { get; private set; }

        /// <summary>
        /// Changing the kept-alive location stops the keep-alive timer, and nothing restarts it
        /// until KeepSessionAliveIfNecessary is called again. Setting the same value does nothing.
        /// </summary>
        public string KeepAliveLocationId
        {
            get { return _keepAliveLocationId; }
            set
            {
                if (_keepAliveLocationId != value)
                {
                    StopTimer();
                    _keepAliveLocationId = value;
                    LoggerHelper.Debug($"SecuritySessionManagerService KeepAliveLocationId => {_keepAliveLocationId}");
                }
            }
        }

        public SecuritySessionManagerService()
        {
            _sessionTokens = new Dictionary<string, string>();
            _isUpdating = false;
        }

        /// <summary>
        /// Demo mode reports every location as valid, even null. Otherwise validity only means a
        /// token is stored; within this class, expiry is detected only by the keep-alive refresh.
        /// </summary>
        public bool IsSessionValid(string locationId)
        {
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive()) return true;
            if (locationId == null) return false;

            LoggerHelper.Trace($"SecuritySessionManagerService IsSessionValid: locationId => {locationId}");
            return _sessionTokens.ContainsKey(locationId);
        }

        public void AddLocationSecurityToken(string locationId, string securitySessionToken)
        {
            LoggerHelper.Trace($"SecuritySessionManagerService AddLocationSecurityToken: locationId => {locationId}");
            // Indexer assignment replaces an existing token for the same location rather than
            // throwing.
            _sessionTokens[locationId] = securitySessionToken;
        }

        public void InvalidateSession(string locationId)
        {
            LoggerHelper.Trace($"SecuritySessionManagerService InvalidateSession: locationId => {locationId}");

            // A failed server revoke is tracked but doesn't stop the local token from being
            // removed below.
            try
            {
                if (_sessionTokens.ContainsKey(locationId))
                {
                    Mvx.Resolve<ISecurityAuthorisationFacade>().InvalidateAuthorisation(_sessionTokens[locationId]);
                }
            }
            catch (Exception ex)
            {
                Mvx.Resolve<IAppAnalyticsService>().TrackException(ex, $"SecuritySessionManagerService InvalidateSession: locationId => {locationId}");
            }

            _sessionTokens.Remove(locationId);

            // Both timers stop when the kept-alive location loses its session or when no sessions
            // remain; invalidating any other location leaves them running.
            if (KeepAliveLocationId == locationId || !_sessionTokens.Any())
            {
                StopShutDownTimer();
                StopTimer();
            }
        }

        /// <summary>
        /// In demo mode the tokens are kept, but the keep-alive timer stops in both cases. The
        /// shutdown timer is not touched here; ShutDownFromTimer stops it after calling ShutDown.
        /// </summary>
        public void ShutDown()
        {
            if (!Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
            {
                _sessionTokens.Clear();
            }
            StopTimer();
        }

        /// <summary>
        /// Restarts the countdown. Any pending shutdown timer is disposed first, so each call
        /// pushes the shutdown a full 180 seconds out again. IsPinRequired resets to false.
        /// </summary>
        public void StartShutDownTimer()
        {
            IsPinRequired = false;
            StopShutDownTimer();
            LoggerHelper.Trace("SecuritySessionManagerService StartShutDownTimer starting shutDownTimer");
            _shutDownTimer = new System.Threading.Timer(ShutDownFromTimer, this, ShutDownTimerTimeout, ShutDownTimerTimeout);
        }

        public void StopShutDownTimer()
        {
            if (_shutDownTimer != null)
            {
                LoggerHelper.Trace("SecuritySessionManagerService StopShutDownTimer stopping shutDownTimer");
                _shutDownTimer?.Dispose();
                _shutDownTimer = null;
            }
        }

        public void KeepSessionAliveIfNecessary()
        {
            LoggerHelper.Trace("SecuritySessionManagerService KeepSessionAliveIfNecessary");

            // Only one keep-alive timer runs at a time; none starts unless a kept-alive location is
            // set and already has a session.
            if (_timer == null && KeepAliveLocationId != null && IsSessionValid(KeepAliveLocationId))
            {
                LoggerHelper.Trace("SecuritySessionManagerService KeepSessionAliveIfNecessary starting timer");
                _timer = new System.Threading.Timer(KeepSessionAlive, this, TimerCycle, TimerCycle);
            }
        }

        /// <summary>
        /// Although the timer has a 180-second period, it is disposed right after the first
        /// shutdown.
        /// </summary>
        private void ShutDownFromTimer(object state)
        {
            IsPinRequired = true;
            ShutDown();
            StopShutDownTimer();
        }

        /// <summary>
        /// Declared async void to fit the timer callback, with the refresh's exceptions caught
        /// inside. _isUpdating makes a tick do nothing while an earlier refresh is still awaiting.
        /// </summary>
        private async void KeepSessionAlive(object state)
        {
            // Read once, so the whole tick works on one location even if KeepAliveLocationId
            // changes in the meantime.
            string locationId = KeepAliveLocationId;
            LoggerHelper.Trace($"SecuritySessionManagerService KeepSessionAlive: locationId => {locationId}");

            if (!_isUpdating && _sessionTokens.ContainsKey(locationId))
            {
                _isUpdating = true;

                LoggerHelper.Trace($"SecuritySessionManagerService KeepSessionAlive: locationId => {locationId}(refreshing session)");

                try
                {
                    var status = await Mvx.Resolve<ISecuritySystemStatusFacade>().RefreshSession(_sessionTokens[locationId]);

                    // Only an authorisation-expiry error ends the session; other errors, and a
                    // refresh that throws, leave it for the next tick.
                    if (status.Status == Honeywell.DataServices.Common.Facades.Models.ResponseStatus.Error &&
                        status.ErrorResponse[0].Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.SecuritySystemAuthorisationExpiry)
                    {
                        InvalidateSession(locationId);
                    }
                }
                catch (Exception ex)
                {
                    Mvx.Resolve<IAppAnalyticsService>().TrackException(ex, $"SecuritySessionManagerService KeepSessionAlive: locationId => {locationId}");
                }

                // Reset even after a failed refresh, so the next tick can try again.
                _isUpdating = false;
            }
        }

        /// <summary>
        /// Does nothing beyond logging when no timer is running.
        /// </summary>
        private void StopTimer()
        {
            LoggerHelper.Trace("SecuritySessionManagerService StopTimer");
            if (_timer != null)
            {
                LoggerHelper.Trace("SecuritySessionManagerService StopTimer stopping timer");
                _timer.Dispose();
                _timer = null;
            }
        }
    }
}

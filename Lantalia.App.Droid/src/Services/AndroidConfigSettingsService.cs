/*
 * Exposes the core configuration values, namely the access token and user id plus the current
 * location's token, user id and panel serial, as an Android service by forwarding each property to
 * the CoreConfigSettingsService held by AndroidSettingsHelper.
 */
using MvvmCross.Platform;
using Lantalia.App.Core.Config;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;

namespace Lantalia.App.Droid.Services
{
    public class AndroidConfigSettingsService : ICoreConfigSettingsService, IPersistentSettings
    {
        /// <summary>
        /// Read from the helper on each access, so every getter and setter works on whatever
        /// instance the helper holds at that moment.
        /// </summary>
        private CoreConfigSettingsService State
        {
            get { return AndroidSettingsHelper<CoreConfigSettingsService>.Settings; }
        }

        public AndroidConfigSettingsService()
        {
        }

        public string AccessTokenInMemory
        {
            get { return State.AccessTokenInMemory; }
            set { State.AccessTokenInMemory = value; }
        }

        public string UserId
        {
            get { return State.UserId; }
            set { State.UserId = value; }
        }

        public string CurrentLocationSecurityAccessTokenInMemory
        {
            get { return State.CurrentLocationSecurityAccessTokenInMemory; }
            set { State.CurrentLocationSecurityAccessTokenInMemory = value; }
        }

        public string CurrentLocationSecurityUserId
        {
            get { return State.CurrentLocationSecurityUserId; }
            set { State.CurrentLocationSecurityUserId = value; }
        }

        public string CurrentLocationSecurityPanelSerial
        {
            get { return State.CurrentLocationSecurityPanelSerial; }
            set { State.CurrentLocationSecurityPanelSerial = value; }
        }

        /// <summary>
        /// Save and EnsureLoaded have empty bodies, so calls through IPersistentSettings neither
        /// write nor reload these values here.
        /// </summary>
        public void Save()
        {
        }

        public void EnsureLoaded()
        {
        }
    }
}

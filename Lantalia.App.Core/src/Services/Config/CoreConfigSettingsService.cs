/*
 * Keeps the account and current-location security values as plain in-memory properties. Save and
 * EnsureLoaded have empty bodies, so nothing persists and every value lasts only as long as the
 * instance.
 */
#region

using Lantalia.App.Core.Config;

#endregion

namespace Lantalia.App.Core.Services.Config
{
    public class CoreConfigSettingsService : ICoreConfigSettingsService, IPersistentSettings
    {
        public CoreConfigSettingsService()
        {
        }

        #region Non Persistent Settings

       /// <summary>
       /// Null until set; ClearCredentialsAppData sets it to an empty string.
       /// </summary>
       public string AccessTokenInMemory { get; set; }

        public string UserId { get; set; }

        public string CurrentLocationSecurityAccessTokenInMemory { get; set; }

        public string CurrentLocationSecurityUserId { get; set; }

        public string CurrentLocationSecurityPanelSerial { get; set; }
        #endregion

        #region IPersistentSettings Members

        public void Save()
        {
            
        }

        public void EnsureLoaded()
        {
            
        }

        #endregion
    }
}

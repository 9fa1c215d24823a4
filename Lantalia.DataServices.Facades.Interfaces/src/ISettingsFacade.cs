/*
 * Calls behind the settings screens. It covers the system notification settings, location
 * information, notification emails, the zone list, zone order and names, and security camera
 * order. Every read returns ResponseData, and every update returns a bare ResponseBase.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISettingsFacade
    {
        Task<ResponseData<SystemNotificationResponse>> GetSystemNotificationSettings(SystemNotificationRequest systemNotificationRequest);

        /// <summary>
        /// Takes the same request type as the read, plus a SettingsNotificationsRequestType value.
        /// </summary>
        Task<ResponseBase> UpdateSystemNotificationSettings(SystemNotificationRequest systemNotificationRequest, SettingsNotificationsRequestType notificationsType);

        Task<ResponseData<LocationInfoResponse>> GetLocationInformation(LocationInfoRequest locationInfoRequest);

        Task<ResponseData<NotificationInfoResponse>> GetNotificationEmails(SettingsBaseRequest settingsBaseRequest);

        Task<ResponseData<ZoneInfoResponse>> GetZoneListData(SettingsBaseRequest settingsBaseRequest);

        /// <summary>
        /// Zone order, zone name and camera order each go in a separate update call.
        /// </summary>
        Task<ResponseBase> UpdateZoneOrder(UpdateZoneOrderDataRequest updateZoneOrderDataRequest);

        Task<ResponseBase> UpdateZoneName(UpdateZoneNameRequest updateZoneDataRequest);

        Task<ResponseBase> UpdateSecurityCameraOrder(UpdateSecurityCameraOrderDataRequest updateSecurityCameraOrderDataRequest);
    }
}

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
    public partial class LocationNotificationGatewayLostSettingRequest : NotificationSettingRequestBase
    {
    }
}

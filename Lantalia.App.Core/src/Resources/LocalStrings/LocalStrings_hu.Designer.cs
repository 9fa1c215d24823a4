namespace Lantalia.App.Core.Resources.LocalStrings {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalStrings_hu {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalStrings_hu() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lantalia.App.Core.Resources.LocalStrings.LocalStrings.hu", typeof(LocalStrings_hu).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AccessDeniedCheckSettingsText {
            get {
                return ResourceManager.GetString("AccessDeniedCheckSettingsText", resourceCulture);
            }
        }
        
        public static string AccessDeniedText {
            get {
                return ResourceManager.GetString("AccessDeniedText", resourceCulture);
            }
        }
        
        public static string AccountChangePasswordHeader {
            get {
                return ResourceManager.GetString("AccountChangePasswordHeader", resourceCulture);
            }
        }
        
        public static string AccountChangePinHeader {
            get {
                return ResourceManager.GetString("AccountChangePinHeader", resourceCulture);
            }
        }
        
        public static string AccountCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("AccountCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        public static string AccountEmailAddress {
            get {
                return ResourceManager.GetString("AccountEmailAddress", resourceCulture);
            }
        }
        
        public static string AccountEmailAddressConfirm {
            get {
                return ResourceManager.GetString("AccountEmailAddressConfirm", resourceCulture);
            }
        }
        
        public static string AccountEmailRequired {
            get {
                return ResourceManager.GetString("AccountEmailRequired", resourceCulture);
            }
        }
        
        public static string AccountEmailsInvalidError {
            get {
                return ResourceManager.GetString("AccountEmailsInvalidError", resourceCulture);
            }
        }
        
        public static string AccountEmailsMatchError {
            get {
                return ResourceManager.GetString("AccountEmailsMatchError", resourceCulture);
            }
        }
        
        public static string AccountPasswordNew {
            get {
                return ResourceManager.GetString("AccountPasswordNew", resourceCulture);
            }
        }
        
        public static string AccountPasswordNewConfirm {
            get {
                return ResourceManager.GetString("AccountPasswordNewConfirm", resourceCulture);
            }
        }
        
        public static string AccountPasswordOld {
            get {
                return ResourceManager.GetString("AccountPasswordOld", resourceCulture);
            }
        }
        
        public static string AccountPinNew {
            get {
                return ResourceManager.GetString("AccountPinNew", resourceCulture);
            }
        }
        
        public static string AccountPinNewConfirm {
            get {
                return ResourceManager.GetString("AccountPinNewConfirm", resourceCulture);
            }
        }
        
        public static string AccountPinOld {
            get {
                return ResourceManager.GetString("AccountPinOld", resourceCulture);
            }
        }
        
        public static string AccountSettingsCurrentPasswordError {
            get {
                return ResourceManager.GetString("AccountSettingsCurrentPasswordError", resourceCulture);
            }
        }
        
        public static string AccountSettingsEditAddress {
            get {
                return ResourceManager.GetString("AccountSettingsEditAddress", resourceCulture);
            }
        }
        
        public static string AccountSettingsEditPrincipleLocation {
            get {
                return ResourceManager.GetString("AccountSettingsEditPrincipleLocation", resourceCulture);
            }
        }
        
        public static string AccountSettingsEmailExistsError {
            get {
                return ResourceManager.GetString("AccountSettingsEmailExistsError", resourceCulture);
            }
        }
        
        public static string AccountSettingsEmailTitle {
            get {
                return ResourceManager.GetString("AccountSettingsEmailTitle", resourceCulture);
            }
        }
        
        public static string AccountSettingsHeader {
            get {
                return ResourceManager.GetString("AccountSettingsHeader", resourceCulture);
            }
        }
        
        public static string AccountSettingsPasswordMainHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPasswordMainHeader", resourceCulture);
            }
        }
        
        public static string AccountSettingsPinMainHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPinMainHeader", resourceCulture);
            }
        }
        
        public static string AccountSettingsPreferencesSectionHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPreferencesSectionHeader", resourceCulture);
            }
        }
        
        public static string AccountSettingsPrincipleLocationTitle {
            get {
                return ResourceManager.GetString("AccountSettingsPrincipleLocationTitle", resourceCulture);
            }
        }
        
        public static string AccountSettingsSaveError {
            get {
                return ResourceManager.GetString("AccountSettingsSaveError", resourceCulture);
            }
        }
        
        public static string AccountSettingsTitle {
            get {
                return ResourceManager.GetString("AccountSettingsTitle", resourceCulture);
            }
        }
        
        public static string ActiveFault {
            get {
                return ResourceManager.GetString("ActiveFault", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerInternalFaultDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerInternalFaultDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerInternalFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerInternalFaultTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerServiceRequiredDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerServiceRequiredDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerServiceRequiredTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerServiceRequiredTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerWaterPresureFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerWaterPresureFailureDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultBoilerWaterPresureFailureTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerWaterPresureFailureTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultChValveCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultChValveCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultDHWActuatorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWActuatorCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultDHWSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultDHWSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorFailureDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultDHWSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultGatewayCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultGatewayCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultGenericLostCommunicationTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericLostCommunicationTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultGenericLowBatteryTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericLowBatteryTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultGenericSensorFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericSensorFaultTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultOutdoorSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultOutdoorSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultOutdoorSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultOutdoorSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempControlSystemCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempControlSystemControllerBatteryLowDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemControllerBatteryLowDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempControlSystemSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemSensorFailureDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempZoneActuatorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneActuatorCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempZoneActuatorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneActuatorLowBatteryDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempZoneSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempZoneSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorFailureDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultTempZoneSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultUnknownFaultDescription {
            get {
                return ResourceManager.GetString("ActiveFaultUnknownFaultDescription", resourceCulture);
            }
        }
        
        public static string ActiveFaultUnknownFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultUnknownFaultTitle", resourceCulture);
            }
        }
        
        public static string ActiveFaultWifiGatewayCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultWifiGatewayCommunicationLostDescription", resourceCulture);
            }
        }
        
        public static string ActivityFeedCommWithPanel {
            get {
                return ResourceManager.GetString("ActivityFeedCommWithPanel", resourceCulture);
            }
        }
        
        public static string ActivityFeedLastEntry {
            get {
                return ResourceManager.GetString("ActivityFeedLastEntry", resourceCulture);
            }
        }
        
        public static string ActivityFeedLoadingErrorMessage {
            get {
                return ResourceManager.GetString("ActivityFeedLoadingErrorMessage", resourceCulture);
            }
        }
        
        public static string ActivityFeedLoadingErrorTitle {
            get {
                return ResourceManager.GetString("ActivityFeedLoadingErrorTitle", resourceCulture);
            }
        }
        
        public static string ActivityFeedSubtitle {
            get {
                return ResourceManager.GetString("ActivityFeedSubtitle", resourceCulture);
            }
        }
        
        public static string ActivityFeedTitle {
            get {
                return ResourceManager.GetString("ActivityFeedTitle", resourceCulture);
            }
        }
        
        public static string ActivityFeedTransferData {
            get {
                return ResourceManager.GetString("ActivityFeedTransferData", resourceCulture);
            }
        }
        
        public static string ActivityFeedUpdateFailed {
            get {
                return ResourceManager.GetString("ActivityFeedUpdateFailed", resourceCulture);
            }
        }
        
        public static string AddCamera {
            get {
                return ResourceManager.GetString("AddCamera", resourceCulture);
            }
        }
        
        public static string AddEditDuplicateSwitchPointErrorMessage {
            get {
                return ResourceManager.GetString("AddEditDuplicateSwitchPointErrorMessage", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointErrorMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointErrorMessage", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointFromTimeMissingMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointFromTimeMissingMessage", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointGenericErrorMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointGenericErrorMessage", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointSetFanSettings {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFanSettings", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointSetFromInfo {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFromInfo", resourceCulture);
            }
        }
        
        public static string AddEditSwitchPointSetFromText {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFromText", resourceCulture);
            }
        }
        
        public static string AddressCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("AddressCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        public static string AddressDetailsAddress {
            get {
                return ResourceManager.GetString("AddressDetailsAddress", resourceCulture);
            }
        }
        
        public static string AddressDetailsCity {
            get {
                return ResourceManager.GetString("AddressDetailsCity", resourceCulture);
            }
        }
        
        public static string AddressDetailsCityRequired {
            get {
                return ResourceManager.GetString("AddressDetailsCityRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsCountry {
            get {
                return ResourceManager.GetString("AddressDetailsCountry", resourceCulture);
            }
        }
        
        public static string AddressDetailsCountryRequired {
            get {
                return ResourceManager.GetString("AddressDetailsCountryRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsFirstName {
            get {
                return ResourceManager.GetString("AddressDetailsFirstName", resourceCulture);
            }
        }
        
        public static string AddressDetailsFirstnameRequired {
            get {
                return ResourceManager.GetString("AddressDetailsFirstnameRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsLanguage {
            get {
                return ResourceManager.GetString("AddressDetailsLanguage", resourceCulture);
            }
        }
        
        public static string AddressDetailsLastName {
            get {
                return ResourceManager.GetString("AddressDetailsLastName", resourceCulture);
            }
        }
        
        public static string AddressDetailsLastnameRequired {
            get {
                return ResourceManager.GetString("AddressDetailsLastnameRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsPersonalInformation {
            get {
                return ResourceManager.GetString("AddressDetailsPersonalInformation", resourceCulture);
            }
        }
        
        public static string AddressDetailsPOBox {
            get {
                return ResourceManager.GetString("AddressDetailsPOBox", resourceCulture);
            }
        }
        
        public static string AddressDetailsPOBoxRequired {
            get {
                return ResourceManager.GetString("AddressDetailsPOBoxRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsPostCode {
            get {
                return ResourceManager.GetString("AddressDetailsPostCode", resourceCulture);
            }
        }
        
        public static string AddressDetailsPostCodePlaceholder {
            get {
                return ResourceManager.GetString("AddressDetailsPostCodePlaceholder", resourceCulture);
            }
        }
        
        public static string AddressDetailsPostCodeValidationError {
            get {
                return ResourceManager.GetString("AddressDetailsPostCodeValidationError", resourceCulture);
            }
        }
        
        public static string AddressDetailsStreetAddressRequired {
            get {
                return ResourceManager.GetString("AddressDetailsStreetAddressRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsUserLanguageRequired {
            get {
                return ResourceManager.GetString("AddressDetailsUserLanguageRequired", resourceCulture);
            }
        }
        
        public static string AddressDetailsZipcodeRequired {
            get {
                return ResourceManager.GetString("AddressDetailsZipcodeRequired", resourceCulture);
            }
        }
        
        public static string AddZone {
            get {
                return ResourceManager.GetString("AddZone", resourceCulture);
            }
        }
        
        public static string AlertBatteryFaultDescription {
            get {
                return ResourceManager.GetString("AlertBatteryFaultDescription", resourceCulture);
            }
        }
        
        public static string AlertCommsFaultDescription {
            get {
                return ResourceManager.GetString("AlertCommsFaultDescription", resourceCulture);
            }
        }
        
        public static string AlertFaultsNada {
            get {
                return ResourceManager.GetString("AlertFaultsNada", resourceCulture);
            }
        }
        
        public static string AlertPasswordsFormatError {
            get {
                return ResourceManager.GetString("AlertPasswordsFormatError", resourceCulture);
            }
        }
        
        public static string AlertPasswordsNoMatchError {
            get {
                return ResourceManager.GetString("AlertPasswordsNoMatchError", resourceCulture);
            }
        }
        
        public static string AlertSensorFaultDescription {
            get {
                return ResourceManager.GetString("AlertSensorFaultDescription", resourceCulture);
            }
        }
        
        public static string AnalyticsSubTitle {
            get {
                return ResourceManager.GetString("AnalyticsSubTitle", resourceCulture);
            }
        }
        
        public static string AnalyticsTitle {
            get {
                return ResourceManager.GetString("AnalyticsTitle", resourceCulture);
            }
        }
        
        public static string AppSettingsExportLogsTitle {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsTitle", resourceCulture);
            }
        }
        
        public static string AppSettingsExportLogsMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsMessage", resourceCulture);
            }
        }
        
        public static string AppSettingsExportLogsEmptyMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsEmptyMessage", resourceCulture);
            }
        }
        
        public static string AppSettingsExportLogsErrorMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsErrorMessage", resourceCulture);
            }
        }
        
        public static string AppSettingsFAQTitle {
            get {
                return ResourceManager.GetString("AppSettingsFAQTitle", resourceCulture);
            }
        }
        
        public static string AppSettingsSupportTitle {
            get {
                return ResourceManager.GetString("AppSettingsSupportTitle", resourceCulture);
            }
        }
        
        public static string AppSettingsTitle {
            get {
                return ResourceManager.GetString("AppSettingsTitle", resourceCulture);
            }
        }
        
        public static string CityCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("CityCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        public static string ConnectionLostMessage {
            get {
                return ResourceManager.GetString("ConnectionLostMessage", resourceCulture);
            }
        }
        
        public static string ConnectionLostMessageDHW {
            get {
                return ResourceManager.GetString("ConnectionLostMessageDHW", resourceCulture);
            }
        }
        
        public static string ConnectionLostMessageSingleZone {
            get {
                return ResourceManager.GetString("ConnectionLostMessageSingleZone", resourceCulture);
            }
        }
        
        public static string ConnectionStatusCheckConnection {
            get {
                return ResourceManager.GetString("ConnectionStatusCheckConnection", resourceCulture);
            }
        }
        
        public static string CoolTargetTemperature {
            get {
                return ResourceManager.GetString("CoolTargetTemperature", resourceCulture);
            }
        }
        
        public static string CopyScheduleErrorMessage {
            get {
                return ResourceManager.GetString("CopyScheduleErrorMessage", resourceCulture);
            }
        }
        
        public static string CountryAD {
            get {
                return ResourceManager.GetString("CountryAD", resourceCulture);
            }
        }
        
        public static string CountryAE {
            get {
                return ResourceManager.GetString("CountryAE", resourceCulture);
            }
        }
        
        public static string CountryAL {
            get {
                return ResourceManager.GetString("CountryAL", resourceCulture);
            }
        }
        
        public static string CountryAT {
            get {
                return ResourceManager.GetString("CountryAT", resourceCulture);
            }
        }
        
        public static string CountryAU {
            get {
                return ResourceManager.GetString("CountryAU", resourceCulture);
            }
        }
        
        public static string CountryBA {
            get {
                return ResourceManager.GetString("CountryBA", resourceCulture);
            }
        }
        
        public static string CountryBE {
            get {
                return ResourceManager.GetString("CountryBE", resourceCulture);
            }
        }
        
        public static string CountryBG {
            get {
                return ResourceManager.GetString("CountryBG", resourceCulture);
            }
        }
        
        public static string CountryBH {
            get {
                return ResourceManager.GetString("CountryBH", resourceCulture);
            }
        }
        
        public static string CountryBY {
            get {
                return ResourceManager.GetString("CountryBY", resourceCulture);
            }
        }
        
        public static string CountryCH {
            get {
                return ResourceManager.GetString("CountryCH", resourceCulture);
            }
        }
        
        public static string CountryCY {
            get {
                return ResourceManager.GetString("CountryCY", resourceCulture);
            }
        }
        
        public static string CountryCZ {
            get {
                return ResourceManager.GetString("CountryCZ", resourceCulture);
            }
        }
        
        public static string CountryDE {
            get {
                return ResourceManager.GetString("CountryDE", resourceCulture);
            }
        }
        
        public static string CountryDK {
            get {
                return ResourceManager.GetString("CountryDK", resourceCulture);
            }
        }
        
        public static string CountryEE {
            get {
                return ResourceManager.GetString("CountryEE", resourceCulture);
            }
        }
        
        public static string CountryES {
            get {
                return ResourceManager.GetString("CountryES", resourceCulture);
            }
        }
        
        public static string CountryFI {
            get {
                return ResourceManager.GetString("CountryFI", resourceCulture);
            }
        }
        
        public static string CountryFR {
            get {
                return ResourceManager.GetString("CountryFR", resourceCulture);
            }
        }
        
        public static string CountryGB {
            get {
                return ResourceManager.GetString("CountryGB", resourceCulture);
            }
        }
        
        public static string CountryGR {
            get {
                return ResourceManager.GetString("CountryGR", resourceCulture);
            }
        }
        
        public static string CountryHR {
            get {
                return ResourceManager.GetString("CountryHR", resourceCulture);
            }
        }
        
        public static string CountryHU {
            get {
                return ResourceManager.GetString("CountryHU", resourceCulture);
            }
        }
        
        public static string CountryIE {
            get {
                return ResourceManager.GetString("CountryIE", resourceCulture);
            }
        }
        
        public static string CountryIS {
            get {
                return ResourceManager.GetString("CountryIS", resourceCulture);
            }
        }
        
        public static string CountryIT {
            get {
                return ResourceManager.GetString("CountryIT", resourceCulture);
            }
        }
        
        public static string CountryKW {
            get {
                return ResourceManager.GetString("CountryKW", resourceCulture);
            }
        }
        
        public static string CountryKZ {
            get {
                return ResourceManager.GetString("CountryKZ", resourceCulture);
            }
        }
        
        public static string CountryLI {
            get {
                return ResourceManager.GetString("CountryLI", resourceCulture);
            }
        }
        
        public static string CountryLT {
            get {
                return ResourceManager.GetString("CountryLT", resourceCulture);
            }
        }
        
        public static string CountryLU {
            get {
                return ResourceManager.GetString("CountryLU", resourceCulture);
            }
        }
        
        public static string CountryLV {
            get {
                return ResourceManager.GetString("CountryLV", resourceCulture);
            }
        }
        
        public static string CountryMD {
            get {
                return ResourceManager.GetString("CountryMD", resourceCulture);
            }
        }
        
        public static string CountryMK {
            get {
                return ResourceManager.GetString("CountryMK", resourceCulture);
            }
        }
        
        public static string CountryMT {
            get {
                return ResourceManager.GetString("CountryMT", resourceCulture);
            }
        }
        
        public static string CountryNL {
            get {
                return ResourceManager.GetString("CountryNL", resourceCulture);
            }
        }
        
        public static string CountryNO {
            get {
                return ResourceManager.GetString("CountryNO", resourceCulture);
            }
        }
        
        public static string CountryNZ {
            get {
                return ResourceManager.GetString("CountryNZ", resourceCulture);
            }
        }
        
        public static string CountryOM {
            get {
                return ResourceManager.GetString("CountryOM", resourceCulture);
            }
        }
        
        public static string CountryPL {
            get {
                return ResourceManager.GetString("CountryPL", resourceCulture);
            }
        }
        
        public static string CountryPT {
            get {
                return ResourceManager.GetString("CountryPT", resourceCulture);
            }
        }
        
        public static string CountryQA {
            get {
                return ResourceManager.GetString("CountryQA", resourceCulture);
            }
        }
        
        public static string CountryRO {
            get {
                return ResourceManager.GetString("CountryRO", resourceCulture);
            }
        }
        
        public static string CountryRS {
            get {
                return ResourceManager.GetString("CountryRS", resourceCulture);
            }
        }
        
        public static string CountryRU {
            get {
                return ResourceManager.GetString("CountryRU", resourceCulture);
            }
        }
        
        public static string CountrySA {
            get {
                return ResourceManager.GetString("CountrySA", resourceCulture);
            }
        }
        
        public static string CountrySE {
            get {
                return ResourceManager.GetString("CountrySE", resourceCulture);
            }
        }
        
        public static string CountrySI {
            get {
                return ResourceManager.GetString("CountrySI", resourceCulture);
            }
        }
        
        public static string CountrySK {
            get {
                return ResourceManager.GetString("CountrySK", resourceCulture);
            }
        }
        
        public static string CountryTR {
            get {
                return ResourceManager.GetString("CountryTR", resourceCulture);
            }
        }
        
        public static string CountryUA {
            get {
                return ResourceManager.GetString("CountryUA", resourceCulture);
            }
        }
        
        public static string CountryUZ {
            get {
                return ResourceManager.GetString("CountryUZ", resourceCulture);
            }
        }
        
        public static string CrashLogsSubTitle {
            get {
                return ResourceManager.GetString("CrashLogsSubTitle", resourceCulture);
            }
        }
        
        public static string CrashLogsTitle {
            get {
                return ResourceManager.GetString("CrashLogsTitle", resourceCulture);
            }
        }
        
        public static string DataBaseMigrationFailedMessage {
            get {
                return ResourceManager.GetString("DataBaseMigrationFailedMessage", resourceCulture);
            }
        }
        
        public static string DataConsentAlertMessage {
            get {
                return ResourceManager.GetString("DataConsentAlertMessage", resourceCulture);
            }
        }
        
        public static string DataConsentAlertMessageAcceptOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageAcceptOption", resourceCulture);
            }
        }
        
        public static string DataConsentAlertMessageDeclineOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageDeclineOption", resourceCulture);
            }
        }
        
        public static string DataConsentAlertMessageEulaOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageEulaOption", resourceCulture);
            }
        }
        
        public static string DataConsentAlertTitle {
            get {
                return ResourceManager.GetString("DataConsentAlertTitle", resourceCulture);
            }
        }
        
        public static string DataConsentSettingsHeaderTitle {
            get {
                return ResourceManager.GetString("DataConsentSettingsHeaderTitle", resourceCulture);
            }
        }
        
        public static string DayOfWeekFriday {
            get {
                return ResourceManager.GetString("DayOfWeekFriday", resourceCulture);
            }
        }
        
        public static string DayOfWeekMonday {
            get {
                return ResourceManager.GetString("DayOfWeekMonday", resourceCulture);
            }
        }
        
        public static string DayOfWeekSaturday {
            get {
                return ResourceManager.GetString("DayOfWeekSaturday", resourceCulture);
            }
        }
        
        public static string DayOfWeekSunday {
            get {
                return ResourceManager.GetString("DayOfWeekSunday", resourceCulture);
            }
        }
        
        public static string DayOfWeekThursday {
            get {
                return ResourceManager.GetString("DayOfWeekThursday", resourceCulture);
            }
        }
        
        public static string DayOfWeekTuesday {
            get {
                return ResourceManager.GetString("DayOfWeekTuesday", resourceCulture);
            }
        }
        
        public static string DayOfWeekWednesday {
            get {
                return ResourceManager.GetString("DayOfWeekWednesday", resourceCulture);
            }
        }
        
        public static string Degrees {
            get {
                return ResourceManager.GetString("Degrees", resourceCulture);
            }
        }
        
        public static string DeleteScheduleErrorMessage {
            get {
                return ResourceManager.GetString("DeleteScheduleErrorMessage", resourceCulture);
            }
        }
        
        public static string EmailCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("EmailCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        public static string ErrorComfortNoSystemTitle {
            get {
                return ResourceManager.GetString("ErrorComfortNoSystemTitle", resourceCulture);
            }
        }
        
        public static string ErrorGlobalFailedToGetAccountTryAgain {
            get {
                return ResourceManager.GetString("ErrorGlobalFailedToGetAccountTryAgain", resourceCulture);
            }
        }
        
        public static string ErrorHeaderGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorHeaderGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        public static string ErrorHeaderHeatingConnectionError {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingConnectionError", resourceCulture);
            }
        }
        
        public static string ErrorHeaderHeatingNoGatewayBound {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingNoGatewayBound", resourceCulture);
            }
        }
        
        public static string ErrorHeaderHeatingNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingNoSystemBound", resourceCulture);
            }
        }
        
        public static string ErrorHeaderLocationNoLocationFound {
            get {
                return ResourceManager.GetString("ErrorHeaderLocationNoLocationFound", resourceCulture);
            }
        }
        
        public static string ErrorHeaderLocationUnknownSystem {
            get {
                return ResourceManager.GetString("ErrorHeaderLocationUnknownSystem", resourceCulture);
            }
        }
        
        public static string ErrorHeaderSecurityNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorHeaderSecurityNoSystemBound", resourceCulture);
            }
        }
        
        public static string ErrorLinkGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorLinkGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        public static string ErrorMessageGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorMessageGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        public static string ErrorMessageHeatingNoGatewayBound {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingNoGatewayBound", resourceCulture);
            }
        }
        
        public static string ErrorMessageHeatingNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingNoSystemBound", resourceCulture);
            }
        }
        
        public static string ErrorMessageHeatingPurchase {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingPurchase", resourceCulture);
            }
        }
        
        public static string ErrorMessageLocationNoLocationFound {
            get {
                return ResourceManager.GetString("ErrorMessageLocationNoLocationFound", resourceCulture);
            }
        }
        
        public static string ErrorMessageLocationUnknownSystem {
            get {
                return ResourceManager.GetString("ErrorMessageLocationUnknownSystem", resourceCulture);
            }
        }
        
        public static string ErrorMessageSecurityFailedToLoadImage {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityFailedToLoadImage", resourceCulture);
            }
        }
        
        public static string ErrorMessageSecurityNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityNoSystemBound", resourceCulture);
            }
        }
        
        public static string ErrorMessageSecurityPurchase {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityPurchase", resourceCulture);
            }
        }
        
        public static string ErrorPartiallyRegisteredSecuritySystemMessage {
            get {
                return ResourceManager.GetString("ErrorPartiallyRegisteredSecuritySystemMessage", resourceCulture);
            }
        }
        
        public static string ErrorPartiallyRegisteredSecuritySystemTitle {
            get {
                return ResourceManager.GetString("ErrorPartiallyRegisteredSecuritySystemTitle", resourceCulture);
            }
        }
        
        public static string ErrorSecurityAndComfortNoSystemInstallButtonText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemInstallButtonText", resourceCulture);
            }
        }
        
        public static string ErrorSecurityAndComfortNoSystemMoreInfoButtonText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemMoreInfoButtonText", resourceCulture);
            }
        }
        
        public static string ErrorSecurityAndComfortNoSystemText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemText", resourceCulture);
            }
        }
        
        public static string ErrorSecurityNoSystemTitle {
            get {
                return ResourceManager.GetString("ErrorSecurityNoSystemTitle", resourceCulture);
            }
        }
        
        public static string ErrorUnknownSystemText {
            get {
                return ResourceManager.GetString("ErrorUnknownSystemText", resourceCulture);
            }
        }
        
        public static string ErrorUpdatingCameraMessage {
            get {
                return ResourceManager.GetString("ErrorUpdatingCameraMessage", resourceCulture);
            }
        }
        
        public static string ErrorUpdatingCameraTitle {
            get {
                return ResourceManager.GetString("ErrorUpdatingCameraTitle", resourceCulture);
            }
        }
        
        public static string EulaAcceptButtonText {
            get {
                return ResourceManager.GetString("EulaAcceptButtonText", resourceCulture);
            }
        }
        
        public static string EulaAcceptedFaileMessageText {
            get {
                return ResourceManager.GetString("EulaAcceptedFaileMessageText", resourceCulture);
            }
        }
        
        public static string EulaHeaderMessageText {
            get {
                return ResourceManager.GetString("EulaHeaderMessageText", resourceCulture);
            }
        }
        
        public static string EulaLoadingFailedMessageText {
            get {
                return ResourceManager.GetString("EulaLoadingFailedMessageText", resourceCulture);
            }
        }
        
        public static string EulaRejectButtonText {
            get {
                return ResourceManager.GetString("EulaRejectButtonText", resourceCulture);
            }
        }
        
        public static string EulaRejectedMessageText {
            get {
                return ResourceManager.GetString("EulaRejectedMessageText", resourceCulture);
            }
        }
        
        public static string EulaTitle {
            get {
                return ResourceManager.GetString("EulaTitle", resourceCulture);
            }
        }
        
        public static string FanModeAuto {
            get {
                return ResourceManager.GetString("FanModeAuto", resourceCulture);
            }
        }
        
        public static string FanModeCirculate {
            get {
                return ResourceManager.GetString("FanModeCirculate", resourceCulture);
            }
        }
        
        public static string FanModeOn {
            get {
                return ResourceManager.GetString("FanModeOn", resourceCulture);
            }
        }
        
        public static string FanModeSchedule {
            get {
                return ResourceManager.GetString("FanModeSchedule", resourceCulture);
            }
        }
        
        public static string FutureForecastClosrButtonDescription {
            get {
                return ResourceManager.GetString("FutureForecastClosrButtonDescription", resourceCulture);
            }
        }
        
        public static string FutureForecastHumidityText {
            get {
                return ResourceManager.GetString("FutureForecastHumidityText", resourceCulture);
            }
        }
        
        public static string FutureForecastRainText {
            get {
                return ResourceManager.GetString("FutureForecastRainText", resourceCulture);
            }
        }
        
        public static string FutureForecastWindText {
            get {
                return ResourceManager.GetString("FutureForecastWindText", resourceCulture);
            }
        }
        
        public static string GatewayCommunicationAlertMessage {
            get {
                return ResourceManager.GetString("GatewayCommunicationAlertMessage", resourceCulture);
            }
        }
        
        public static string GenericActivate {
            get {
                return ResourceManager.GetString("GenericActivate", resourceCulture);
            }
        }
        
        public static string GenericBack {
            get {
                return ResourceManager.GetString("GenericBack", resourceCulture);
            }
        }
        
        public static string GenericCANCEL {
            get {
                return ResourceManager.GetString("GenericCANCEL", resourceCulture);
            }
        }
        
        public static string GenericConnectionErrorMessage {
            get {
                return ResourceManager.GetString("GenericConnectionErrorMessage", resourceCulture);
            }
        }
        
        public static string GenericConnectionErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericConnectionErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string GenericContacts {
            get {
                return ResourceManager.GetString("GenericContacts", resourceCulture);
            }
        }
        
        public static string GenericContactsNotification {
            get {
                return ResourceManager.GetString("GenericContactsNotification", resourceCulture);
            }
        }
        
        public static string GenericDelete {
            get {
                return ResourceManager.GetString("GenericDelete", resourceCulture);
            }
        }
        
        public static string GenericDeselectAll {
            get {
                return ResourceManager.GetString("GenericDeselectAll", resourceCulture);
            }
        }
        
        public static string GenericDone {
            get {
                return ResourceManager.GetString("GenericDone", resourceCulture);
            }
        }
        
        public static string GenericEdit {
            get {
                return ResourceManager.GetString("GenericEdit", resourceCulture);
            }
        }
        
        public static string GenericErrorUpdating {
            get {
                return ResourceManager.GetString("GenericErrorUpdating", resourceCulture);
            }
        }
        
        public static string GenericFailed {
            get {
                return ResourceManager.GetString("GenericFailed", resourceCulture);
            }
        }
        
        public static string GenericFeatureNotAvailable {
            get {
                return ResourceManager.GetString("GenericFeatureNotAvailable", resourceCulture);
            }
        }
        
        public static string GenericHotWater {
            get {
                return ResourceManager.GetString("GenericHotWater", resourceCulture);
            }
        }
        
        public static string GenericHotWaterLower {
            get {
                return ResourceManager.GetString("GenericHotWaterLower", resourceCulture);
            }
        }
        
        public static string GenericIGotIt {
            get {
                return ResourceManager.GetString("GenericIGotIt", resourceCulture);
            }
        }
        
        public static string GenericLoadingMessage {
            get {
                return ResourceManager.GetString("GenericLoadingMessage", resourceCulture);
            }
        }
        
        public static string GenericMoreInfoText {
            get {
                return ResourceManager.GetString("GenericMoreInfoText", resourceCulture);
            }
        }
        
        public static string GenericNext {
            get {
                return ResourceManager.GetString("GenericNext", resourceCulture);
            }
        }
        
        public static string GenericNo {
            get {
                return ResourceManager.GetString("GenericNo", resourceCulture);
            }
        }
        
        public static string GenericNotifications {
            get {
                return ResourceManager.GetString("GenericNotifications", resourceCulture);
            }
        }
        
        public static string GenericOff {
            get {
                return ResourceManager.GetString("GenericOff", resourceCulture);
            }
        }
        
        public static string GenericOK {
            get {
                return ResourceManager.GetString("GenericOK", resourceCulture);
            }
        }
        
        public static string GenericOn {
            get {
                return ResourceManager.GetString("GenericOn", resourceCulture);
            }
        }
        
        public static string GenericOpenBrowserMessage {
            get {
                return ResourceManager.GetString("GenericOpenBrowserMessage", resourceCulture);
            }
        }
        
        public static string GenericOpenInBrowserMessageTitle {
            get {
                return ResourceManager.GetString("GenericOpenInBrowserMessageTitle", resourceCulture);
            }
        }
        
        public static string GenericProcessing {
            get {
                return ResourceManager.GetString("GenericProcessing", resourceCulture);
            }
        }
        
        public static string GenericRetry {
            get {
                return ResourceManager.GetString("GenericRetry", resourceCulture);
            }
        }
        
        public static string GenericSave {
            get {
                return ResourceManager.GetString("GenericSave", resourceCulture);
            }
        }
        
        public static string GenericSavingMessage {
            get {
                return ResourceManager.GetString("GenericSavingMessage", resourceCulture);
            }
        }
        
        public static string GenericScheduleOverride {
            get {
                return ResourceManager.GetString("GenericScheduleOverride", resourceCulture);
            }
        }
        
        public static string GenericScheduleOverrideText {
            get {
                return ResourceManager.GetString("GenericScheduleOverrideText", resourceCulture);
            }
        }
        
        public static string GenericSelectAll {
            get {
                return ResourceManager.GetString("GenericSelectAll", resourceCulture);
            }
        }
        
        public static string GenericSelectedCount {
            get {
                return ResourceManager.GetString("GenericSelectedCount", resourceCulture);
            }
        }
        
        public static string GenericSelectText {
            get {
                return ResourceManager.GetString("GenericSelectText", resourceCulture);
            }
        }
        
        public static string GenericServerErrorMessage {
            get {
                return ResourceManager.GetString("GenericServerErrorMessage", resourceCulture);
            }
        }
        
        public static string GenericServerErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericServerErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string GenericServiceErrorMessage {
            get {
                return ResourceManager.GetString("GenericServiceErrorMessage", resourceCulture);
            }
        }
        
        public static string GenericServiceErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericServiceErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string GenericServiceTimeOutMessage {
            get {
                return ResourceManager.GetString("GenericServiceTimeOutMessage", resourceCulture);
            }
        }
        
        public static string GenericSet {
            get {
                return ResourceManager.GetString("GenericSet", resourceCulture);
            }
        }
        
        public static string GenericSetUntil {
            get {
                return ResourceManager.GetString("GenericSetUntil", resourceCulture);
            }
        }
        
        public static string GenericSetUntilDate {
            get {
                return ResourceManager.GetString("GenericSetUntilDate", resourceCulture);
            }
        }
        
        public static string GenericSetUntilText {
            get {
                return ResourceManager.GetString("GenericSetUntilText", resourceCulture);
            }
        }
        
        public static string GenericStatus {
            get {
                return ResourceManager.GetString("GenericStatus", resourceCulture);
            }
        }
        
        public static string GenericSuccess {
            get {
                return ResourceManager.GetString("GenericSuccess", resourceCulture);
            }
        }
        
        public static string GenericSystem {
            get {
                return ResourceManager.GetString("GenericSystem", resourceCulture);
            }
        }
        
        public static string GenericTargetTemperature {
            get {
                return ResourceManager.GetString("GenericTargetTemperature", resourceCulture);
            }
        }
        
        public static string GenericTimeOut {
            get {
                return ResourceManager.GetString("GenericTimeOut", resourceCulture);
            }
        }
        
        public static string GenericTryAgain {
            get {
                return ResourceManager.GetString("GenericTryAgain", resourceCulture);
            }
        }
        
        public static string GenericTurnOff {
            get {
                return ResourceManager.GetString("GenericTurnOff", resourceCulture);
            }
        }
        
        public static string GenericUpdating {
            get {
                return ResourceManager.GetString("GenericUpdating", resourceCulture);
            }
        }
        
        public static string GenericWarning {
            get {
                return ResourceManager.GetString("GenericWarning", resourceCulture);
            }
        }
        
        public static string GenericYes {
            get {
                return ResourceManager.GetString("GenericYes", resourceCulture);
            }
        }
        
        public static string GenericZone {
            get {
                return ResourceManager.GetString("GenericZone", resourceCulture);
            }
        }
        
        public static string HeatTargetTemperature {
            get {
                return ResourceManager.GetString("HeatTargetTemperature", resourceCulture);
            }
        }
        
        public static string HelpGuideMessagePressAndHold {
            get {
                return ResourceManager.GetString("HelpGuideMessagePressAndHold", resourceCulture);
            }
        }
        
        public static string HelpGuideMessageTapAbove {
            get {
                return ResourceManager.GetString("HelpGuideMessageTapAbove", resourceCulture);
            }
        }
        
        public static string HelpGuideMessageTapBelow {
            get {
                return ResourceManager.GetString("HelpGuideMessageTapBelow", resourceCulture);
            }
        }
        
        public static string HoneywellLogo {
            get {
                return ResourceManager.GetString("HoneywellLogo", resourceCulture);
            }
        }
        
        public static string LASTKEY {
            get {
                return ResourceManager.GetString("LASTKEY", resourceCulture);
            }
        }
        
        public static string LeftMenuAccountHeader {
            get {
                return ResourceManager.GetString("LeftMenuAccountHeader", resourceCulture);
            }
        }
        
        public static string LeftMenuAccountSettings {
            get {
                return ResourceManager.GetString("LeftMenuAccountSettings", resourceCulture);
            }
        }
        
        public static string LeftMenuLocationsHeader {
            get {
                return ResourceManager.GetString("LeftMenuLocationsHeader", resourceCulture);
            }
        }
        
        public static string LeftMenuLogoutCell {
            get {
                return ResourceManager.GetString("LeftMenuLogoutCell", resourceCulture);
            }
        }
        
        public static string LeftMenuOpen {
            get {
                return ResourceManager.GetString("LeftMenuOpen", resourceCulture);
            }
        }
        
        public static string LeftMenuPullToRefresh {
            get {
                return ResourceManager.GetString("LeftMenuPullToRefresh", resourceCulture);
            }
        }
        
        public static string LeftMenuRefreshButton {
            get {
                return ResourceManager.GetString("LeftMenuRefreshButton", resourceCulture);
            }
        }
        
        public static string LeftMenuRefreshing {
            get {
                return ResourceManager.GetString("LeftMenuRefreshing", resourceCulture);
            }
        }
        
        public static string LeftMenuReleaselToRefresh {
            get {
                return ResourceManager.GetString("LeftMenuReleaselToRefresh", resourceCulture);
            }
        }
        
        public static string LeftMenuSharedLocationsHeader {
            get {
                return ResourceManager.GetString("LeftMenuSharedLocationsHeader", resourceCulture);
            }
        }
        
        public static string LeftMenuTermsOfService {
            get {
                return ResourceManager.GetString("LeftMenuTermsOfService", resourceCulture);
            }
        }
        
        public static string LeftMenuVersionText {
            get {
                return ResourceManager.GetString("LeftMenuVersionText", resourceCulture);
            }
        }
        
        public static string LeftMenuWelcomeText {
            get {
                return ResourceManager.GetString("LeftMenuWelcomeText", resourceCulture);
            }
        }
        
        public static string LocalNotificationCaptureCompleteBody {
            get {
                return ResourceManager.GetString("LocalNotificationCaptureCompleteBody", resourceCulture);
            }
        }

        public static string LocalNotificationCaptureCompleteHeader
        {
            get
            {
                return ResourceManager.GetString("LocalNotificationCaptureCompleteHeader", resourceCulture);
            }
        }

        public static string AndroidNotificationGroupNameSecurity
        {
            get
            {
                return ResourceManager.GetString("AndroidNotificationGroupNameSecurity", resourceCulture);
            }
        }

        public static string AndroidNotificationChannelNameCameraCapture
        {
            get
            {
                return ResourceManager.GetString("AndroidNotificationChannelNameCameraCapture", resourceCulture);
            }
        }
        
        public static string LocationAutoChangeoverActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationAutoChangeoverActivePopupMessage", resourceCulture);
            }
        }
        
        public static string LocationAutoChangeoverActivePopupMessageWithDate {
            get {
                return ResourceManager.GetString("LocationAutoChangeoverActivePopupMessageWithDate", resourceCulture);
            }
        }
        
        public static string LocationAwayActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationAwayActivePopupMessage", resourceCulture);
            }
        }
        
        public static string LocationAwayModeActive {
            get {
                return ResourceManager.GetString("LocationAwayModeActive", resourceCulture);
            }
        }
        
        public static string LocationAwayQuickDescription {
            get {
                return ResourceManager.GetString("LocationAwayQuickDescription", resourceCulture);
            }
        }
        
        public static string LocationAwayQuickMode {
            get {
                return ResourceManager.GetString("LocationAwayQuickMode", resourceCulture);
            }
        }
        
        public static string LocationCustomModeActive {
            get {
                return ResourceManager.GetString("LocationCustomModeActive", resourceCulture);
            }
        }
        
        public static string LocationCustomQuickDescription {
            get {
                return ResourceManager.GetString("LocationCustomQuickDescription", resourceCulture);
            }
        }
        
        public static string LocationCustomQuickMode {
            get {
                return ResourceManager.GetString("LocationCustomQuickMode", resourceCulture);
            }
        }
        
        public static string LocationDayOffModeActive {
            get {
                return ResourceManager.GetString("LocationDayOffModeActive", resourceCulture);
            }
        }
        
        public static string LocationDayOffQuickDescription {
            get {
                return ResourceManager.GetString("LocationDayOffQuickDescription", resourceCulture);
            }
        }
        
        public static string LocationDayOffQuickMode {
            get {
                return ResourceManager.GetString("LocationDayOffQuickMode", resourceCulture);
            }
        }
        
        public static string LocationEconomyModeActive {
            get {
                return ResourceManager.GetString("LocationEconomyModeActive", resourceCulture);
            }
        }
        
        public static string LocationEconomyQuickDescription {
            get {
                return ResourceManager.GetString("LocationEconomyQuickDescription", resourceCulture);
            }
        }
        
        public static string LocationEconomyQuickMode {
            get {
                return ResourceManager.GetString("LocationEconomyQuickMode", resourceCulture);
            }
        }
        
        public static string LocationHeatingOffActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationHeatingOffActivePopupMessage", resourceCulture);
            }
        }
        
        public static string LocationHeatingOffModeActive {
            get {
                return ResourceManager.GetString("LocationHeatingOffModeActive", resourceCulture);
            }
        }
        
        public static string LocationHeatingOffQuickDescription {
            get {
                return ResourceManager.GetString("LocationHeatingOffQuickDescription", resourceCulture);
            }
        }
        
        public static string LocationHeatingOffQuickMode {
            get {
                return ResourceManager.GetString("LocationHeatingOffQuickMode", resourceCulture);
            }
        }
        
        public static string LocationInformationAddressHeader {
            get {
                return ResourceManager.GetString("LocationInformationAddressHeader", resourceCulture);
            }
        }
        
        public static string LocationInformationDetailsHeader {
            get {
                return ResourceManager.GetString("LocationInformationDetailsHeader", resourceCulture);
            }
        }
        
        public static string LocationInformationGatewayHeader {
            get {
                return ResourceManager.GetString("LocationInformationGatewayHeader", resourceCulture);
            }
        }
        
        public static string LocationInformationName {
            get {
                return ResourceManager.GetString("LocationInformationName", resourceCulture);
            }
        }
        
        public static string LocationInformationNameHeader {
            get {
                return ResourceManager.GetString("LocationInformationNameHeader", resourceCulture);
            }
        }
        
        public static string LocationInformationNameRequired {
            get {
                return ResourceManager.GetString("LocationInformationNameRequired", resourceCulture);
            }
        }
        
        public static string LocationInformationTimeZoneHeader {
            get {
                return ResourceManager.GetString("LocationInformationTimeZoneHeader", resourceCulture);
            }
        }
        
        public static string LocationInformationTypeHeader {
            get {
                return ResourceManager.GetString("LocationInformationTypeHeader", resourceCulture);
            }
        }
        
        public static string LocationQuickActionActivePopupMessageTitle {
            get {
                return ResourceManager.GetString("LocationQuickActionActivePopupMessageTitle", resourceCulture);
            }
        }
        
        public static string LocationQuickModeInfo {
            get {
                return ResourceManager.GetString("LocationQuickModeInfo", resourceCulture);
            }
        }
        
        public static string LocationRoomViewTemperatureHeader {
            get {
                return ResourceManager.GetString("LocationRoomViewTemperatureHeader", resourceCulture);
            }
        }
        
        public static string LocationScheduleActiveToText {
            get {
                return ResourceManager.GetString("LocationScheduleActiveToText", resourceCulture);
            }
        }
        
        public static string LocationScheduleActiveToTextDate {
            get {
                return ResourceManager.GetString("LocationScheduleActiveToTextDate", resourceCulture);
            }
        }
        
        public static string LocationScheduleModeActive {
            get {
                return ResourceManager.GetString("LocationScheduleModeActive", resourceCulture);
            }
        }
        
        public static string LocationScheduleModeActiveMessage {
            get {
                return ResourceManager.GetString("LocationScheduleModeActiveMessage", resourceCulture);
            }
        }
        
        public static string LocationScheduleOpen {
            get {
                return ResourceManager.GetString("LocationScheduleOpen", resourceCulture);
            }
        }
        
        public static string LocationSetTemperatureCancelOverrideButton {
            get {
                return ResourceManager.GetString("LocationSetTemperatureCancelOverrideButton", resourceCulture);
            }
        }
        
        public static string LocationSetTemperatureErrorUpdatingMessage {
            get {
                return ResourceManager.GetString("LocationSetTemperatureErrorUpdatingMessage", resourceCulture);
            }
        }
        
        public static string LocationSetTemperatureResetTemperatureButton {
            get {
                return ResourceManager.GetString("LocationSetTemperatureResetTemperatureButton", resourceCulture);
            }
        }
        
        public static string LocationSetTemperatureWarningUpdatingMessage {
            get {
                return ResourceManager.GetString("LocationSetTemperatureWarningUpdatingMessage", resourceCulture);
            }
        }
        
        public static string LocationSettingsAlertSettingsUnavailableErrorMessage {
            get {
                return ResourceManager.GetString("LocationSettingsAlertSettingsUnavailableErrorMessage", resourceCulture);
            }
        }
        
        public static string LocationSettingsDaylightSavingTimeLabel {
            get {
                return ResourceManager.GetString("LocationSettingsDaylightSavingTimeLabel", resourceCulture);
            }
        }
        
        public static string LocationSettingsDaylightSavingTimeMessage {
            get {
                return ResourceManager.GetString("LocationSettingsDaylightSavingTimeMessage", resourceCulture);
            }
        }
        
        public static string LocationSettingsDetailsHeader {
            get {
                return ResourceManager.GetString("LocationSettingsDetailsHeader", resourceCulture);
            }
        }
        
        public static string LocationSettingsInformationTitle {
            get {
                return ResourceManager.GetString("LocationSettingsInformationTitle", resourceCulture);
            }
        }
        
        public static string LocationSettingsLocationInformationCell {
            get {
                return ResourceManager.GetString("LocationSettingsLocationInformationCell", resourceCulture);
            }
        }
        
        public static string LocationSettingsMainHeader {
            get {
                return ResourceManager.GetString("LocationSettingsMainHeader", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsChangeFailureCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsChangeFailureCell", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsChangeFailureTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsChangeFailureTitle", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsCommunicationLostEvoHomeCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostEvoHomeCell", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsCommunicationLostGatewayCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostGatewayCell", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsCommunicationLostTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostTitle", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsHeader {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsHeader", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsSubHeader {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsSubHeader", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsThermostatFaultCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsThermostatFaultCell", resourceCulture);
            }
        }
        
        public static string LocationSettingsNotificationsThermostatFaultTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsThermostatFaultTitle", resourceCulture);
            }
        }
        
        public static string LocationSettingsTypeCommercial {
            get {
                return ResourceManager.GetString("LocationSettingsTypeCommercial", resourceCulture);
            }
        }
        
        public static string LocationSettingsTypeResidential {
            get {
                return ResourceManager.GetString("LocationSettingsTypeResidential", resourceCulture);
            }
        }
        
        public static string LocationSettingsUnavailableErrorMessageTitle {
            get {
                return ResourceManager.GetString("LocationSettingsUnavailableErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string LocationSystemOffActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationSystemOffActivePopupMessage", resourceCulture);
            }
        }
        
        public static string LocationWeatherViewDescriptionMessage {
            get {
                return ResourceManager.GetString("LocationWeatherViewDescriptionMessage", resourceCulture);
            }
        }
        
        public static string LocationWeatherViewUnavailableErrorMessage {
            get {
                return ResourceManager.GetString("LocationWeatherViewUnavailableErrorMessage", resourceCulture);
            }
        }
        
        public static string LocationWeatherViewUnavailableStatus {
            get {
                return ResourceManager.GetString("LocationWeatherViewUnavailableStatus", resourceCulture);
            }
        }
        
        public static string LocationZoneMyZonesHeader {
            get {
                return ResourceManager.GetString("LocationZoneMyZonesHeader", resourceCulture);
            }
        }
        
        public static string LocationZoneMyZonesRenameHeader {
            get {
                return ResourceManager.GetString("LocationZoneMyZonesRenameHeader", resourceCulture);
            }
        }
        
        public static string LocationZoneNameEditHeader {
            get {
                return ResourceManager.GetString("LocationZoneNameEditHeader", resourceCulture);
            }
        }
        
        public static string LocationZoneNameEditTitle {
            get {
                return ResourceManager.GetString("LocationZoneNameEditTitle", resourceCulture);
            }
        }
        
        public static string LocationZoneNamesHeader {
            get {
                return ResourceManager.GetString("LocationZoneNamesHeader", resourceCulture);
            }
        }
        
        public static string LocationZoneOrderErrorRetrievalMessage {
            get {
                return ResourceManager.GetString("LocationZoneOrderErrorRetrievalMessage", resourceCulture);
            }
        }
        
        public static string LocationZoneOrderErrorSavingMessage {
            get {
                return ResourceManager.GetString("LocationZoneOrderErrorSavingMessage", resourceCulture);
            }
        }
        
        public static string LocationZoneOrderHeader {
            get {
                return ResourceManager.GetString("LocationZoneOrderHeader", resourceCulture);
            }
        }
        
        public static string LocationZoneOrderSectionHeader {
            get {
                return ResourceManager.GetString("LocationZoneOrderSectionHeader", resourceCulture);
            }
        }
        
        public static string LoginActivationErrorMessage {
            get {
                return ResourceManager.GetString("LoginActivationErrorMessage", resourceCulture);
            }
        }
        
        public static string LoginButton {
            get {
                return ResourceManager.GetString("LoginButton", resourceCulture);
            }
        }
        
        public static string LoginCreateAccountButton {
            get {
                return ResourceManager.GetString("LoginCreateAccountButton", resourceCulture);
            }
        }
        
        public static string LoginDemoModeButton {
            get {
                return ResourceManager.GetString("LoginDemoModeButton", resourceCulture);
            }
        }
        
        public static string LoginDemoModeMessage {
            get {
                return ResourceManager.GetString("LoginDemoModeMessage", resourceCulture);
            }
        }
        
        public static string LoginEmailAddress {
            get {
                return ResourceManager.GetString("LoginEmailAddress", resourceCulture);
            }
        }
        
        public static string LoginErrorMessageTitle {
            get {
                return ResourceManager.GetString("LoginErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string LoginFailedErrorMessageTitle {
            get {
                return ResourceManager.GetString("LoginFailedErrorMessageTitle", resourceCulture);
            }
        }
        
        public static string LoginForgottenPaswordButton {
            get {
                return ResourceManager.GetString("LoginForgottenPaswordButton", resourceCulture);
            }
        }
        
        public static string LoginHeader {
            get {
                return ResourceManager.GetString("LoginHeader", resourceCulture);
            }
        }
        
        public static string LoginIncompleteCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("LoginIncompleteCredentialsErrorMessage", resourceCulture);
            }
        }
        
        public static string LoginIncorrectCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("LoginIncorrectCredentialsErrorMessage", resourceCulture);
            }
        }
        
        public static string LoginInvalidEmailErrorMessage {
            get {
                return ResourceManager.GetString("LoginInvalidEmailErrorMessage", resourceCulture);
            }
        }
        
        public static string LoginLoggingInButton {
            get {
                return ResourceManager.GetString("LoginLoggingInButton", resourceCulture);
            }
        }
        
        public static string LoginPassword {
            get {
                return ResourceManager.GetString("LoginPassword", resourceCulture);
            }
        }
        
        public static string LoginTooManyAttemptsErrorMessage {
            get {
                return ResourceManager.GetString("LoginTooManyAttemptsErrorMessage", resourceCulture);
            }
        }
        
        public static string LogoutErrorMessage {
            get {
                return ResourceManager.GetString("LogoutErrorMessage", resourceCulture);
            }
        }
        
        public static string LostCommunicationNotificationAfter {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationAfter", resourceCulture);
            }
        }
        
        public static string LostCommunicationNotificationDontNotify {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationDontNotify", resourceCulture);
            }
        }
        
        public static string LostCommunicationNotificationImmediatley {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationImmediatley", resourceCulture);
            }
        }
        
        public static string LostCommunicationNotificationUnavailable {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationUnavailable", resourceCulture);
            }
        }
        
        public static string LostCommWithGatewayEvo {
            get {
                return ResourceManager.GetString("LostCommWithGatewayEvo", resourceCulture);
            }
        }
        
        public static string MaintenanceText {
            get {
                return ResourceManager.GetString("MaintenanceText", resourceCulture);
            }
        }
        
        public static string MaintenanceTextTitle {
            get {
                return ResourceManager.GetString("MaintenanceTextTitle", resourceCulture);
            }
        }
        
        public static string MarketingOptInText {
            get {
                return ResourceManager.GetString("MarketingOptInText", resourceCulture);
            }
        }
        
        public static string MarketingPreferencesTitle {
            get {
                return ResourceManager.GetString("MarketingPreferencesTitle", resourceCulture);
            }
        }
        
        public static string MarketingThirdPartyOptInText {
            get {
                return ResourceManager.GetString("MarketingThirdPartyOptInText", resourceCulture);
            }
        }
        
        public static string MarketingTitleText {
            get {
                return ResourceManager.GetString("MarketingTitleText", resourceCulture);
            }
        }
        
        public static string NoGatewayText {
            get {
                return ResourceManager.GetString("NoGatewayText", resourceCulture);
            }
        }
        
        public static string NoLocationsAddLocationText {
            get {
                return ResourceManager.GetString("NoLocationsAddLocationText", resourceCulture);
            }
        }
        
        public static string NoLocationsText {
            get {
                return ResourceManager.GetString("NoLocationsText", resourceCulture);
            }
        }
        
        public static string NoSetPointScheduleDescription {
            get {
                return ResourceManager.GetString("NoSetPointScheduleDescription", resourceCulture);
            }
        }
        
        public static string NoSetPointScheduleTitle {
            get {
                return ResourceManager.GetString("NoSetPointScheduleTitle", resourceCulture);
            }
        }
        
        public static string NoSystemText {
            get {
                return ResourceManager.GetString("NoSystemText", resourceCulture);
            }
        }
        
        public static string PushNotificationRegistrationErrorTitle {
            get {
                return ResourceManager.GetString("PushNotificationRegistrationErrorTitle", resourceCulture);
            }
        }
        
        public static string QuickActionTypeAutoChangeover {
            get {
                return ResourceManager.GetString("QuickActionTypeAutoChangeover", resourceCulture);
            }
        }
        
        public static string QuickActionTypeAutoWithReset {
            get {
                return ResourceManager.GetString("QuickActionTypeAutoWithReset", resourceCulture);
            }
        }
        
        public static string QuickActionTypeCool {
            get {
                return ResourceManager.GetString("QuickActionTypeCool", resourceCulture);
            }
        }
        
        public static string QuickActionTypeEmergencyHeat {
            get {
                return ResourceManager.GetString("QuickActionTypeEmergencyHeat", resourceCulture);
            }
        }
        
        public static string QuickActionTypeHeat {
            get {
                return ResourceManager.GetString("QuickActionTypeHeat", resourceCulture);
            }
        }
        
        public static string QuickActionTypeHeatingOff {
            get {
                return ResourceManager.GetString("QuickActionTypeHeatingOff", resourceCulture);
            }
        }
        
        public static string QuickActionTypeOff {
            get {
                return ResourceManager.GetString("QuickActionTypeOff", resourceCulture);
            }
        }
        
        public static string RefreshSessionMessage {
            get {
                return ResourceManager.GetString("RefreshSessionMessage", resourceCulture);
            }
        }

        public static string RequestReviewMessage
        {
            get
            {
                return ResourceManager.GetString("RequestReviewMessage", resourceCulture);
            }
        }

        public static string RequestReviewTitle
        {
            get
            {
                return ResourceManager.GetString("RequestReviewTitle", resourceCulture);
            }
        }

        public static string RightMenuHeaderToday {
            get {
                return ResourceManager.GetString("RightMenuHeaderToday", resourceCulture);
            }
        }
        
        public static string RightMenuHeaderYesterday {
            get {
                return ResourceManager.GetString("RightMenuHeaderYesterday", resourceCulture);
            }
        }
        
        public static string RoomViewCollHeatingOffMessage {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingOffMessage", resourceCulture);
            }
        }
        
        public static string RoomViewCollHeatingOffTitle {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingOffTitle", resourceCulture);
            }
        }
        
        public static string RoomViewCollHeatingTitle {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingTitle", resourceCulture);
            }
        }
        
        public static string RoomViewCollNoDeviceMessage {
            get {
                return ResourceManager.GetString("RoomViewCollNoDeviceMessage", resourceCulture);
            }
        }
        
        public static string RoomViewCollNoDeviceTitle {
            get {
                return ResourceManager.GetString("RoomViewCollNoDeviceTitle", resourceCulture);
            }
        }
        
        public static string SaveImageFailureMessage {
            get {
                return ResourceManager.GetString("SaveImageFailureMessage", resourceCulture);
            }
        }
        
        public static string SaveImagePermissionMissingMessage {
            get {
                return ResourceManager.GetString("SaveImagePermissionMissingMessage", resourceCulture);
            }
        }
        
        public static string SaveImageSuccessMessage {
            get {
                return ResourceManager.GetString("SaveImageSuccessMessage", resourceCulture);
            }
        }
        
        public static string SecurityCameraCannotCaptureInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCannotCaptureInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraCannotCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCannotCaptureTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraCannotViewRecordingCapturingInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCannotViewRecordingCapturingInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraCannotViewRecordingCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCannotViewRecordingCapturingTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraCaptureBusyMessage {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureBusyMessage", resourceCulture);
            }
        }
        
        public static string SecurityCameraCaptureFailedInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureFailedInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraCaptureFailedTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureFailedTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraCaptureNowTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureNowTitle", resourceCulture);
            }
        }

        public static string SecurityCameraCapturePopupInfo
        {
            get
            {
                return ResourceManager.GetString("SecurityCameraCapturePopupInfo", resourceCulture);
            }
        }

        public static string SecurityCameraCapturePopupTitle
        {
            get
            {
                return ResourceManager.GetString("SecurityCameraCapturePopupTitle", resourceCulture);
            }
        }

        public static string SecurityCameraCaptureTimedOutInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureTimedOutInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCapturingTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraLastActivityTitle {
            get {
                return ResourceManager.GetString("SecurityCameraLastActivityTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraLastAllCamerasTitle {
            get {
                return ResourceManager.GetString("SecurityCameraLastAllCamerasTitle", resourceCulture);
            }
        }
        
        public static string SecurityCameraLastRefreshed {
            get {
                return ResourceManager.GetString("SecurityCameraLastRefreshed", resourceCulture);
            }
        }
        
        public static string SecurityCameraNoCaptures {
            get {
                return ResourceManager.GetString("SecurityCameraNoCaptures", resourceCulture);
            }
        }
        
        public static string SecurityCameraNoCapturesForAllInfo {
            get {
                return ResourceManager.GetString("SecurityCameraNoCapturesForAllInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraNoCapturesInfo {
            get {
                return ResourceManager.GetString("SecurityCameraNoCapturesInfo", resourceCulture);
            }
        }
        
        public static string SecurityCameraRefreshing {
            get {
                return ResourceManager.GetString("SecurityCameraRefreshing", resourceCulture);
            }
        }
        
        public static string SecurityCaptureAlert {
            get {
                return ResourceManager.GetString("SecurityCaptureAlert", resourceCulture);
            }
        }
        
        public static string SecurityCommandBusyCameraCaptureMessage {
            get {
                return ResourceManager.GetString("SecurityCommandBusyCameraCaptureMessage", resourceCulture);
            }
        }
        
        public static string SecurityCommandBusyCameraCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCommandBusyCameraCaptureTitle", resourceCulture);
            }
        }
        
        public static string SecurityCommandBusyMessage {
            get {
                return ResourceManager.GetString("SecurityCommandBusyMessage", resourceCulture);
            }
        }
        
        public static string SecurityCommandBusyTitle {
            get {
                return ResourceManager.GetString("SecurityCommandBusyTitle", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingMessage", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsErrorMessage", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingsErrorTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsErrorTitle", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingsMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsMessage", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingsTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsTitle", resourceCulture);
            }
        }
        
        public static string SecurityDeleteRecordingTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingTitle", resourceCulture);
            }
        }
        
        public static string SecurityIncorrectPinCodeMessage {
            get {
                return ResourceManager.GetString("SecurityIncorrectPinCodeMessage", resourceCulture);
            }
        }
        
        public static string SecurityIncorrectPinCodeTitle {
            get {
                return ResourceManager.GetString("SecurityIncorrectPinCodeTitle", resourceCulture);
            }
        }
        
        public static string SecurityLoadMoreButtonText {
            get {
                return ResourceManager.GetString("SecurityLoadMoreButtonText", resourceCulture);
            }
        }
        
        public static string SecurityLoginEmailAddress {
            get {
                return ResourceManager.GetString("SecurityLoginEmailAddress", resourceCulture);
            }
        }
        
        public static string SecurityLoginForgotPinPopUpDescription {
            get {
                return ResourceManager.GetString("SecurityLoginForgotPinPopUpDescription", resourceCulture);
            }
        }
        
        public static string SecurityLoginForgotPinPopUpTitle {
            get {
                return ResourceManager.GetString("SecurityLoginForgotPinPopUpTitle", resourceCulture);
            }
        }

        public static string SecurityLoginForgotPinText
        {
            get
            {
                return ResourceManager.GetString("SecurityLoginForgotPinText", resourceCulture);
            }
        }
        
        public static string SecurityLoginForgotUsernamePasword {
            get {
                return ResourceManager.GetString("SecurityLoginForgotUsernamePasword", resourceCulture);
            }
        }
        
        public static string SecurityLoginIncompleteCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityLoginIncompleteCredentialsErrorMessage", resourceCulture);
            }
        }
        
        public static string SecurityLoginInstructionText {
            get {
                return ResourceManager.GetString("SecurityLoginInstructionText", resourceCulture);
            }
        }
        
        public static string SecurityLoginLinkNameMisMatch {
            get {
                return ResourceManager.GetString("SecurityLoginLinkNameMisMatch", resourceCulture);
            }
        }

        public static string SecurityLoginUsername
        {
            get
            {
                return ResourceManager.GetString("SecurityLoginUsername", resourceCulture);
            }
        }
        
        public static string SecurityModeArm {
            get {
                return ResourceManager.GetString("SecurityModeArm", resourceCulture);
            }
        }
        
        public static string SecurityModeDisarm {
            get {
                return ResourceManager.GetString("SecurityModeDisarm", resourceCulture);
            }
        }
        
        public static string SecurityModeErrorMessage {
            get {
                return ResourceManager.GetString("SecurityModeErrorMessage", resourceCulture);
            }
        }
        
        public static string SecurityModeErrorTitle {
            get {
                return ResourceManager.GetString("SecurityModeErrorTitle", resourceCulture);
            }
        }
        
        public static string SecurityModePartiallyArm {
            get {
                return ResourceManager.GetString("SecurityModePartiallyArm", resourceCulture);
            }
        }
        
        public static string SecurityNoRecordingCellTitle {
            get {
                return ResourceManager.GetString("SecurityNoRecordingCellTitle", resourceCulture);
            }
        }
        
        public static string SecurityNotificationsCommunicationLostMessage {
            get {
                return ResourceManager.GetString("SecurityNotificationsCommunicationLostMessage", resourceCulture);
            }
        }
        
        public static string SecurityNotificationsCommunicationLostTitle {
            get {
                return ResourceManager.GetString("SecurityNotificationsCommunicationLostTitle", resourceCulture);
            }
        }

        public static string SecurityPanelNotRegistered
        {
            get
            {
                return ResourceManager.GetString("SecurityPanelNotRegistered", resourceCulture);
            }
        }

        public static string SecurityPasswordChangedMessageText
        {
            get
            {
                return ResourceManager.GetString("SecurityPasswordChangedMessageText", resourceCulture);
            }
        }

        public static string SecurityPasswordChangedTitleText
        {
            get
            {
                return ResourceManager.GetString("SecurityPasswordChangedTitleText", resourceCulture);
            }
        }
        
        public static string SecurityPinConfirmInstruction {
            get {
                return ResourceManager.GetString("SecurityPinConfirmInstruction", resourceCulture);
            }
        }
        
        public static string SecurityPinConfirmTitle {
            get {
                return ResourceManager.GetString("SecurityPinConfirmTitle", resourceCulture);
            }
        }
        
        public static string SecurityPinCreateInstruction {
            get {
                return ResourceManager.GetString("SecurityPinCreateInstruction", resourceCulture);
            }
        }
        
        public static string SecurityPinCreateTitle {
            get {
                return ResourceManager.GetString("SecurityPinCreateTitle", resourceCulture);
            }
        }
        
        public static string SecurityPinEnterInstruction {
            get {
                return ResourceManager.GetString("SecurityPinEnterInstruction", resourceCulture);
            }
        }
        
        public static string SecurityPinEnterTitle {
            get {
                return ResourceManager.GetString("SecurityPinEnterTitle", resourceCulture);
            }
        }
        
        public static string SecurityPinFormatErrorMessage {
            get {
                return ResourceManager.GetString("SecurityPinFormatErrorMessage", resourceCulture);
            }
        }
        
        public static string SecurityPinIncorrectMessage {
            get {
                return ResourceManager.GetString("SecurityPinIncorrectMessage", resourceCulture);
            }
        }
        
        public static string SecurityPinLengthMessage {
            get {
                return ResourceManager.GetString("SecurityPinLengthMessage", resourceCulture);
            }
        }
        
        public static string SecurityPinMatchErorrMessage {
            get {
                return ResourceManager.GetString("SecurityPinMatchErorrMessage", resourceCulture);
            }
        }
        
        public static string SecurityPinMatchErorrTitle {
            get {
                return ResourceManager.GetString("SecurityPinMatchErorrTitle", resourceCulture);
            }
        }
        
        public static string SecurityRecordingCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityRecordingCapturingTitle", resourceCulture);
            }
        }
        
        public static string SecurityRetrievingSystemModeErrorText {
            get {
                return ResourceManager.GetString("SecurityRetrievingSystemModeErrorText", resourceCulture);
            }
        }
        
        public static string SecurityRetrievingSystemModeText {
            get {
                return ResourceManager.GetString("SecurityRetrievingSystemModeText", resourceCulture);
            }
        }
        
        public static string SecuritySessionAlreadyExistsMessage {
            get {
                return ResourceManager.GetString("SecuritySessionAlreadyExistsMessage", resourceCulture);
            }
        }
        
        public static string SecuritySettingsAlertContacts {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertContacts", resourceCulture);
            }
        }
        
        public static string SecuritySettingsAlertLoggedInRequiredErrorMessage {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertLoggedInRequiredErrorMessage", resourceCulture);
            }
        }
        
        public static string SecuritySettingsAlertLoggedInRequiredErrorMessageTitle {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertLoggedInRequiredErrorMessageTitle", resourceCulture);
            }
        }

        public static string SecuritySettingsChangeCameraOrder {
            get {
                return ResourceManager.GetString("SecuritySettingsChangeCameraOrder", resourceCulture);
            }
        }

        public static string SecuritySettingsChangeCameraOrderSubtitle {
            get {
                return ResourceManager.GetString("SecuritySettingsChangeCameraOrderSubtitle", resourceCulture);
            }
        }

        public static string SecuritySettingsChangePin
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsChangePin", resourceCulture);
            }
        }

        public static string SecuritySettingsContactsHeaderLabel
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsContactsHeaderLabel", resourceCulture);
            }
        }
        
        public static string SecuritySettingsContactsNotAvailable
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsContactsNotAvailable", resourceCulture);
            }
        }
        
        public static string SecuritySettingsEquipmentFeatureNotAvailable {
            get {
                return ResourceManager.GetString("SecuritySettingsEquipmentFeatureNotAvailable", resourceCulture);
            }
        }
        
        public static string SecuritySettingsLogIntoYourAccount {
            get {
                return ResourceManager.GetString("SecuritySettingsLogIntoYourAccount", resourceCulture);
            }
        }

        public static string SecuritySettingsPinHeaderLabel
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsPinHeaderLabel", resourceCulture);
            }
        }

        public static string SecuritySettingsSectionHeader
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsSectionHeader", resourceCulture);
            }
        }

        public static string SecuritySettingsSystemManagement
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsSystemManagement", resourceCulture);
            }
        }

        public static string SecuritySettingsSystemManagementHeaderLabel
        {
            get
            {
                return ResourceManager.GetString("SecuritySettingsSystemManagementHeaderLabel", resourceCulture);
            }
        }
        
        public static string SecuritySettingsViewEquipment {
            get {
                return ResourceManager.GetString("SecuritySettingsViewEquipment", resourceCulture);
            }
        }
        
        public static string SecurityTooManyAttemptsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityTooManyAttemptsErrorMessage", resourceCulture);
            }
        }
        
        public static string SecurityUserNotFoundMessage {
            get {
                return ResourceManager.GetString("SecurityUserNotFoundMessage", resourceCulture);
            }
        }

        public static string SetQuickActionErrorUpdatingMessage
        {
            get
            {
                return ResourceManager.GetString("SetQuickActionErrorUpdatingMessage", resourceCulture);
            }
        }

        public static string SetQuickActionWarningUpdatingMessage
        {
            get
            {
                return ResourceManager.GetString("SetQuickActionWarningUpdatingMessage", resourceCulture);
            }
        }

        public static string SetQuickModeCancelQuickActionButton
        {
            get
            {
                return ResourceManager.GetString("SetQuickModeCancelQuickActionButton", resourceCulture);
            }
        }

        public static string SetQuickModeSetQuickModeForButton
        {
            get
            {
                return ResourceManager.GetString("SetQuickModeSetQuickModeForButton", resourceCulture);
            }
        }

        public static string SetQuickModeUpdatingQuickModeMessage
        {
            get
            {
                return ResourceManager.GetString("SetQuickModeUpdatingQuickModeMessage", resourceCulture);
            }
        }

        public static string SettingsComfortySystem
        {
            get
            {
                return ResourceManager.GetString("SettingsComfortySystem", resourceCulture);
            }
        }

        public static string SettingsSecuritySystem
        {
            get
            {
                return ResourceManager.GetString("SettingsSecuritySystem", resourceCulture);
            }
        }

        public static string SettingsViewSettings
        {
            get
            {
                return ResourceManager.GetString("SettingsViewSettings", resourceCulture);
            }
        }

        public static string ShareImageTitle
        {
            get
            {
                return ResourceManager.GetString("ShareImageTitle", resourceCulture);
            }
        }

        public static string SmartConnectionArm
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionArm", resourceCulture);
            }
        }

        public static string SmartConnectionIntroDescription
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionIntroDescription", resourceCulture);
            }
        }

        public static string SmartConnectionIntroTitle
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionIntroTitle", resourceCulture);
            }
        }

        public static string SmartConnectionPartiallyArm
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionPartiallyArm", resourceCulture);
            }
        }

        public static string SmartConnectionQuickActionIntro
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionQuickActionIntro", resourceCulture);
            }
        }

        public static string SmartConnectionSectionHeader
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionSectionHeader", resourceCulture);
            }
        }

        public static string SmartConnectionTitle
        {
            get
            {
                return ResourceManager.GetString("SmartConnectionTitle", resourceCulture);
            }
        }
        
        public static string TimeDays {
            get {
                return ResourceManager.GetString("TimeDays", resourceCulture);
            }
        }
        
        public static string TimeHour {
            get {
                return ResourceManager.GetString("TimeHour", resourceCulture);
            }
        }
        
        public static string TimeHours {
            get {
                return ResourceManager.GetString("TimeHours", resourceCulture);
            }
        }
        
        public static string TimeJustNow {
            get {
                return ResourceManager.GetString("TimeJustNow", resourceCulture);
            }
        }
        
        public static string TimeMinutes {
            get {
                return ResourceManager.GetString("TimeMinutes", resourceCulture);
            }
        }
        
        public static string TimeMultipleDaysAgo {
            get {
                return ResourceManager.GetString("TimeMultipleDaysAgo", resourceCulture);
            }
        }
        
        public static string TimeMultipleHoursAgo {
            get {
                return ResourceManager.GetString("TimeMultipleHoursAgo", resourceCulture);
            }
        }
        
        public static string TimeMultipleMinutesAgo {
            get {
                return ResourceManager.GetString("TimeMultipleMinutesAgo", resourceCulture);
            }
        }
        
        public static string TimeMultipleMonthsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleMonthsAgo", resourceCulture);
            }
        }
        
        public static string TimeMultipleSecondsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleSecondsAgo", resourceCulture);
            }
        }
        
        public static string TimeMultipleYearsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleYearsAgo", resourceCulture);
            }
        }
        
        public static string TimeOneDayAgo {
            get {
                return ResourceManager.GetString("TimeOneDayAgo", resourceCulture);
            }
        }
        
        public static string TimeOneHourAgo {
            get {
                return ResourceManager.GetString("TimeOneHourAgo", resourceCulture);
            }
        }
        
        public static string TimeOneMinuteAgo {
            get {
                return ResourceManager.GetString("TimeOneMinuteAgo", resourceCulture);
            }
        }
        
        public static string TimeOneMonthAgo {
            get {
                return ResourceManager.GetString("TimeOneMonthAgo", resourceCulture);
            }
        }
        
        public static string TimeOneSecondAgo {
            get {
                return ResourceManager.GetString("TimeOneSecondAgo", resourceCulture);
            }
        }
        
        public static string TimeOneYearAgo {
            get {
                return ResourceManager.GetString("TimeOneYearAgo", resourceCulture);
            }
        }

        public static string ToolbarComfortLabel
        {
            get
            {
                return ResourceManager.GetString("ToolbarComfortLabel", resourceCulture);
            }
        }

        public static string ToolbarSecurityLabel
        {
            get
            {
                return ResourceManager.GetString("ToolbarSecurityLabel", resourceCulture);
            }
        }

        public static string ToolbarSettingsLabel
        {
            get
            {
                return ResourceManager.GetString("ToolbarSettingsLabel", resourceCulture);
            }
        }

        public static string ToolbarWeatherLabel
        {
            get
            {
                return ResourceManager.GetString("ToolbarWeatherLabel", resourceCulture);
            }
        }
        
        public static string UnableToGetAccountInfoContactText {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoContactText", resourceCulture);
            }
        }
        
        public static string UnableToGetAccountInfoRetryButton {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoRetryButton", resourceCulture);
            }
        }
        
        public static string UnableToGetAccountInfoText {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoText", resourceCulture);
            }
        }
        
        public static string UserLanguageCzech {
            get {
                return ResourceManager.GetString("UserLanguageCzech", resourceCulture);
            }
        }
        
        public static string UserLanguageDanish {
            get {
                return ResourceManager.GetString("UserLanguageDanish", resourceCulture);
            }
        }
        
        public static string UserLanguageDutch {
            get {
                return ResourceManager.GetString("UserLanguageDutch", resourceCulture);
            }
        }
        
        public static string UserLanguageEnglish {
            get {
                return ResourceManager.GetString("UserLanguageEnglish", resourceCulture);
            }
        }
        
        public static string UserLanguageEstonian {
            get {
                return ResourceManager.GetString("UserLanguageEstonian", resourceCulture);
            }
        }
        
        public static string UserLanguageFinnish {
            get {
                return ResourceManager.GetString("UserLanguageFinnish", resourceCulture);
            }
        }
        
        public static string UserLanguageFrench {
            get {
                return ResourceManager.GetString("UserLanguageFrench", resourceCulture);
            }
        }
        
        public static string UserLanguageGerman {
            get {
                return ResourceManager.GetString("UserLanguageGerman", resourceCulture);
            }
        }
        
        public static string UserLanguageHungarian {
            get {
                return ResourceManager.GetString("UserLanguageHungarian", resourceCulture);
            }
        }
        
        public static string UserLanguageItalian {
            get {
                return ResourceManager.GetString("UserLanguageItalian", resourceCulture);
            }
        }
        
        public static string UserLanguageLatvian {
            get {
                return ResourceManager.GetString("UserLanguageLatvian", resourceCulture);
            }
        }
        
        public static string UserLanguageLithuanian {
            get {
                return ResourceManager.GetString("UserLanguageLithuanian", resourceCulture);
            }
        }
        
        public static string UserLanguageNorwegian {
            get {
                return ResourceManager.GetString("UserLanguageNorwegian", resourceCulture);
            }
        }
        
        public static string UserLanguagePolish {
            get {
                return ResourceManager.GetString("UserLanguagePolish", resourceCulture);
            }
        }
        
        public static string UserLanguagePortuguese {
            get {
                return ResourceManager.GetString("UserLanguagePortuguese", resourceCulture);
            }
        }
        
        public static string UserLanguageRomanian {
            get {
                return ResourceManager.GetString("UserLanguageRomanian", resourceCulture);
            }
        }
        
        public static string UserLanguageSlovak {
            get {
                return ResourceManager.GetString("UserLanguageSlovak", resourceCulture);
            }
        }
        
        public static string UserLanguageSpanish {
            get {
                return ResourceManager.GetString("UserLanguageSpanish", resourceCulture);
            }
        }
        
        public static string UserLanguageSwedish {
            get {
                return ResourceManager.GetString("UserLanguageSwedish", resourceCulture);
            }
        }
        
        public static string UserLanguageTurkish {
            get {
                return ResourceManager.GetString("UserLanguageTurkish", resourceCulture);
            }
        }
        
        public static string WeatherCurrentConditions {
            get {
                return ResourceManager.GetString("WeatherCurrentConditions", resourceCulture);
            }
        }
        
        public static string WeatherForecastUnavailableStatus {
            get {
                return ResourceManager.GetString("WeatherForecastUnavailableStatus", resourceCulture);
            }
        }
        
        public static string ZoneFanSettingsInfo {
            get {
                return ResourceManager.GetString("ZoneFanSettingsInfo", resourceCulture);
            }
        }
        
        public static string ZoneFanSettingsTitle {
            get {
                return ResourceManager.GetString("ZoneFanSettingsTitle", resourceCulture);
            }
        }
        
        public static string ZoneFanSettingsUpdateErrorMessage {
            get {
                return ResourceManager.GetString("ZoneFanSettingsUpdateErrorMessage", resourceCulture);
            }
        }
        
        public static string ZoneScheduleApplySwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleApplySwitchpointButton", resourceCulture);
            }
        }
        
        public static string ZoneScheduleApplySwitchpointSaveButton {
            get {
                return ResourceManager.GetString("ZoneScheduleApplySwitchpointSaveButton", resourceCulture);
            }
        }
        
        public static string ZoneScheduleCopyScheduleApplyButton {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleApplyButton", resourceCulture);
            }
        }
        
        public static string ZoneScheduleCopyScheduleInstructions {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleInstructions", resourceCulture);
            }
        }
        
        public static string ZoneScheduleCopyScheduleSuccess {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleSuccess", resourceCulture);
            }
        }
        
        public static string ZoneScheduleCopySwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleCopySwitchpointButton", resourceCulture);
            }
        }
        
        public static string ZoneScheduleDeleteScheduleInstructions {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteScheduleInstructions", resourceCulture);
            }
        }
        
        public static string ZoneScheduleDeleteScheduleSuccess {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteScheduleSuccess", resourceCulture);
            }
        }
        
        public static string ZoneScheduleDeleteSwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteSwitchpointButton", resourceCulture);
            }
        }
        
        public static string ZoneScheduleDetailCancelMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleDetailCancelMessage", resourceCulture);
            }
        }
        
        public static string ZoneScheduleDetailCancelTitle {
            get {
                return ResourceManager.GetString("ZoneScheduleDetailCancelTitle", resourceCulture);
            }
        }
        
        public static string ZoneScheduleHeader {
            get {
                return ResourceManager.GetString("ZoneScheduleHeader", resourceCulture);
            }
        }
        
        public static string ZoneScheduleMaximumSwitchpointMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleMaximumSwitchpointMessage", resourceCulture);
            }
        }
        
        public static string ZoneScheduleNoDataError {
            get {
                return ResourceManager.GetString("ZoneScheduleNoDataError", resourceCulture);
            }
        }
        
        public static string ZoneScheduleNoDataErrorMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleNoDataErrorMessage", resourceCulture);
            }
        }
        
        public static string ZoneSettingsCharUnsupportedMessage {
            get {
                return ResourceManager.GetString("ZoneSettingsCharUnsupportedMessage", resourceCulture);
            }
        }
        
        public static string ZoneSettingsCharUnsupportedTitle {
            get {
                return ResourceManager.GetString("ZoneSettingsCharUnsupportedTitle", resourceCulture);
            }
        }
        
        public static string ZoneSystemSettingsInfo {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsInfo", resourceCulture);
            }
        }
        
        public static string ZoneSystemSettingsTitle {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsTitle", resourceCulture);
            }
        }
        
        public static string ZoneSystemSettingsUpdateErrorMessage {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsUpdateErrorMessage", resourceCulture);
            }
        }
        
        public static string ZoneVacationOverride {
            get {
                return ResourceManager.GetString("ZoneVacationOverride", resourceCulture);
            }
        }
        
        public static string UpcomingMaintenanceAlertTitle {
            get {
                return ResourceManager.GetString("UpcomingMaintenanceAlertTitle", resourceCulture);
            }
        }
        
        public static string UpcomingMaintenanceAlertText {
            get {
                return ResourceManager.GetString("UpcomingMaintenanceAlertText", resourceCulture);
            }
        }

        public static string EcoWattsConsumptionAdvice
        {
            get
            {
                return ResourceManager.GetString("EcoWattsConsumptionAdvice", resourceCulture);
            }
        }
    }
}

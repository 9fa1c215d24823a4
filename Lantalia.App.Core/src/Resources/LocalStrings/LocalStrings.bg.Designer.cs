namespace Lantalia.App.Core.Resources.LocalStrings {
    using System;
    
    
    /// <summary>
    ///   Клас за достъп до силно типизирани низови ресурси и др.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class LocalStrings_bg {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LocalStrings_bg() {
        }
        
        /// <summary>
        ///   Връща кеширания екземпляр на ResourceManager, използван от този клас.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lantalia.App.Core.Resources.LocalStrings.LocalStrings.bg", typeof(LocalStrings_bg).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Презаписва свойството CurrentUICulture на текущата нишка за всички
        ///   извиквания на ресурс с използване на този силно типизиран клас за ресурси.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Позволете на приложението пълен достъп до Wi-Fi и използвани клетки от настройки..
        /// </summary>
        public static string AccessDeniedCheckSettingsText {
            get {
                return ResourceManager.GetString("AccessDeniedCheckSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Достъпът се откaза — не може да сканира QR кода. Ако това се повтаря, моля, проверете настройките си..
        /// </summary>
        public static string AccessDeniedText {
            get {
                return ResourceManager.GetString("AccessDeniedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Промяна на паролата.
        /// </summary>
        public static string AccountChangePasswordHeader {
            get {
                return ResourceManager.GetString("AccountChangePasswordHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Смяна на Пин код.
        /// </summary>
        public static string AccountChangePinHeader {
            get {
                return ResourceManager.GetString("AccountChangePinHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Максимум 100 символа не отговарят на изискванията.
        /// </summary>
        public static string AccountCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("AccountCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ E-mail адрес.
        /// </summary>
        public static string AccountEmailAddress {
            get {
                return ResourceManager.GetString("AccountEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потвърди E-mail.
        /// </summary>
        public static string AccountEmailAddressConfirm {
            get {
                return ResourceManager.GetString("AccountEmailAddressConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашият E-mail.
        /// </summary>
        public static string AccountEmailRequired {
            get {
                return ResourceManager.GetString("AccountEmailRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Редактираният e-mail адрес е в грешен формат!.
        /// </summary>
        public static string AccountEmailsInvalidError {
            get {
                return ResourceManager.GetString("AccountEmailsInvalidError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Двата e-mail-а не съвпадат!.
        /// </summary>
        public static string AccountEmailsMatchError {
            get {
                return ResourceManager.GetString("AccountEmailsMatchError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нова парола.
        /// </summary>
        public static string AccountPasswordNew {
            get {
                return ResourceManager.GetString("AccountPasswordNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потвърди нова парола.
        /// </summary>
        public static string AccountPasswordNewConfirm {
            get {
                return ResourceManager.GetString("AccountPasswordNewConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настояща Парола.
        /// </summary>
        public static string AccountPasswordOld {
            get {
                return ResourceManager.GetString("AccountPasswordOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нов Пин код.
        /// </summary>
        public static string AccountPinNew {
            get {
                return ResourceManager.GetString("AccountPinNew", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потвърдете нов Пин код.
        /// </summary>
        public static string AccountPinNewConfirm {
            get {
                return ResourceManager.GetString("AccountPinNewConfirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настоящ Пин код.
        /// </summary>
        public static string AccountPinOld {
            get {
                return ResourceManager.GetString("AccountPinOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неправилна настояща парола.
        /// </summary>
        public static string AccountSettingsCurrentPasswordError {
            get {
                return ResourceManager.GetString("AccountSettingsCurrentPasswordError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Редактирай.
        /// </summary>
        public static string AccountSettingsEditAddress {
            get {
                return ResourceManager.GetString("AccountSettingsEditAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Промяна на главната локация.
        /// </summary>
        public static string AccountSettingsEditPrincipleLocation {
            get {
                return ResourceManager.GetString("AccountSettingsEditPrincipleLocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка: този имейл вече е регистриран и не може да бъде променен.
        /// </summary>
        public static string AccountSettingsEmailExistsError {
            get {
                return ResourceManager.GetString("AccountSettingsEmailExistsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Данни за входа.
        /// </summary>
        public static string AccountSettingsEmailTitle {
            get {
                return ResourceManager.GetString("AccountSettingsEmailTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройки на профила.
        /// </summary>
        public static string AccountSettingsHeader {
            get {
                return ResourceManager.GetString("AccountSettingsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Парола.
        /// </summary>
        public static string AccountSettingsPasswordMainHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPasswordMainHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пин код.
        /// </summary>
        public static string AccountSettingsPinMainHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPinMainHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Предпочитания.
        /// </summary>
        public static string AccountSettingsPreferencesSectionHeader {
            get {
                return ResourceManager.GetString("AccountSettingsPreferencesSectionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Главна локация.
        /// </summary>
        public static string AccountSettingsPrincipleLocationTitle {
            get {
                return ResourceManager.GetString("AccountSettingsPrincipleLocationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не успяхме да запазим промените. Моля, опитайте отново..
        /// </summary>
        public static string AccountSettingsSaveError {
            get {
                return ResourceManager.GetString("AccountSettingsSaveError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройките на моя профил.
        /// </summary>
        public static string AccountSettingsTitle {
            get {
                return ResourceManager.GetString("AccountSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ АКТИВЕН ПРОБЛЕМ.
        /// </summary>
        public static string ActiveFault {
            get {
                return ResourceManager.GetString("ActiveFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Котелът е излязъл от обхват или е изключен. Проверете дали интернет и електрозахранването са включени..
        /// </summary>
        public static string ActiveFaultBoilerCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Котелът е в невалидно състояние..
        /// </summary>
        public static string ActiveFaultBoilerInternalFaultDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerInternalFaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем с котела.
        /// </summary>
        public static string ActiveFaultBoilerInternalFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerInternalFaultTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Котелът се нуждае от обслужване..
        /// </summary>
        public static string ActiveFaultBoilerServiceRequiredDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerServiceRequiredDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем с котела.
        /// </summary>
        public static string ActiveFaultBoilerServiceRequiredTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerServiceRequiredTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Налягането в котелната система е твърде ниско. Вижте указанията в инструкцията за потребителя на котела..
        /// </summary>
        public static string ActiveFaultBoilerWaterPresureFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerWaterPresureFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем с котела.
        /// </summary>
        public static string ActiveFaultBoilerWaterPresureFailureTitle {
            get {
                return ResourceManager.GetString("ActiveFaultBoilerWaterPresureFailureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Радиаторният клапан е излязъл от обхват или е изключен. Проверете състоянието на батерията..
        /// </summary>
        public static string ActiveFaultChValveCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultChValveCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Клапанът е излязъл от обхват. Свържете се с професионалист за отстраняване на проблема..
        /// </summary>
        public static string ActiveFaultDHWActuatorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWActuatorCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сензорът е излязъл от обхват. Свържете се с професионалист за отстраняване на проблема..
        /// </summary>
        public static string ActiveFaultDHWSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Имало е проблем с комуникацията със сензора за горещ бойлер. Свържете се с професионален инсталатор или се обърнете към техническата служба за подкрепа..
        /// </summary>
        public static string ActiveFaultDHWSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Подменете батерилте..
        /// </summary>
        public static string ActiveFaultDHWSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultDHWSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Данните за вашия термостат не могат да бъдат получени. Проверете дали шлюзът не е бил изваден от захранване, насочете го към изхода и опитайте отново..
        /// </summary>
        public static string ActiveFaultGatewayCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultGatewayCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Имате проблем с комуникацията..
        /// </summary>
        public static string ActiveFaultGenericLostCommunicationTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericLostCommunicationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Батериите са изтощени..
        /// </summary>
        public static string ActiveFaultGenericLowBatteryTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericLowBatteryTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Имате проблем с устройството..
        /// </summary>
        public static string ActiveFaultGenericSensorFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultGenericSensorFaultTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Външният сензор е излязъл от обхват. Поканете на място техническо лице за възстановяване на комуникацията..
        /// </summary>
        public static string ActiveFaultOutdoorSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultOutdoorSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сменете батериите на външния сензор..
        /// </summary>
        public static string ActiveFaultOutdoorSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultOutdoorSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Контролерът е излязъл от обхват или е изключен. Проверете захранването.
        /// </summary>
        public static string ActiveFaultTempControlSystemCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникнал проблем с комуникацията. Проверете батериите контролера, поставете ги на правилното място, насочете шлюза към изхода и опитайте отново..
        /// </summary>
        public static string ActiveFaultTempControlSystemControllerBatteryLowDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemControllerBatteryLowDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникнал проблем с вътрешният температурен сензор. Свържете се с оторизиран дилър за отремонтиране проблема..
        /// </summary>
        public static string ActiveFaultTempControlSystemSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempControlSystemSensorFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Контролерът е излязъл от обхват или е изключен. Проверете спирачния клапан затиснат ли е об нещо..
        /// </summary>
        public static string ActiveFaultTempZoneActuatorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneActuatorCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сменете батериите на вашето устройство за да ги подсигурите..
        /// </summary>
        public static string ActiveFaultTempZoneActuatorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneActuatorLowBatteryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сензорът за температура е излязъл от обхват. Свържете се с професионалист за да отстрани проблема..
        /// </summary>
        public static string ActiveFaultTempZoneSensorCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сензорът за температура е повреден и ще има нужда от смяна. Свържете се с оторизиран дилър Honeywell..
        /// </summary>
        public static string ActiveFaultTempZoneSensorFailureDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorFailureDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Подменете батериите на термостата..
        /// </summary>
        public static string ActiveFaultTempZoneSensorLowBatteryDescription {
            get {
                return ResourceManager.GetString("ActiveFaultTempZoneSensorLowBatteryDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проверете вашият E-Mail за активен проблем с името{0}..
        /// </summary>
        public static string ActiveFaultUnknownFaultDescription {
            get {
                return ResourceManager.GetString("ActiveFaultUnknownFaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неизвестен проблем с комуникацията.
        /// </summary>
        public static string ActiveFaultUnknownFaultTitle {
            get {
                return ResourceManager.GetString("ActiveFaultUnknownFaultTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Данните за вашия термостат не могат да бъдат получени. Проверете дали шлюзът не е бил изваден от захранване, насочете го към изхода и опитайте отново..
        /// </summary>
        public static string ActiveFaultWifiGatewayCommunicationLostDescription {
            get {
                return ResourceManager.GetString("ActiveFaultWifiGatewayCommunicationLostDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Комуникиране с панел.
        /// </summary>
        public static string ActivityFeedCommWithPanel {
            get {
                return ResourceManager.GetString("ActivityFeedCommWithPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Това е последен запис в базата данни за избрания дисплей..
        /// </summary>
        public static string ActivityFeedLastEntry {
            get {
                return ResourceManager.GetString("ActivityFeedLastEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Съжаляваме, но не разполагаме с база данни за дисплея, който сте избрали. Опитайте отново след 5-10 мин..
        /// </summary>
        public static string ActivityFeedLoadingErrorMessage {
            get {
                return ResourceManager.GetString("ActivityFeedLoadingErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма данни за база данни.
        /// </summary>
        public static string ActivityFeedLoadingErrorTitle {
            get {
                return ResourceManager.GetString("ActivityFeedLoadingErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Това е база данни с история за всички събития.
        /// </summary>
        public static string ActivityFeedSubtitle {
            get {
                return ResourceManager.GetString("ActivityFeedSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ База данни за активност.
        /// </summary>
        public static string ActivityFeedTitle {
            get {
                return ResourceManager.GetString("ActivityFeedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Презареждане на данни от панела.
        /// </summary>
        public static string ActivityFeedTransferData {
            get {
                return ResourceManager.GetString("ActivityFeedTransferData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Претеглянето не може да бъде завършено. Проверете интернет връзката и след това опитайте отново. .
        /// </summary>
        public static string ActivityFeedUpdateFailed {
            get {
                return ResourceManager.GetString("ActivityFeedUpdateFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добави камера.
        /// </summary>
        public static string AddCamera {
            get {
                return ResourceManager.GetString("AddCamera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Switchpoint with the same settings already exists..
        /// </summary>
        public static string AddEditDuplicateSwitchPointErrorMessage {
            get {
                return ResourceManager.GetString("AddEditDuplicateSwitchPointErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ An error has occurred while saving your switchpoint. Please try again..
        /// </summary>
        public static string AddEditSwitchPointErrorMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ You must select one of the From times when a specific time is selected..
        /// </summary>
        public static string AddEditSwitchPointFromTimeMissingMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointFromTimeMissingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Unable to save your switchpoint. Please try again..
        /// </summary>
        public static string AddEditSwitchPointGenericErrorMessage {
            get {
                return ResourceManager.GetString("AddEditSwitchPointGenericErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Set Fan Settings.
        /// </summary>
        public static string AddEditSwitchPointSetFanSettings {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFanSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ If you want to add another set-point in future, you can do so by selecting the Repeat option and populate next set-point..
        /// </summary>
        public static string AddEditSwitchPointSetFromInfo {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFromInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Set From.
        /// </summary>
        public static string AddEditSwitchPointSetFromText {
            get {
                return ResourceManager.GetString("AddEditSwitchPointSetFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Максимум 100 символа не отговарят на изискванията.
        /// </summary>
        public static string AddressCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("AddressCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Адрес.
        /// </summary>
        public static string AddressDetailsAddress {
            get {
                return ResourceManager.GetString("AddressDetailsAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Град.
        /// </summary>
        public static string AddressDetailsCity {
            get {
                return ResourceManager.GetString("AddressDetailsCity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашият град.
        /// </summary>
        public static string AddressDetailsCityRequired {
            get {
                return ResourceManager.GetString("AddressDetailsCityRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Държава.
        /// </summary>
        public static string AddressDetailsCountry {
            get {
                return ResourceManager.GetString("AddressDetailsCountry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашата държава.
        /// </summary>
        public static string AddressDetailsCountryRequired {
            get {
                return ResourceManager.GetString("AddressDetailsCountryRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Име на потребителя.
        /// </summary>
        public static string AddressDetailsFirstName {
            get {
                return ResourceManager.GetString("AddressDetailsFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашето име.
        /// </summary>
        public static string AddressDetailsFirstnameRequired {
            get {
                return ResourceManager.GetString("AddressDetailsFirstnameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашият език.
        /// </summary>
        public static string AddressDetailsLanguage {
            get {
                return ResourceManager.GetString("AddressDetailsLanguage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Фамилно име.
        /// </summary>
        public static string AddressDetailsLastName {
            get {
                return ResourceManager.GetString("AddressDetailsLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашата фамилия.
        /// </summary>
        public static string AddressDetailsLastnameRequired {
            get {
                return ResourceManager.GetString("AddressDetailsLastnameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Лична информация.
        /// </summary>
        public static string AddressDetailsPersonalInformation {
            get {
                return ResourceManager.GetString("AddressDetailsPersonalInformation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пощенска кутия.
        /// </summary>
        public static string AddressDetailsPOBox {
            get {
                return ResourceManager.GetString("AddressDetailsPOBox", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашия пощенски код.
        /// </summary>
        public static string AddressDetailsPOBoxRequired {
            get {
                return ResourceManager.GetString("AddressDetailsPOBoxRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пощенски код.
        /// </summary>
        public static string AddressDetailsPostCode {
            get {
                return ResourceManager.GetString("AddressDetailsPostCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Въведете валиден пощенски код..
        /// </summary>
        public static string AddressDetailsPostCodePlaceholder {
            get {
                return ResourceManager.GetString("AddressDetailsPostCodePlaceholder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля въведете валиден пощенски код. Може да включва само букви и цифри..
        /// </summary>
        public static string AddressDetailsPostCodeValidationError {
            get {
                return ResourceManager.GetString("AddressDetailsPostCodeValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашият адрес.
        /// </summary>
        public static string AddressDetailsStreetAddressRequired {
            get {
                return ResourceManager.GetString("AddressDetailsStreetAddressRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашият предпочитан език.
        /// </summary>
        public static string AddressDetailsUserLanguageRequired {
            get {
                return ResourceManager.GetString("AddressDetailsUserLanguageRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашият пощенски код.
        /// </summary>
        public static string AddressDetailsZipcodeRequired {
            get {
                return ResourceManager.GetString("AddressDetailsZipcodeRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добави зона.
        /// </summary>
        public static string AddZone {
            get {
                return ResourceManager.GetString("AddZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Батериите са изтощени. Трябва да смените това устройство..
        /// </summary>
        public static string AlertBatteryFaultDescription {
            get {
                return ResourceManager.GetString("AlertBatteryFaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали устройството е установено в обхвата или е изгубено когато устройството е изключено, насочете към шлюза към мястото на неговото поставяне и опитайте отново. .
        /// </summary>
        public static string AlertCommsFaultDescription {
            get {
                return ResourceManager.GetString("AlertCommsFaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не бяха открити проблеми..
        /// </summary>
        public static string AlertFaultsNada {
            get {
                return ResourceManager.GetString("AlertFaultsNada", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Новите пароли трябва да бъдат от 6 цифри.
        /// </summary>
        public static string AlertPasswordsFormatError {
            get {
                return ResourceManager.GetString("AlertPasswordsFormatError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Паролите не съвпадат.
        /// </summary>
        public static string AlertPasswordsNoMatchError {
            get {
                return ResourceManager.GetString("AlertPasswordsNoMatchError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проверете състоянието на устройството. Смяте на батерита и ако има проблем отновно, сменете устройството..
        /// </summary>
        public static string AlertSensorFaultDescription {
            get {
                return ResourceManager.GetString("AlertSensorFaultDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изпратете анонимни данни, за да помогнете да подобрим Melralix Honeywell.
        /// </summary>
        public static string AnalyticsSubTitle {
            get {
                return ResourceManager.GetString("AnalyticsSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Споделяне на данни.
        /// </summary>
        public static string AnalyticsTitle {
            get {
                return ResourceManager.GetString("AnalyticsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export log files.
        /// </summary>
        public static string AppSettingsExportLogsTitle {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export debug logs for circulating to customer support teams to help diagnose problems with the app.
        /// </summary>
        public static string AppSettingsExportLogsMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No log data available.
        /// </summary>
        public static string AppSettingsExportLogsEmptyMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsEmptyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred; try again or contact customer support.
        /// </summary>
        public static string AppSettingsExportLogsErrorMessage {
            get {
                return ResourceManager.GetString("AppSettingsExportLogsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Често задавани въпроси.
        /// </summary>
        public static string AppSettingsFAQTitle {
            get {
                return ResourceManager.GetString("AppSettingsFAQTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Поддръжка.
        /// </summary>
        public static string AppSettingsSupportTitle {
            get {
                return ResourceManager.GetString("AppSettingsSupportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Настройки на приложението.
        /// </summary>
        public static string AppSettingsTitle {
            get {
                return ResourceManager.GetString("AppSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Максимум 100 символа не отговарят на изискванията.
        /// </summary>
        public static string CityCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("CityCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проверете изправността на панела, насочете го към вашият панел и опитайте отново..
        /// </summary>
        public static string ConnectionLostMessage {
            get {
                return ResourceManager.GetString("ConnectionLostMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изгубихме комуникацията с бойлера. Моля, проверете електрозахранване и се уверете, че сте в обхват и след това опитайте отново..
        /// </summary>
        public static string ConnectionLostMessageDHW {
            get {
                return ResourceManager.GetString("ConnectionLostMessageDHW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изгубихме комуникация с Радиаторен клапан. Моля, проверете дали сте вътре в обхвата и след това опитайте отново .
        /// </summary>
        public static string ConnectionLostMessageSingleZone {
            get {
                return ResourceManager.GetString("ConnectionLostMessageSingleZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете състоянието на интернет връзката..
        /// </summary>
        public static string ConnectionStatusCheckConnection {
            get {
                return ResourceManager.GetString("ConnectionStatusCheckConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Целева температура за охлаждане.
        /// </summary>
        public static string CoolTargetTemperature {
            get {
                return ResourceManager.GetString("CoolTargetTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Имаше проблем при извършването на операцията Копиране. Моля, опитайте отново..
        /// </summary>
        public static string CopyScheduleErrorMessage {
            get {
                return ResourceManager.GetString("CopyScheduleErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Андора.
        /// </summary>
        public static string CountryAD {
            get {
                return ResourceManager.GetString("CountryAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Обединени арабски емирства.
        /// </summary>
        public static string CountryAE {
            get {
                return ResourceManager.GetString("CountryAE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Албания.
        /// </summary>
        public static string CountryAL {
            get {
                return ResourceManager.GetString("CountryAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Австрия.
        /// </summary>
        public static string CountryAT {
            get {
                return ResourceManager.GetString("CountryAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Австралия.
        /// </summary>
        public static string CountryAU {
            get {
                return ResourceManager.GetString("CountryAU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Босна и Херцеговина.
        /// </summary>
        public static string CountryBA {
            get {
                return ResourceManager.GetString("CountryBA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Белгия.
        /// </summary>
        public static string CountryBE {
            get {
                return ResourceManager.GetString("CountryBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ България.
        /// </summary>
        public static string CountryBG {
            get {
                return ResourceManager.GetString("CountryBG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Бахрейн.
        /// </summary>
        public static string CountryBH {
            get {
                return ResourceManager.GetString("CountryBH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Беларус.
        /// </summary>
        public static string CountryBY {
            get {
                return ResourceManager.GetString("CountryBY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Швейцария.
        /// </summary>
        public static string CountryCH {
            get {
                return ResourceManager.GetString("CountryCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Кипър.
        /// </summary>
        public static string CountryCY {
            get {
                return ResourceManager.GetString("CountryCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Чехия.
        /// </summary>
        public static string CountryCZ {
            get {
                return ResourceManager.GetString("CountryCZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Германия.
        /// </summary>
        public static string CountryDE {
            get {
                return ResourceManager.GetString("CountryDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Дания.
        /// </summary>
        public static string CountryDK {
            get {
                return ResourceManager.GetString("CountryDK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Естония.
        /// </summary>
        public static string CountryEE {
            get {
                return ResourceManager.GetString("CountryEE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Испания.
        /// </summary>
        public static string CountryES {
            get {
                return ResourceManager.GetString("CountryES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Финландия.
        /// </summary>
        public static string CountryFI {
            get {
                return ResourceManager.GetString("CountryFI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Франция.
        /// </summary>
        public static string CountryFR {
            get {
                return ResourceManager.GetString("CountryFR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Великобритания.
        /// </summary>
        public static string CountryGB {
            get {
                return ResourceManager.GetString("CountryGB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Гърция.
        /// </summary>
        public static string CountryGR {
            get {
                return ResourceManager.GetString("CountryGR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Хърватия.
        /// </summary>
        public static string CountryHR {
            get {
                return ResourceManager.GetString("CountryHR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Унгария.
        /// </summary>
        public static string CountryHU {
            get {
                return ResourceManager.GetString("CountryHU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Ирландия.
        /// </summary>
        public static string CountryIE {
            get {
                return ResourceManager.GetString("CountryIE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Исландия.
        /// </summary>
        public static string CountryIS {
            get {
                return ResourceManager.GetString("CountryIS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Италия.
        /// </summary>
        public static string CountryIT {
            get {
                return ResourceManager.GetString("CountryIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Кувейт.
        /// </summary>
        public static string CountryKW {
            get {
                return ResourceManager.GetString("CountryKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Казахстан.
        /// </summary>
        public static string CountryKZ {
            get {
                return ResourceManager.GetString("CountryKZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Лихтенщайн.
        /// </summary>
        public static string CountryLI {
            get {
                return ResourceManager.GetString("CountryLI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Литва.
        /// </summary>
        public static string CountryLT {
            get {
                return ResourceManager.GetString("CountryLT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Люксембург.
        /// </summary>
        public static string CountryLU {
            get {
                return ResourceManager.GetString("CountryLU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Латвия.
        /// </summary>
        public static string CountryLV {
            get {
                return ResourceManager.GetString("CountryLV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Молдова.
        /// </summary>
        public static string CountryMD {
            get {
                return ResourceManager.GetString("CountryMD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Македония.
        /// </summary>
        public static string CountryMK {
            get {
                return ResourceManager.GetString("CountryMK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Малта.
        /// </summary>
        public static string CountryMT {
            get {
                return ResourceManager.GetString("CountryMT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нидерландия.
        /// </summary>
        public static string CountryNL {
            get {
                return ResourceManager.GetString("CountryNL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Норвегия.
        /// </summary>
        public static string CountryNO {
            get {
                return ResourceManager.GetString("CountryNO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нова Зеландия.
        /// </summary>
        public static string CountryNZ {
            get {
                return ResourceManager.GetString("CountryNZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Оман.
        /// </summary>
        public static string CountryOM {
            get {
                return ResourceManager.GetString("CountryOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Полша.
        /// </summary>
        public static string CountryPL {
            get {
                return ResourceManager.GetString("CountryPL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Португалия.
        /// </summary>
        public static string CountryPT {
            get {
                return ResourceManager.GetString("CountryPT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Катар.
        /// </summary>
        public static string CountryQA {
            get {
                return ResourceManager.GetString("CountryQA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Румъния.
        /// </summary>
        public static string CountryRO {
            get {
                return ResourceManager.GetString("CountryRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сърбия.
        /// </summary>
        public static string CountryRS {
            get {
                return ResourceManager.GetString("CountryRS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Русия.
        /// </summary>
        public static string CountryRU {
            get {
                return ResourceManager.GetString("CountryRU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Саудитска Арабия.
        /// </summary>
        public static string CountrySA {
            get {
                return ResourceManager.GetString("CountrySA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Швеция.
        /// </summary>
        public static string CountrySE {
            get {
                return ResourceManager.GetString("CountrySE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Словения.
        /// </summary>
        public static string CountrySI {
            get {
                return ResourceManager.GetString("CountrySI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Словакия.
        /// </summary>
        public static string CountrySK {
            get {
                return ResourceManager.GetString("CountrySK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Турция.
        /// </summary>
        public static string CountryTR {
            get {
                return ResourceManager.GetString("CountryTR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Украйна.
        /// </summary>
        public static string CountryUA {
            get {
                return ResourceManager.GetString("CountryUA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Узбекистан.
        /// </summary>
        public static string CountryUZ {
            get {
                return ResourceManager.GetString("CountryUZ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Допълнителни журнали за анализи. Изпратете контролни данни, за да помогнете на Melralix Honeywell да подобри вашето приложение.
        /// </summary>
        public static string CrashLogsSubTitle {
            get {
                return ResourceManager.GetString("CrashLogsSubTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Анализиране на данни.
        /// </summary>
        public static string CrashLogsTitle {
            get {
                return ResourceManager.GetString("CrashLogsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка при актуализиране на база данни. Моля, затворете и отворете отново ап..
        /// </summary>
        public static string DataBaseMigrationFailedMessage {
            get {
                return ResourceManager.GetString("DataBaseMigrationFailedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Съгласен съм да позволя анонимно съхранение и анализ на данни за използването на мобилното приложение, което включва идентификационни номера на потребителя..
        /// </summary>
        public static string DataConsentAlertMessage {
            get {
                return ResourceManager.GetString("DataConsentAlertMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Приемам.
        /// </summary>
        public static string DataConsentAlertMessageAcceptOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageAcceptOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отказ.
        /// </summary>
        public static string DataConsentAlertMessageDeclineOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageDeclineOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вж. пълния текст на EULA.
        /// </summary>
        public static string DataConsentAlertMessageEulaOption {
            get {
                return ResourceManager.GetString("DataConsentAlertMessageEulaOption", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Получаване на анонимни анализи.
        /// </summary>
        public static string DataConsentAlertTitle {
            get {
                return ResourceManager.GetString("DataConsentAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Споделяне на данни .
        /// </summary>
        public static string DataConsentSettingsHeaderTitle {
            get {
                return ResourceManager.GetString("DataConsentSettingsHeaderTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Петък.
        /// </summary>
        public static string DayOfWeekFriday {
            get {
                return ResourceManager.GetString("DayOfWeekFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Понеделник.
        /// </summary>
        public static string DayOfWeekMonday {
            get {
                return ResourceManager.GetString("DayOfWeekMonday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Събота.
        /// </summary>
        public static string DayOfWeekSaturday {
            get {
                return ResourceManager.GetString("DayOfWeekSaturday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неделя.
        /// </summary>
        public static string DayOfWeekSunday {
            get {
                return ResourceManager.GetString("DayOfWeekSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Четвъртък.
        /// </summary>
        public static string DayOfWeekThursday {
            get {
                return ResourceManager.GetString("DayOfWeekThursday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вторник.
        /// </summary>
        public static string DayOfWeekTuesday {
            get {
                return ResourceManager.GetString("DayOfWeekTuesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сряда.
        /// </summary>
        public static string DayOfWeekWednesday {
            get {
                return ResourceManager.GetString("DayOfWeekWednesday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Градуса.
        /// </summary>
        public static string Degrees {
            get {
                return ResourceManager.GetString("Degrees", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникнал е проблем при изтриването на обекта. Моля, опитайте отново..
        /// </summary>
        public static string DeleteScheduleErrorMessage {
            get {
                return ResourceManager.GetString("DeleteScheduleErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Максимум 100 символа не отговарят на изискванията.
        /// </summary>
        public static string EmailCharacterLimitErrorMessage {
            get {
                return ResourceManager.GetString("EmailCharacterLimitErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нямате настроена система.
        /// </summary>
        public static string ErrorComfortNoSystemTitle {
            get {
                return ResourceManager.GetString("ErrorComfortNoSystemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете интернет връзката и опитайте отново..
        /// </summary>
        public static string ErrorGlobalFailedToGetAccountTryAgain {
            get {
                return ResourceManager.GetString("ErrorGlobalFailedToGetAccountTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем при получаване на данни за профила.
        /// </summary>
        public static string ErrorHeaderGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorHeaderGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблеми с Wi-Fi връзката.
        /// </summary>
        public static string ErrorHeaderHeatingConnectionError {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingConnectionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нито един шлюз не е обвързан с този интернет център.
        /// </summary>
        public static string ErrorHeaderHeatingNoGatewayBound {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingNoGatewayBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нито една система не е обвързана с този шифър.
        /// </summary>
        public static string ErrorHeaderHeatingNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorHeaderHeatingNoSystemBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма намерена локация.
        /// </summary>
        public static string ErrorHeaderLocationNoLocationFound {
            get {
                return ResourceManager.GetString("ErrorHeaderLocationNoLocationFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неизвестно локация.
        /// </summary>
        public static string ErrorHeaderLocationUnknownSystem {
            get {
                return ResourceManager.GetString("ErrorHeaderLocationUnknownSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не е намерена регистрация в системата.
        /// </summary>
        public static string ErrorHeaderSecurityNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorHeaderSecurityNoSystemBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Поправи го.
        /// </summary>
        public static string ErrorLinkGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorLinkGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникнал е проблем при получаване на данни за профила..
        /// </summary>
        public static string ErrorMessageGlobalFailedToGetAccount {
            get {
                return ResourceManager.GetString("ErrorMessageGlobalFailedToGetAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали шлюзът е изключен от електрозахранване, дали е защитен в рамките на изхода и опитайте отново..
        /// </summary>
        public static string ErrorMessageHeatingNoGatewayBound {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingNoGatewayBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проверете този интернет център за проблеми с връзката.
        /// </summary>
        public static string ErrorMessageHeatingNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingNoSystemBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали термостатът е изправен и дали има връзка с локалната Wi-Fi мрежа. Свържете се с вашия доставчик за техническа поддръжка, ако това не реши проблема..
        /// </summary>
        public static string ErrorMessageHeatingPurchase {
            get {
                return ResourceManager.GetString("ErrorMessageHeatingPurchase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Към вашето устройство няма добавени никакви локации. Добавете локация или се свържете с оторизиран партньор за да получите локация..
        /// </summary>
        public static string ErrorMessageLocationNoLocationFound {
            get {
                return ResourceManager.GetString("ErrorMessageLocationNoLocationFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали имате интернет връзка и реактивирайте приложението ..
        /// </summary>
        public static string ErrorMessageLocationUnknownSystem {
            get {
                return ResourceManager.GetString("ErrorMessageLocationUnknownSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали има интернет връзка и опитайте отново..
        /// </summary>
        public static string ErrorMessageSecurityFailedToLoadImage {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityFailedToLoadImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали шлюзът е изключен от електрозахранване, дали е защитен в рамките на изхода и опитайте отново..
        /// </summary>
        public static string ErrorMessageSecurityNoSystemBound {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityNoSystemBound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали имате камера обвързана с шлюза CISCO. Свържете се с вашия доставчик за техническа поддръжка, ако това не реши проблема..
        /// </summary>
        public static string ErrorMessageSecurityPurchase {
            get {
                return ResourceManager.GetString("ErrorMessageSecurityPurchase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Обърнете се към моля специалист.
        /// </summary>
        public static string ErrorPartiallyRegisteredSecuritySystemMessage {
            get {
                return ResourceManager.GetString("ErrorPartiallyRegisteredSecuritySystemMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не може да бъде затворен датчик.
        /// </summary>
        public static string ErrorPartiallyRegisteredSecuritySystemTitle {
            get {
                return ResourceManager.GetString("ErrorPartiallyRegisteredSecuritySystemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Научи се как да добавиш..
        /// </summary>
        public static string ErrorSecurityAndComfortNoSystemInstallButtonText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemInstallButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Научи повече..
        /// </summary>
        public static string ErrorSecurityAndComfortNoSystemMoreInfoButtonText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemMoreInfoButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашето Melralix устройства включват удобство при затопляне и сигурност продукти. Посетете новия Honeywell Smart магазин за повече информация или да поръчат системата..
        /// </summary>
        public static string ErrorSecurityAndComfortNoSystemText {
            get {
                return ResourceManager.GetString("ErrorSecurityAndComfortNoSystemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Свържи се с нашият техник да следи твоят дом.
        /// </summary>
        public static string ErrorSecurityNoSystemTitle {
            get {
                return ResourceManager.GetString("ErrorSecurityNoSystemTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проверете вашият E-Mail, за да реактивирате вашето приложение..
        /// </summary>
        public static string ErrorUnknownSystemText {
            get {
                return ResourceManager.GetString("ErrorUnknownSystemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не успяхме да запазим промените в име на камерата „{0}“. Моля, опитайте отново..
        /// </summary>
        public static string ErrorUpdatingCameraMessage {
            get {
                return ResourceManager.GetString("ErrorUpdatingCameraMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка при актуализация.
        /// </summary>
        public static string ErrorUpdatingCameraTitle {
            get {
                return ResourceManager.GetString("ErrorUpdatingCameraTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Приемам.
        /// </summary>
        public static string EulaAcceptButtonText {
            get {
                return ResourceManager.GetString("EulaAcceptButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неуспешна операция по приемане на EULA..
        /// </summary>
        public static string EulaAcceptedFaileMessageText {
            get {
                return ResourceManager.GetString("EulaAcceptedFaileMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, прочетете условията на тази EULA внимателно, преди да се съгласите с тях. За да се съгласите с условията на EULA вж. опциите по-долу..
        /// </summary>
        public static string EulaHeaderMessageText {
            get {
                return ResourceManager.GetString("EulaHeaderMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Зареждането на EULA се провали..
        /// </summary>
        public static string EulaLoadingFailedMessageText {
            get {
                return ResourceManager.GetString("EulaLoadingFailedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не приемам.
        /// </summary>
        public static string EulaRejectButtonText {
            get {
                return ResourceManager.GetString("EulaRejectButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Трябва да приемете EULA, за да използвате това приложение..
        /// </summary>
        public static string EulaRejectedMessageText {
            get {
                return ResourceManager.GetString("EulaRejectedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Крайно потребителско лицензионно споразумение.
        /// </summary>
        public static string EulaTitle {
            get {
                return ResourceManager.GetString("EulaTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Автоматичен.
        /// </summary>
        public static string FanModeAuto {
            get {
                return ResourceManager.GetString("FanModeAuto", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Циркулация.
        /// </summary>
        public static string FanModeCirculate {
            get {
                return ResourceManager.GetString("FanModeCirculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ &quot;Включен.
        /// </summary>
        public static string FanModeOn {
            get {
                return ResourceManager.GetString("FanModeOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Съгласно график.
        /// </summary>
        public static string FanModeSchedule {
            get {
                return ResourceManager.GetString("FanModeSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Документация.
        /// </summary>
        public static string FutureForecastClosrButtonDescription {
            get {
                return ResourceManager.GetString("FutureForecastClosrButtonDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Влажност.
        /// </summary>
        public static string FutureForecastHumidityText {
            get {
                return ResourceManager.GetString("FutureForecastHumidityText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Дъжд.
        /// </summary>
        public static string FutureForecastRainText {
            get {
                return ResourceManager.GetString("FutureForecastRainText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вятър.
        /// </summary>
        public static string FutureForecastWindText {
            get {
                return ResourceManager.GetString("FutureForecastWindText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Загубихме комуникацията с вашия шлюз. Моля, проверете дали той е използван и работи, призовава го към изхода и опитайте отново..
        /// </summary>
        public static string GatewayCommunicationAlertMessage {
            get {
                return ResourceManager.GetString("GatewayCommunicationAlertMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Активиране.
        /// </summary>
        public static string GenericActivate {
            get {
                return ResourceManager.GetString("GenericActivate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Назад.
        /// </summary>
        public static string GenericBack {
            get {
                return ResourceManager.GetString("GenericBack", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ ОТКАЗ.
        /// </summary>
        public static string GenericCANCEL {
            get {
                return ResourceManager.GetString("GenericCANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Моля, проверете дали имате достъп до Wi-Fi мрежа и връзката е жива, след което опитайте отново..
        /// </summary>
        public static string GenericConnectionErrorMessage {
            get {
                return ResourceManager.GetString("GenericConnectionErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неуспешно свързване.
        /// </summary>
        public static string GenericConnectionErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericConnectionErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Контакти.
        /// </summary>
        public static string GenericContacts {
            get {
                return ResourceManager.GetString("GenericContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Контакти за известия.
        /// </summary>
        public static string GenericContactsNotification {
            get {
                return ResourceManager.GetString("GenericContactsNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изтриване.
        /// </summary>
        public static string GenericDelete {
            get {
                return ResourceManager.GetString("GenericDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Празна селекция.
        /// </summary>
        public static string GenericDeselectAll {
            get {
                return ResourceManager.GetString("GenericDeselectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Завършена.
        /// </summary>
        public static string GenericDone {
            get {
                return ResourceManager.GetString("GenericDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Редактиране.
        /// </summary>
        public static string GenericEdit {
            get {
                return ResourceManager.GetString("GenericEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем при актуализацията.
        /// </summary>
        public static string GenericErrorUpdating {
            get {
                return ResourceManager.GetString("GenericErrorUpdating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неуспешна операция.
        /// </summary>
        public static string GenericFailed {
            get {
                return ResourceManager.GetString("GenericFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Функцията не е достъпна.
        /// </summary>
        public static string GenericFeatureNotAvailable {
            get {
                return ResourceManager.GetString("GenericFeatureNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Гореща вода.
        /// </summary>
        public static string GenericHotWater {
            get {
                return ResourceManager.GetString("GenericHotWater", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Горещ.
        /// </summary>
        public static string GenericHotWaterLower {
            get {
                return ResourceManager.GetString("GenericHotWaterLower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Разбрах.
        /// </summary>
        public static string GenericIGotIt {
            get {
                return ResourceManager.GetString("GenericIGotIt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Заредете ...
        /// </summary>
        public static string GenericLoadingMessage {
            get {
                return ResourceManager.GetString("GenericLoadingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Повече информация.
        /// </summary>
        public static string GenericMoreInfoText {
            get {
                return ResourceManager.GetString("GenericMoreInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Напред.
        /// </summary>
        public static string GenericNext {
            get {
                return ResourceManager.GetString("GenericNext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не.
        /// </summary>
        public static string GenericNo {
            get {
                return ResourceManager.GetString("GenericNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Известия.
        /// </summary>
        public static string GenericNotifications {
            get {
                return ResourceManager.GetString("GenericNotifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изключени.
        /// </summary>
        public static string GenericOff {
            get {
                return ResourceManager.GetString("GenericOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добре.
        /// </summary>
        public static string GenericOK {
            get {
                return ResourceManager.GetString("GenericOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вкл.
        /// </summary>
        public static string GenericOn {
            get {
                return ResourceManager.GetString("GenericOn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Документът ще бъде отворен в нов браузър прозорец.
        /// </summary>
        public static string GenericOpenBrowserMessage {
            get {
                return ResourceManager.GetString("GenericOpenBrowserMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отваряне на браузър.
        /// </summary>
        public static string GenericOpenInBrowserMessageTitle {
            get {
                return ResourceManager.GetString("GenericOpenInBrowserMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ В процес....
        /// </summary>
        public static string GenericProcessing {
            get {
                return ResourceManager.GetString("GenericProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пробвай отново.
        /// </summary>
        public static string GenericRetry {
            get {
                return ResourceManager.GetString("GenericRetry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Запази.
        /// </summary>
        public static string GenericSave {
            get {
                return ResourceManager.GetString("GenericSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Спасяване ...
        /// </summary>
        public static string GenericSavingMessage {
            get {
                return ResourceManager.GetString("GenericSavingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Замени график.
        /// </summary>
        public static string GenericScheduleOverride {
            get {
                return ResourceManager.GetString("GenericScheduleOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Тази температура ще престане да действа, след като текущият график превключи.
        /// </summary>
        public static string GenericScheduleOverrideText {
            get {
                return ResourceManager.GetString("GenericScheduleOverrideText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Избери всички.
        /// </summary>
        public static string GenericSelectAll {
            get {
                return ResourceManager.GetString("GenericSelectAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ {0} избрано.
        /// </summary>
        public static string GenericSelectedCount {
            get {
                return ResourceManager.GetString("GenericSelectedCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, изберете и опитайте отново.
        /// </summary>
        public static string GenericSelectText {
            get {
                return ResourceManager.GetString("GenericSelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Възникна временен проблем с комуникацията със сървъра. Моля, опитайте отно..
        /// </summary>
        public static string GenericServerErrorMessage {
            get {
                return ResourceManager.GetString("GenericServerErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем с комуникацията със сървъра.
        /// </summary>
        public static string GenericServerErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericServerErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникна временен проблем с комуникацията с ал. Моля, опитайте отново ..
        /// </summary>
        public static string GenericServiceErrorMessage {
            get {
                return ResourceManager.GetString("GenericServiceErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, опитайте отново.
        /// </summary>
        public static string GenericServiceErrorMessageTitle {
            get {
                return ResourceManager.GetString("GenericServiceErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Услугата временно не е налична. Моля, опитайте отново..
        /// </summary>
        public static string GenericServiceTimeOutMessage {
            get {
                return ResourceManager.GetString("GenericServiceTimeOutMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Задаване.
        /// </summary>
        public static string GenericSet {
            get {
                return ResourceManager.GetString("GenericSet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Set Until.
        /// </summary>
        public static string GenericSetUntil {
            get {
                return ResourceManager.GetString("GenericSetUntil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change the set until date and time.
        /// </summary>
        public static string GenericSetUntilDate {
            get {
                return ResourceManager.GetString("GenericSetUntilDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule is active to.
        /// </summary>
        public static string GenericSetUntilText {
            get {
                return ResourceManager.GetString("GenericSetUntilText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Състояние.
        /// </summary>
        public static string GenericStatus {
            get {
                return ResourceManager.GetString("GenericStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Успешен.
        /// </summary>
        public static string GenericSuccess {
            get {
                return ResourceManager.GetString("GenericSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Система.
        /// </summary>
        public static string GenericSystem {
            get {
                return ResourceManager.GetString("GenericSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Целева температура.
        /// </summary>
        public static string GenericTargetTemperature {
            get {
                return ResourceManager.GetString("GenericTargetTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Надвишено време за изчакване.
        /// </summary>
        public static string GenericTimeOut {
            get {
                return ResourceManager.GetString("GenericTimeOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пробвай отново.
        /// </summary>
        public static string GenericTryAgain {
            get {
                return ResourceManager.GetString("GenericTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изключване.
        /// </summary>
        public static string GenericTurnOff {
            get {
                return ResourceManager.GetString("GenericTurnOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Актуализация.
        /// </summary>
        public static string GenericUpdating {
            get {
                return ResourceManager.GetString("GenericUpdating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Внимание.
        /// </summary>
        public static string GenericWarning {
            get {
                return ResourceManager.GetString("GenericWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Да.
        /// </summary>
        public static string GenericYes {
            get {
                return ResourceManager.GetString("GenericYes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Зона.
        /// </summary>
        public static string GenericZone {
            get {
                return ResourceManager.GetString("GenericZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Целева температура за отопление.
        /// </summary>
        public static string HeatTargetTemperature {
            get {
                return ResourceManager.GetString("HeatTargetTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Задръжте, за да направите промяната. .
        /// </summary>
        public static string HelpGuideMessagePressAndHold {
            get {
                return ResourceManager.GetString("HelpGuideMessagePressAndHold", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Докоснете над да повишите. .
        /// </summary>
        public static string HelpGuideMessageTapAbove {
            get {
                return ResourceManager.GetString("HelpGuideMessageTapAbove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Докоснете по-долу, за да намалите. .
        /// </summary>
        public static string HelpGuideMessageTapBelow {
            get {
                return ResourceManager.GetString("HelpGuideMessageTapBelow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Honeywell лого.
        /// </summary>
        public static string HoneywellLogo {
            get {
                return ResourceManager.GetString("HoneywellLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ последен ключ.
        /// </summary>
        public static string LASTKEY {
            get {
                return ResourceManager.GetString("LASTKEY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашия акаунт.
        /// </summary>
        public static string LeftMenuAccountHeader {
            get {
                return ResourceManager.GetString("LeftMenuAccountHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройките на потребителя.
        /// </summary>
        public static string LeftMenuAccountSettings {
            get {
                return ResourceManager.GetString("LeftMenuAccountSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Локации.
        /// </summary>
        public static string LeftMenuLocationsHeader {
            get {
                return ResourceManager.GetString("LeftMenuLocationsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изход.
        /// </summary>
        public static string LeftMenuLogoutCell {
            get {
                return ResourceManager.GetString("LeftMenuLogoutCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отвори.
        /// </summary>
        public static string LeftMenuOpen {
            get {
                return ResourceManager.GetString("LeftMenuOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Повлечете, за да опресните....
        /// </summary>
        public static string LeftMenuPullToRefresh {
            get {
                return ResourceManager.GetString("LeftMenuPullToRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Опресняване.
        /// </summary>
        public static string LeftMenuRefreshButton {
            get {
                return ResourceManager.GetString("LeftMenuRefreshButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Обновите информацията ....
        /// </summary>
        public static string LeftMenuRefreshing {
            get {
                return ResourceManager.GetString("LeftMenuRefreshing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пуснете, за да опресните ....
        /// </summary>
        public static string LeftMenuReleaselToRefresh {
            get {
                return ResourceManager.GetString("LeftMenuReleaselToRefresh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Споделени локации.
        /// </summary>
        public static string LeftMenuSharedLocationsHeader {
            get {
                return ResourceManager.GetString("LeftMenuSharedLocationsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Условия на обслужване.
        /// </summary>
        public static string LeftMenuTermsOfService {
            get {
                return ResourceManager.GetString("LeftMenuTermsOfService", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Версия.
        /// </summary>
        public static string LeftMenuVersionText {
            get {
                return ResourceManager.GetString("LeftMenuVersionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добре дошли! .
        /// </summary>
        public static string LeftMenuWelcomeText {
            get {
                return ResourceManager.GetString("LeftMenuWelcomeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Подробности за уебсайта: {0}.
        /// </summary>
        public static string LocalNotificationCaptureCompleteBody {
            get {
                return ResourceManager.GetString("LocalNotificationCaptureCompleteBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Улавянето на събитията е заснето.
        /// </summary>
        public static string LocalNotificationCaptureCompleteHeader {
            get {
                return ResourceManager.GetString("LocalNotificationCaptureCompleteHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string AndroidNotificationGroupNameSecurity {
            get {
                return ResourceManager.GetString("AndroidNotificationGroupNameSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera Recording Capture.
        /// </summary>
        public static string AndroidNotificationChannelNameCameraCapture {
            get {
                return ResourceManager.GetString("AndroidNotificationChannelNameCameraCapture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активно до %@.
        /// </summary>
        public static string LocationAutoChangeoverActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationAutoChangeoverActivePopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активно до %@.
        /// </summary>
        public static string LocationAutoChangeoverActivePopupMessageWithDate {
            get {
                return ResourceManager.GetString("LocationAutoChangeoverActivePopupMessageWithDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активно до %@ .
        /// </summary>
        public static string LocationAwayActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationAwayActivePopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отсъствие е активно.
        /// </summary>
        public static string LocationAwayModeActive {
            get {
                return ResourceManager.GetString("LocationAwayModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Коригира настройка от голям мащаб, в който график не се използва за определен период от време. Когато се използва, ако е активен, настройката на Кошера задава температурата на %@ и след това с влизането на Отсъствие да остане в сила всеки ден от седмицата, дори когато полагането на график трябва да е в сила. След като настройката временно се отмени от потребителя, графикът ще продължи нормално по правило.
        /// </summary>
        public static string LocationAwayQuickDescription {
            get {
                return ResourceManager.GetString("LocationAwayQuickDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отсъствие.
        /// </summary>
        public static string LocationAwayQuickMode {
            get {
                return ResourceManager.GetString("LocationAwayQuickMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потребителят е избрал на потребителски режим, който ще се изпълни няколко дни.
        /// </summary>
        public static string LocationCustomModeActive {
            get {
                return ResourceManager.GetString("LocationCustomModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потребителят задава система за определен брой дни. За нито един от дните за които е зададен, графикът не функционира. Потребителят избира броя на стаите, които ще останат на зададената температура през следващите 1-99 дни. Например: ако потребителят избере 3 дни, версията на Свободното време ще работи на температурата, която е зададена. Когато изтекат 3-те дни графикът ще възобнови работа.
        /// </summary>
        public static string LocationCustomQuickDescription {
            get {
                return ResourceManager.GetString("LocationCustomQuickDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ по избор.
        /// </summary>
        public static string LocationCustomQuickMode {
            get {
                return ResourceManager.GetString("LocationCustomQuickMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Почивка е активна.
        /// </summary>
        public static string LocationDayOffModeActive {
            get {
                return ResourceManager.GetString("LocationDayOffModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Коригира настройка от голям мащаб, в който график не се използва за определен период от време. Когато се използва, ако е активен, поддържайте зададената температура через целия ден съобразно зададена температура за Почивка.
        /// </summary>
        public static string LocationDayOffQuickDescription {
            get {
                return ResourceManager.GetString("LocationDayOffQuickDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Почивка.
        /// </summary>
        public static string LocationDayOffQuickMode {
            get {
                return ResourceManager.GetString("LocationDayOffQuickMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Режим Икономия е активен.
        /// </summary>
        public static string LocationEconomyModeActive {
            get {
                return ResourceManager.GetString("LocationEconomyModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Коригира настройка от голям мащаб, в който графици не се използват за определен период от време. Когато се използва, ако е активен, поддържайте зададената температура през целия ден в съответствие с настройка на Икономична режим.
        /// </summary>
        public static string LocationEconomyQuickDescription {
            get {
                return ResourceManager.GetString("LocationEconomyQuickDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Икономия.
        /// </summary>
        public static string LocationEconomyQuickMode {
            get {
                return ResourceManager.GetString("LocationEconomyQuickMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активно до %@.
        /// </summary>
        public static string LocationHeatingOffActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationHeatingOffActivePopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопление изключено.
        /// </summary>
        public static string LocationHeatingOffModeActive {
            get {
                return ResourceManager.GetString("LocationHeatingOffModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Коригира настройка от голям мащаб, при която графиците не се използват за определен период от време. Когато се използва, ако е активен, настройката на Кошера задава температурата на %@.
        /// </summary>
        public static string LocationHeatingOffQuickDescription {
            get {
                return ResourceManager.GetString("LocationHeatingOffQuickDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопление изключено.
        /// </summary>
        public static string LocationHeatingOffQuickMode {
            get {
                return ResourceManager.GetString("LocationHeatingOffQuickMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Адрес.
        /// </summary>
        public static string LocationInformationAddressHeader {
            get {
                return ResourceManager.GetString("LocationInformationAddressHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Детайли.
        /// </summary>
        public static string LocationInformationDetailsHeader {
            get {
                return ResourceManager.GetString("LocationInformationDetailsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Шлюз.
        /// </summary>
        public static string LocationInformationGatewayHeader {
            get {
                return ResourceManager.GetString("LocationInformationGatewayHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Име.
        /// </summary>
        public static string LocationInformationName {
            get {
                return ResourceManager.GetString("LocationInformationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Име **.
        /// </summary>
        public static string LocationInformationNameHeader {
            get {
                return ResourceManager.GetString("LocationInformationNameHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Добавете вашето име.
        /// </summary>
        public static string LocationInformationNameRequired {
            get {
                return ResourceManager.GetString("LocationInformationNameRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Часовата зона.
        /// </summary>
        public static string LocationInformationTimeZoneHeader {
            get {
                return ResourceManager.GetString("LocationInformationTimeZoneHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вид.
        /// </summary>
        public static string LocationInformationTypeHeader {
            get {
                return ResourceManager.GetString("LocationInformationTypeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ АКТИВЕН РЕЖИМ.
        /// </summary>
        public static string LocationQuickActionActivePopupMessageTitle {
            get {
                return ResourceManager.GetString("LocationQuickActionActivePopupMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Бързи режими заменят текущия график в полза на желаните %@ за определен период от време.  Това може да включва запазване на съществуващия ....
        /// </summary>
        public static string LocationQuickModeInfo {
            get {
                return ResourceManager.GetString("LocationQuickModeInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Температура.
        /// </summary>
        public static string LocationRoomViewTemperatureHeader {
            get {
                return ResourceManager.GetString("LocationRoomViewTemperatureHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ до.
        /// </summary>
        public static string LocationScheduleActiveToText {
            get {
                return ResourceManager.GetString("LocationScheduleActiveToText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активен до.
        /// </summary>
        public static string LocationScheduleActiveToTextDate {
            get {
                return ResourceManager.GetString("LocationScheduleActiveToTextDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ По график.
        /// </summary>
        public static string LocationScheduleModeActive {
            get {
                return ResourceManager.GetString("LocationScheduleModeActive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ &quot;Това се връща към графика за програмиране, който стартира всеки ден от седмицата..
        /// </summary>
        public static string LocationScheduleModeActiveMessage {
            get {
                return ResourceManager.GetString("LocationScheduleModeActiveMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отвори.
        /// </summary>
        public static string LocationScheduleOpen {
            get {
                return ResourceManager.GetString("LocationScheduleOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отмени override.
        /// </summary>
        public static string LocationSetTemperatureCancelOverrideButton {
            get {
                return ResourceManager.GetString("LocationSetTemperatureCancelOverrideButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка при актуализирането –не можаха да се изпратят настройките на температурата. Моля, опитайте отново..
        /// </summary>
        public static string LocationSetTemperatureErrorUpdatingMessage {
            get {
                return ResourceManager.GetString("LocationSetTemperatureErrorUpdatingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нулиране на температурата - наследство.
        /// </summary>
        public static string LocationSetTemperatureResetTemperatureButton {
            get {
                return ResourceManager.GetString("LocationSetTemperatureResetTemperatureButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отправят се настройки за температурата.
        /// </summary>
        public static string LocationSetTemperatureWarningUpdatingMessage {
            get {
                return ResourceManager.GetString("LocationSetTemperatureWarningUpdatingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройките не са достъпни в момента. Моля опитайте отново..
        /// </summary>
        public static string LocationSettingsAlertSettingsUnavailableErrorMessage {
            get {
                return ResourceManager.GetString("LocationSettingsAlertSettingsUnavailableErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Daylight Saving Time.
        /// </summary>
        public static string LocationSettingsDaylightSavingTimeLabel {
            get {
                return ResourceManager.GetString("LocationSettingsDaylightSavingTimeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Your location is in  ****.
        /// </summary>
        public static string LocationSettingsDaylightSavingTimeMessage {
            get {
                return ResourceManager.GetString("LocationSettingsDaylightSavingTimeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Детайли.
        /// </summary>
        public static string LocationSettingsDetailsHeader {
            get {
                return ResourceManager.GetString("LocationSettingsDetailsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Информация.
        /// </summary>
        public static string LocationSettingsInformationTitle {
            get {
                return ResourceManager.GetString("LocationSettingsInformationTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Информация за местоположението.
        /// </summary>
        public static string LocationSettingsLocationInformationCell {
            get {
                return ResourceManager.GetString("LocationSettingsLocationInformationCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройки на местоположението.
        /// </summary>
        public static string LocationSettingsMainHeader {
            get {
                return ResourceManager.GetString("LocationSettingsMainHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникна проблем при записването на променените настройки..
        /// </summary>
        public static string LocationSettingsNotificationsChangeFailureCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsChangeFailureCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неуспешна промяна .
        /// </summary>
        public static string LocationSettingsNotificationsChangeFailureTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsChangeFailureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Загубена комуникация с EvoHome.
        /// </summary>
        public static string LocationSettingsNotificationsCommunicationLostEvoHomeCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostEvoHomeCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Загубена е комуникацията с шлюза.
        /// </summary>
        public static string LocationSettingsNotificationsCommunicationLostGatewayCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostGatewayCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изгубена комуникация.
        /// </summary>
        public static string LocationSettingsNotificationsCommunicationLostTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsCommunicationLostTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Известия.
        /// </summary>
        public static string LocationSettingsNotificationsHeader {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Този вход определя вас и вашето оборудване, които ще уведомяват относно проблеми и грешки.
        /// </summary>
        public static string LocationSettingsNotificationsSubHeader {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsSubHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Уведомява когато не контролира връзка, настройка или повреда..
        /// </summary>
        public static string LocationSettingsNotificationsThermostatFaultCell {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsThermostatFaultCell", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неизправност на термостата във връзка или услуга.
        /// </summary>
        public static string LocationSettingsNotificationsThermostatFaultTitle {
            get {
                return ResourceManager.GetString("LocationSettingsNotificationsThermostatFaultTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Търговска.
        /// </summary>
        public static string LocationSettingsTypeCommercial {
            get {
                return ResourceManager.GetString("LocationSettingsTypeCommercial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Жилищна.
        /// </summary>
        public static string LocationSettingsTypeResidential {
            get {
                return ResourceManager.GetString("LocationSettingsTypeResidential", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка.
        /// </summary>
        public static string LocationSettingsUnavailableErrorMessageTitle {
            get {
                return ResourceManager.GetString("LocationSettingsUnavailableErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ активно до %@.
        /// </summary>
        public static string LocationSystemOffActivePopupMessage {
            get {
                return ResourceManager.GetString("LocationSystemOffActivePopupMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Локалната температура на открито е %@.
        /// </summary>
        public static string LocationWeatherViewDescriptionMessage {
            get {
                return ResourceManager.GetString("LocationWeatherViewDescriptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Не можем да получим данни за времето в този момент. Моля, опитайте отново в близко бъдеще..
        /// </summary>
        public static string LocationWeatherViewUnavailableErrorMessage {
            get {
                return ResourceManager.GetString("LocationWeatherViewUnavailableErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Локалните данни за времето не са налични..
        /// </summary>
        public static string LocationWeatherViewUnavailableStatus {
            get {
                return ResourceManager.GetString("LocationWeatherViewUnavailableStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопляеми зони.
        /// </summary>
        public static string LocationZoneMyZonesHeader {
            get {
                return ResourceManager.GetString("LocationZoneMyZonesHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Препоръчително е да персонализирате имената на вашите отопляеми зони, за да бъде по-лесно да изберете къде желаете да променяте настройките..
        /// </summary>
        public static string LocationZoneMyZonesRenameHeader {
            get {
                return ResourceManager.GetString("LocationZoneMyZonesRenameHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Име.
        /// </summary>
        public static string LocationZoneNameEditHeader {
            get {
                return ResourceManager.GetString("LocationZoneNameEditHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Редактирай.
        /// </summary>
        public static string LocationZoneNameEditTitle {
            get {
                return ResourceManager.GetString("LocationZoneNameEditTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Име.
        /// </summary>
        public static string LocationZoneNamesHeader {
            get {
                return ResourceManager.GetString("LocationZoneNamesHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Получаване на ред не възможен, моля проверете вашите настройки..
        /// </summary>
        public static string LocationZoneOrderErrorRetrievalMessage {
            get {
                return ResourceManager.GetString("LocationZoneOrderErrorRetrievalMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля изпробвайте отново настройката ред не е възможна..
        /// </summary>
        public static string LocationZoneOrderErrorSavingMessage {
            get {
                return ResourceManager.GetString("LocationZoneOrderErrorSavingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Ред.
        /// </summary>
        public static string LocationZoneOrderHeader {
            get {
                return ResourceManager.GetString("LocationZoneOrderHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Ред на зоните.
        /// </summary>
        public static string LocationZoneOrderSectionHeader {
            get {
                return ResourceManager.GetString("LocationZoneOrderSectionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не можахме да завършим сметката. Удостовериха се че имаш интернет свързаност - технически проблем активиране на сметката..
        /// </summary>
        public static string LoginActivationErrorMessage {
            get {
                return ResourceManager.GetString("LoginActivationErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вход.
        /// </summary>
        public static string LoginButton {
            get {
                return ResourceManager.GetString("LoginButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нямам профил.
        /// </summary>
        public static string LoginCreateAccountButton {
            get {
                return ResourceManager.GetString("LoginCreateAccountButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Фиктивен режим.
        /// </summary>
        public static string LoginDemoModeButton {
            get {
                return ResourceManager.GetString("LoginDemoModeButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Фиктивен режим - демонстрация на възможностите на приложението без да се използва действително устройство..
        /// </summary>
        public static string LoginDemoModeMessage {
            get {
                return ResourceManager.GetString("LoginDemoModeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Имейл.
        /// </summary>
        public static string LoginEmailAddress {
            get {
                return ResourceManager.GetString("LoginEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем със системата.
        /// </summary>
        public static string LoginErrorMessageTitle {
            get {
                return ResourceManager.GetString("LoginErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вход операцията .
        /// </summary>
        public static string LoginFailedErrorMessageTitle {
            get {
                return ResourceManager.GetString("LoginFailedErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Забравена парола?.
        /// </summary>
        public static string LoginForgottenPaswordButton {
            get {
                return ResourceManager.GetString("LoginForgottenPaswordButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вход.
        /// </summary>
        public static string LoginHeader {
            get {
                return ResourceManager.GetString("LoginHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Ви трябват вашият потребителско име и парола. Вашият панел има потребителски код на етикет в долната си част. Потребителското име е Вашият ПАНЕЛ ИД. Паролата е USER CODE.
        /// </summary>
        public static string LoginIncompleteCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("LoginIncompleteCredentialsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали имате достъп до интернет и след това опитайте отново..
        /// </summary>
        public static string LoginIncorrectCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("LoginIncorrectCredentialsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, спецификирайте вашия E-mail.
        /// </summary>
        public static string LoginInvalidEmailErrorMessage {
            get {
                return ResourceManager.GetString("LoginInvalidEmailErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Влизане ....
        /// </summary>
        public static string LoginLoggingInButton {
            get {
                return ResourceManager.GetString("LoginLoggingInButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Парола.
        /// </summary>
        public static string LoginPassword {
            get {
                return ResourceManager.GetString("LoginPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Твърде много опити. Моля, проверете дали имате достъп до интернет и след това опитайте отново..
        /// </summary>
        public static string LoginTooManyAttemptsErrorMessage {
            get {
                return ResourceManager.GetString("LoginTooManyAttemptsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ След.
        /// </summary>
        public static string LostCommunicationNotificationAfter {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationAfter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не известявай.
        /// </summary>
        public static string LostCommunicationNotificationDontNotify {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationDontNotify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Веднага.
        /// </summary>
        public static string LostCommunicationNotificationImmediatley {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationImmediatley", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не е налично.
        /// </summary>
        public static string LostCommunicationNotificationUnavailable {
            get {
                return ResourceManager.GetString("LostCommunicationNotificationUnavailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Комуникация с EvoHome е загубена от %@.
        /// </summary>
        public static string LostCommWithGatewayEvo {
            get {
                return ResourceManager.GetString("LostCommWithGatewayEvo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ За да осигури по-добра система, която е налична е бил извършен в момента на поддръжката и актуализиране.
        /// </summary>
        public static string MaintenanceText {
            get {
                return ResourceManager.GetString("MaintenanceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Извинявай.
        /// </summary>
        public static string MaintenanceTextTitle {
            get {
                return ResourceManager.GetString("MaintenanceTextTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма свързан шлюз.
        /// </summary>
        public static string NoGatewayText {
            get {
                return ResourceManager.GetString("NoGatewayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Чука „+”, за да се добави нова локация..
        /// </summary>
        public static string NoLocationsAddLocationText {
            get {
                return ResourceManager.GetString("NoLocationsAddLocationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нямате настройка местоположения.
        /// </summary>
        public static string NoLocationsText {
            get {
                return ResourceManager.GetString("NoLocationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не са зададени switchpoints за този ден.
        /// </summary>
        public static string NoSetPointScheduleDescription {
            get {
                return ResourceManager.GetString("NoSetPointScheduleDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма switchpoints.
        /// </summary>
        public static string NoSetPointScheduleTitle {
            get {
                return ResourceManager.GetString("NoSetPointScheduleTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма открита нагревателна система.
        /// </summary>
        public static string NoSystemText {
            get {
                return ResourceManager.GetString("NoSystemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Автоматична промяна .
        /// </summary>
        public static string QuickActionTypeAutoChangeover {
            get {
                return ResourceManager.GetString("QuickActionTypeAutoChangeover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Автоматична промяна.
        /// </summary>
        public static string QuickActionTypeAutoWithReset {
            get {
                return ResourceManager.GetString("QuickActionTypeAutoWithReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Охлаждане.
        /// </summary>
        public static string QuickActionTypeCool {
            get {
                return ResourceManager.GetString("QuickActionTypeCool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Спешно нагряване.
        /// </summary>
        public static string QuickActionTypeEmergencyHeat {
            get {
                return ResourceManager.GetString("QuickActionTypeEmergencyHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопление.
        /// </summary>
        public static string QuickActionTypeHeat {
            get {
                return ResourceManager.GetString("QuickActionTypeHeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопление Off.
        /// </summary>
        public static string QuickActionTypeHeatingOff {
            get {
                return ResourceManager.GetString("QuickActionTypeHeatingOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Спри.
        /// </summary>
        public static string QuickActionTypeOff {
            get {
                return ResourceManager.GetString("QuickActionTypeOff", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Изглежда, че имате проблем с комуникацията и трябва да влезете отново. Моля изпълнете „изход“ директно и влезте обратно в системата..
        /// </summary>
        public static string RefreshSessionMessage {
            get {
                return ResourceManager.GetString("RefreshSessionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A review is not accessible currently. Please review the app via your App Store account..
        /// </summary>
        public static string RequestReviewMessage {
            get {
                return ResourceManager.GetString("RequestReviewMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to open the Review popup by that way. Please try later..
        /// </summary>
        public static string RequestReviewTitle {
            get {
                return ResourceManager.GetString("RequestReviewTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Днес.
        /// </summary>
        public static string RightMenuHeaderToday {
            get {
                return ResourceManager.GetString("RightMenuHeaderToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ вчера.
        /// </summary>
        public static string RightMenuHeaderYesterday {
            get {
                return ResourceManager.GetString("RightMenuHeaderYesterday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Търси чат оборудване.
        /// </summary>
        public static string RoomViewCollHeatingOffMessage {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingOffMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Оборудване не е свързано.
        /// </summary>
        public static string RoomViewCollHeatingOffTitle {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingOffTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отопление.
        /// </summary>
        public static string RoomViewCollHeatingTitle {
            get {
                return ResourceManager.GetString("RoomViewCollHeatingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма намерен клапан за отопление тази зона. Моля свържете се с техническия сервиз. .
        /// </summary>
        public static string RoomViewCollNoDeviceMessage {
            get {
                return ResourceManager.GetString("RoomViewCollNoDeviceMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма клапани за отопление.
        /// </summary>
        public static string RoomViewCollNoDeviceTitle {
            get {
                return ResourceManager.GetString("RoomViewCollNoDeviceTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Докоснете бутона за изтегляне на локация на запис в приложението..
        /// </summary>
        public static string SaveImageFailureMessage {
            get {
                return ResourceManager.GetString("SaveImageFailureMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ За да запазите видео или изображение, моля, предоставете на приложението права за достъп до вашата галерия от Настройки..
        /// </summary>
        public static string SaveImagePermissionMissingMessage {
            get {
                return ResourceManager.GetString("SaveImagePermissionMissingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Видеоизображението е запазено.
        /// </summary>
        public static string SaveImageSuccessMessage {
            get {
                return ResourceManager.GetString("SaveImageSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Искането не бе успешно . Общото време за записване за запис е от 30 секунди до 2 минути .
        /// </summary>
        public static string SecurityCameraCannotCaptureInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCannotCaptureInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка.
        /// </summary>
        public static string SecurityCameraCannotCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCannotCaptureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, не прегледайте или заснемете запис, докато една е.
        /// </summary>
        public static string SecurityCameraCannotViewRecordingCapturingInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCannotViewRecordingCapturingInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, изчакайте.
        /// </summary>
        public static string SecurityCameraCannotViewRecordingCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCannotViewRecordingCapturingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Камерата е заета. Моля опитайте отново по-късно.
        /// </summary>
        public static string SecurityCameraCaptureBusyMessage {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureBusyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Общото време за улавяне за запис е от 30 секунди .
        /// </summary>
        public static string SecurityCameraCaptureFailedInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureFailedInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка.
        /// </summary>
        public static string SecurityCameraCaptureFailedTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureFailedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Искане за улавяне.
        /// </summary>
        public static string SecurityCameraCaptureNowTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureNowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отделномоменти камера в режим sleep заснема записи. Това искане ще времето да бъдат 15-60 секунди .
        /// </summary>
        public static string SecurityCameraCapturePopupInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCapturePopupInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка.
        /// </summary>
        public static string SecurityCameraCapturePopupTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCapturePopupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Запис е изтекъл.
        /// </summary>
        public static string SecurityCameraCaptureTimedOutInfo {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureTimedOutInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Улавяне.
        /// </summary>
        public static string SecurityCameraCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCaptureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Улавянето!.
        /// </summary>
        public static string SecurityCameraCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityCameraCapturingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Последна дейност.
        /// </summary>
        public static string SecurityCameraLastActivityTitle {
            get {
                return ResourceManager.GetString("SecurityCameraLastActivityTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Последна - всички камери.
        /// </summary>
        public static string SecurityCameraLastAllCamerasTitle {
            get {
                return ResourceManager.GetString("SecurityCameraLastAllCamerasTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Последно опресняване на записи .
        /// </summary>
        public static string SecurityCameraLastRefreshed {
            get {
                return ResourceManager.GetString("SecurityCameraLastRefreshed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма улавяне.
        /// </summary>
        public static string SecurityCameraNoCaptures {
            get {
                return ResourceManager.GetString("SecurityCameraNoCaptures", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма улавяне да отговарят на критериите за търсене..
        /// </summary>
        public static string SecurityCameraNoCapturesForAllInfo {
            get {
                return ResourceManager.GetString("SecurityCameraNoCapturesForAllInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма заснети събития.
        /// </summary>
        public static string SecurityCameraNoCapturesInfo {
            get {
                return ResourceManager.GetString("SecurityCameraNoCapturesInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Освежаване на записи.
        /// </summary>
        public static string SecurityCameraRefreshing {
            get {
                return ResourceManager.GetString("SecurityCameraRefreshing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Улавяне.
        /// </summary>
        public static string SecurityCaptureAlert {
            get {
                return ResourceManager.GetString("SecurityCaptureAlert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Заетото устройство. Моля, опитайте отново по-късно..
        /// </summary>
        public static string SecurityCommandBusyCameraCaptureMessage {
            get {
                return ResourceManager.GetString("SecurityCommandBusyCameraCaptureMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Камерата е зает.
        /// </summary>
        public static string SecurityCommandBusyCameraCaptureTitle {
            get {
                return ResourceManager.GetString("SecurityCommandBusyCameraCaptureTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашият панел е зает. Моля, опитайте отново по-късно..
        /// </summary>
        public static string SecurityCommandBusyMessage {
            get {
                return ResourceManager.GetString("SecurityCommandBusyMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Панел е зает.
        /// </summary>
        public static string SecurityCommandBusyTitle {
            get {
                return ResourceManager.GetString("SecurityCommandBusyTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Това ще изтрие записа.
        /// </summary>
        public static string SecurityDeleteRecordingMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем при изтриване, моля, опитайте отново.
        /// </summary>
        public static string SecurityDeleteRecordingsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изтриване.
        /// </summary>
        public static string SecurityDeleteRecordingsErrorTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ  {0} записите ще бъдат изтрити.
        /// </summary>
        public static string SecurityDeleteRecordingsMessage {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изтриване на записи?.
        /// </summary>
        public static string SecurityDeleteRecordingsTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изтриване на играта?.
        /// </summary>
        public static string SecurityDeleteRecordingTitle {
            get {
                return ResourceManager.GetString("SecurityDeleteRecordingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неправилно парола. Моля, опитайте отново..
        /// </summary>
        public static string SecurityIncorrectPinCodeMessage {
            get {
                return ResourceManager.GetString("SecurityIncorrectPinCodeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Неправилно парола.
        /// </summary>
        public static string SecurityIncorrectPinCodeTitle {
            get {
                return ResourceManager.GetString("SecurityIncorrectPinCodeTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Зареди още.
        /// </summary>
        public static string SecurityLoadMoreButtonText {
            get {
                return ResourceManager.GetString("SecurityLoadMoreButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ eMail адрес.
        /// </summary>
        public static string SecurityLoginEmailAddress {
            get {
                return ResourceManager.GetString("SecurityLoginEmailAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, влезте във вашия акаунт и да изберете „моите устройства“ да видите панела ID, потребителски код и други данни за поддръжка, необходими за възстановяване на вашия ПИН код.
        /// </summary>
        public static string SecurityLoginForgotPinPopUpDescription {
            get {
                return ResourceManager.GetString("SecurityLoginForgotPinPopUpDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Забравили сте своя потребителски код?.
        /// </summary>
        public static string SecurityLoginForgotPinPopUpTitle {
            get {
                return ResourceManager.GetString("SecurityLoginForgotPinPopUpTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Забравен push ПИН код?.
        /// </summary>
        public static string SecurityLoginForgotPinText {
            get {
                return ResourceManager.GetString("SecurityLoginForgotPinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Забравили потребителското си име/парола?.
        /// </summary>
        public static string SecurityLoginForgotUsernamePasword {
            get {
                return ResourceManager.GetString("SecurityLoginForgotUsernamePasword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Трябва да се Потребителско име и ПИН код. На панела си, местоположение имате етикети разположен под клавиатурата. Push пин код е 4 цифрен код, който използвате на вашия панел. В предишно време на панела, потребителското име е номера ИД на панела и пин кода е Отидете код/Guard код..
        /// </summary>
        public static string SecurityLoginIncompleteCredentialsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityLoginIncompleteCredentialsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, използвайте вашето потребителско име и ПИН код за вход. Вашето потребителско име е номера идентификационен код на панела в долния десен ъгъл от етикета, който беш представен от Honeywell термостата. Вашият ПИН код е код пропуск, който се магнетите пристига с Honeywell термостат. Забравили сте своя ПИН код?.
        /// </summary>
        public static string SecurityLoginInstructionText {
            get {
                return ResourceManager.GetString("SecurityLoginInstructionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, разрешете да не съвпадат имена на панел.
        /// </summary>
        public static string SecurityLoginLinkNameMisMatch {
            get {
                return ResourceManager.GetString("SecurityLoginLinkNameMisMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ "Потребителско име".
        /// </summary>
        public static string SecurityLoginUsername {
            get {
                return ResourceManager.GetString("SecurityLoginUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Активиране.
        /// </summary>
        public static string SecurityModeArm {
            get {
                return ResourceManager.GetString("SecurityModeArm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Деактивиране.
        /// </summary>
        public static string SecurityModeDisarm {
            get {
                return ResourceManager.GetString("SecurityModeDisarm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Нещо се обърка, моля опитайте отново..
        /// </summary>
        public static string SecurityModeErrorMessage {
            get {
                return ResourceManager.GetString("SecurityModeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Грешка.
        /// </summary>
        public static string SecurityModeErrorTitle {
            get {
                return ResourceManager.GetString("SecurityModeErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Частично.
        /// </summary>
        public static string SecurityModePartiallyArm {
            get {
                return ResourceManager.GetString("SecurityModePartiallyArm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ "Камерата няма улавяния.
        /// </summary>
        public static string SecurityNoRecordingCellTitle {
            get {
                return ResourceManager.GetString("SecurityNoRecordingCellTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Комуникация с панел е загубена. Моля, проверете изправността на панела и отново опитайте..
        /// </summary>
        public static string SecurityNotificationsCommunicationLostMessage {
            get {
                return ResourceManager.GetString("SecurityNotificationsCommunicationLostMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Губи се комуникацията с панел.
        /// </summary>
        public static string SecurityNotificationsCommunicationLostTitle {
            get {
                return ResourceManager.GetString("SecurityNotificationsCommunicationLostTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ "Вашият панел не е регистриран.
        /// </summary>
        public static string SecurityPanelNotRegistered {
            get {
                return ResourceManager.GetString("SecurityPanelNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Паролата за вашия акаунт беше променена..
        /// </summary>
        public static string SecurityPasswordChangedMessageText {
            get {
                return ResourceManager.GetString("SecurityPasswordChangedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Парола е актуализиран.
        /// </summary>
        public static string SecurityPasswordChangedTitleText {
            get {
                return ResourceManager.GetString("SecurityPasswordChangedTitleText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, въведете отново новия ПИН код.
        /// </summary>
        public static string SecurityPinConfirmInstruction {
            get {
                return ResourceManager.GetString("SecurityPinConfirmInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Потвърдете ПИН код.
        /// </summary>
        public static string SecurityPinConfirmTitle {
            get {
                return ResourceManager.GetString("SecurityPinConfirmTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашият панел има етикет на ПИН код, който е 4-цифрен код, който използвате за да активирате/деактивирате системата от приложението..
        /// </summary>
        public static string SecurityPinCreateInstruction {
            get {
                return ResourceManager.GetString("SecurityPinCreateInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Въведете ПИН код.
        /// </summary>
        public static string SecurityPinCreateTitle {
            get {
                return ResourceManager.GetString("SecurityPinCreateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ За да контролирате системата за сигурност на дома, моля използвайте ПИН кода, който Honeywell са изпратили с вашия термостат..
        /// </summary>
        public static string SecurityPinEnterInstruction {
            get {
                return ResourceManager.GetString("SecurityPinEnterInstruction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Въведете ПИН код.
        /// </summary>
        public static string SecurityPinEnterTitle {
            get {
                return ResourceManager.GetString("SecurityPinEnterTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ ПИН код формат е алфа-числов.
        /// </summary>
        public static string SecurityPinFormatErrorMessage {
            get {
                return ResourceManager.GetString("SecurityPinFormatErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, опитайте отново. Push пин код е четирицифрен код, който използвате на вашия панел..
        /// </summary>
        public static string SecurityPinIncorrectMessage {
            get {
                return ResourceManager.GetString("SecurityPinIncorrectMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Push пин код е четирицифрен код, който използвате на вашия панел.
        /// </summary>
        public static string SecurityPinLengthMessage {
            get {
                return ResourceManager.GetString("SecurityPinLengthMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, опитайте отново. Вашият потвърждават ПИН код че зъби на първоначалния ПИН код са еднакви..
        /// </summary>
        public static string SecurityPinMatchErorrMessage {
            get {
                return ResourceManager.GetString("SecurityPinMatchErorrMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Пин код е грешен.
        /// </summary>
        public static string SecurityPinMatchErorrTitle {
            get {
                return ResourceManager.GetString("SecurityPinMatchErorrTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Улавяне!.
        /// </summary>
        public static string SecurityRecordingCapturingTitle {
            get {
                return ResourceManager.GetString("SecurityRecordingCapturingTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не можем да получим статуса на сигурността електронно устройство. Обърнете се към поддръжката за завършване на темата..
        /// </summary>
        public static string SecurityRetrievingSystemModeErrorText {
            get {
                return ResourceManager.GetString("SecurityRetrievingSystemModeErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, изчакайте, електронно устройство сигурност статус се получават..
        /// </summary>
        public static string SecurityRetrievingSystemModeText {
            get {
                return ResourceManager.GetString("SecurityRetrievingSystemModeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сесията вече съществува. Моля, изберете "да" да продължите ..
        /// </summary>
        public static string SecuritySessionAlreadyExistsMessage {
            get {
                return ResourceManager.GetString("SecuritySessionAlreadyExistsMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Индивидуален акаунт е необходим, за да използвате Security част на приложението. Honeywell изпрати „пин код“ на вашия панел с имейл адрес. Моля използвайте имейл адреса, за да създадете акаунт и присвоява вашия панел..
        /// </summary>
        public static string SecuritySettingsAlertContacts {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertContacts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Защита.
        /// </summary>
        public static string SecuritySettingsAlertLoggedInRequiredErrorMessage {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertLoggedInRequiredErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Влезте.
        /// </summary>
        public static string SecuritySettingsAlertLoggedInRequiredErrorMessageTitle {
            get {
                return ResourceManager.GetString("SecuritySettingsAlertLoggedInRequiredErrorMessageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ ПРЕДПОЧИТАНИЯ.
        /// </summary>
        public static string SecuritySettingsChangeCameraOrder {
            get {
                return ResourceManager.GetString("SecuritySettingsChangeCameraOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Промяна на реда на камерите. Влезте във вашия профил на Honeywell, за да позволи тази настройка.
        /// </summary>
        public static string SecuritySettingsChangeCameraOrderSubtitle {
            get {
                return ResourceManager.GetString("SecuritySettingsChangeCameraOrderSubtitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Промяна Пин код-.
        /// </summary>
        public static string SecuritySettingsChangePin {
            get {
                return ResourceManager.GetString("SecuritySettingsChangePin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Известия за неизправности и събитията.
        /// </summary>
        public static string SecuritySettingsContactsHeaderLabel {
            get {
                return ResourceManager.GetString("SecuritySettingsContactsHeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ За да предостави известия за неизправности и събития, моля влезте във вашия профил на Honeywell..
        /// </summary>
        public static string SecuritySettingsContactsNotAvailable {
            get {
                return ResourceManager.GetString("SecuritySettingsContactsNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Слуховата опция е деактивирана.
        /// </summary>
        public static string SecuritySettingsEquipmentFeatureNotAvailable {
            get {
                return ResourceManager.GetString("SecuritySettingsEquipmentFeatureNotAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Влезте във вашия акаунт.
        /// </summary>
        public static string SecuritySettingsLogIntoYourAccount {
            get {
                return ResourceManager.GetString("SecuritySettingsLogIntoYourAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Променя основния циферблат ПИН код.
        /// </summary>
        public static string SecuritySettingsPinHeaderLabel {
            get {
                return ResourceManager.GetString("SecuritySettingsPinHeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сигурност.
        /// </summary>
        public static string SecuritySettingsSectionHeader {
            get {
                return ResourceManager.GetString("SecuritySettingsSectionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Системата управление.
        /// </summary>
        public static string SecuritySettingsSystemManagement {
            get {
                return ResourceManager.GetString("SecuritySettingsSystemManagement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Системата управление.
        /// </summary>
        public static string SecuritySettingsSystemManagementHeaderLabel {
            get {
                return ResourceManager.GetString("SecuritySettingsSystemManagementHeaderLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Преглед на оборудването.
        /// </summary>
        public static string SecuritySettingsViewEquipment {
            get {
                return ResourceManager.GetString("SecuritySettingsViewEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Твърде много опити. Моля, опитайте отново..
        /// </summary>
        public static string SecurityTooManyAttemptsErrorMessage {
            get {
                return ResourceManager.GetString("SecurityTooManyAttemptsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма система, открита за този акаунт. Уверете се, че сте влезли в правилната идентификационни данни и опитайте отново..
        /// </summary>
        public static string SecurityUserNotFoundMessage {
            get {
                return ResourceManager.GetString("SecurityUserNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Възникнал е проблем при обновяването на настройките. Моля, опитайте отново..
        /// </summary>
        public static string SetQuickActionErrorUpdatingMessage {
            get {
                return ResourceManager.GetString("SetQuickActionErrorUpdatingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Актуализиране на текущия график.
        /// </summary>
        public static string SetQuickActionWarningUpdatingMessage {
            get {
                return ResourceManager.GetString("SetQuickActionWarningUpdatingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Отмяна на бърз режим.
        /// </summary>
        public static string SetQuickModeCancelQuickActionButton {
            get {
                return ResourceManager.GetString("SetQuickModeCancelQuickActionButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Задаване на اק quickro за.
        /// </summary>
        public static string SetQuickModeSetQuickModeForButton {
            get {
                return ResourceManager.GetString("SetQuickModeSetQuickModeForButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Актуализиране на бърз режим.
        /// </summary>
        public static string SetQuickModeUpdatingQuickModeMessage {
            get {
                return ResourceManager.GetString("SetQuickModeUpdatingQuickModeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вашата система за удобство.
        /// </summary>
        public static string SettingsComfortySystem {
            get {
                return ResourceManager.GetString("SettingsComfortySystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Системата за сигурност.
        /// </summary>
        public static string SettingsSecuritySystem {
            get {
                return ResourceManager.GetString("SettingsSecuritySystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вж. настройките.
        /// </summary>
        public static string SettingsViewSettings {
            get {
                return ResourceManager.GetString("SettingsViewSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Споделяне изображение.
        /// </summary>
        public static string ShareImageTitle {
            get {
                return ResourceManager.GetString("ShareImageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Активиране на %@.
        /// </summary>
        public static string SmartConnectionArm {
            get {
                return ResourceManager.GetString("SmartConnectionArm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Създаване на интелигентна връзка начин да се бие: готови домът да бъде уязвим, покъщнината се оставя в покой, и пътувате далеч и има приложение, което синхронизира тези състояния заедно, като задейства темпи си. В това приложение, си пренастройването на вашия отопление ще се активира и деактивира за вашето сигурност система и най-накрая да се възползват автоматично, когато се поставя в защита на.
        /// </summary>
        public static string SmartConnectionIntroDescription {
            get {
                return ResourceManager.GetString("SmartConnectionIntroDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Това е новият интелигентна връзка между охраняема сигнални системи и система за управление на климата.
        /// </summary>
        public static string SmartConnectionIntroTitle {
            get {
                return ResourceManager.GetString("SmartConnectionIntroTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Частично активиране %@.
        /// </summary>
        public static string SmartConnectionPartiallyArm {
            get {
                return ResourceManager.GetString("SmartConnectionPartiallyArm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Можете също да използвате контрол на върха, когато използване бърза режим модификации за да се регулира вашият график тъй като напуснах или се върнаха домат следва:.
        /// </summary>
        public static string SmartConnectionQuickActionIntro {
            get {
                return ResourceManager.GetString("SmartConnectionQuickActionIntro", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сигурност настройка.
        /// </summary>
        public static string SmartConnectionSectionHeader {
            get {
                return ResourceManager.GetString("SmartConnectionSectionHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Интелигентно свързване.
        /// </summary>
        public static string SmartConnectionTitle {
            get {
                return ResourceManager.GetString("SmartConnectionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Дни.
        /// </summary>
        public static string TimeDays {
            get {
                return ResourceManager.GetString("TimeDays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ час.
        /// </summary>
        public static string TimeHour {
            get {
                return ResourceManager.GetString("TimeHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ часа.
        /// </summary>
        public static string TimeHours {
            get {
                return ResourceManager.GetString("TimeHours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ току-що сега.
        /// </summary>
        public static string TimeJustNow {
            get {
                return ResourceManager.GetString("TimeJustNow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ минути.
        /// </summary>
        public static string TimeMinutes {
            get {
                return ResourceManager.GetString("TimeMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ дни ago.
        /// </summary>
        public static string TimeMultipleDaysAgo {
            get {
                return ResourceManager.GetString("TimeMultipleDaysAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ часа ago.
        /// </summary>
        public static string TimeMultipleHoursAgo {
            get {
                return ResourceManager.GetString("TimeMultipleHoursAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ минути ago.
        /// </summary>
        public static string TimeMultipleMinutesAgo {
            get {
                return ResourceManager.GetString("TimeMultipleMinutesAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ месеци ago.
        /// </summary>
        public static string TimeMultipleMonthsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleMonthsAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ секунди ago.
        /// </summary>
        public static string TimeMultipleSecondsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleSecondsAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ %@ години ago.
        /// </summary>
        public static string TimeMultipleYearsAgo {
            get {
                return ResourceManager.GetString("TimeMultipleYearsAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ един ден ago.
        /// </summary>
        public static string TimeOneDayAgo {
            get {
                return ResourceManager.GetString("TimeOneDayAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ един час ago.
        /// </summary>
        public static string TimeOneHourAgo {
            get {
                return ResourceManager.GetString("TimeOneHourAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ един минута ago.
        /// </summary>
        public static string TimeOneMinuteAgo {
            get {
                return ResourceManager.GetString("TimeOneMinuteAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ един месец ago.
        /// </summary>
        public static string TimeOneMonthAgo {
            get {
                return ResourceManager.GetString("TimeOneMonthAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ една секунда ago.
        /// </summary>
        public static string TimeOneSecondAgo {
            get {
                return ResourceManager.GetString("TimeOneSecondAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ една година ago.
        /// </summary>
        public static string TimeOneYearAgo {
            get {
                return ResourceManager.GetString("TimeOneYearAgo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Зала за заседания.
        /// </summary>
        public static string ToolbarComfortLabel {
            get {
                return ResourceManager.GetString("ToolbarComfortLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Сигурност.
        /// </summary>
        public static string ToolbarSecurityLabel {
            get {
                return ResourceManager.GetString("ToolbarSecurityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройките.
        /// </summary>
        public static string ToolbarSettingsLabel {
            get {
                return ResourceManager.GetString("ToolbarSettingsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Времето.
        /// </summary>
        public static string ToolbarWeatherLabel {
            get {
                return ResourceManager.GetString("ToolbarWeatherLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, проверете дали имате достъп до интернет и след това опитайте отново..
        /// </summary>
        public static string UnableToGetAccountInfoContactText {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoContactText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Опитай пак.
        /// </summary>
        public static string UnableToGetAccountInfoRetryButton {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoRetryButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Проблем при получаване на данни за профила..
        /// </summary>
        public static string UnableToGetAccountInfoText {
            get {
                return ResourceManager.GetString("UnableToGetAccountInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Чешки.
        /// </summary>
        public static string UserLanguageCzech {
            get {
                return ResourceManager.GetString("UserLanguageCzech", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Датски.
        /// </summary>
        public static string UserLanguageDanish {
            get {
                return ResourceManager.GetString("UserLanguageDanish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Холандски.
        /// </summary>
        public static string UserLanguageDutch {
            get {
                return ResourceManager.GetString("UserLanguageDutch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Английски.
        /// </summary>
        public static string UserLanguageEnglish {
            get {
                return ResourceManager.GetString("UserLanguageEnglish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Естонски.
        /// </summary>
        public static string UserLanguageEstonian {
            get {
                return ResourceManager.GetString("UserLanguageEstonian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Финландски.
        /// </summary>
        public static string UserLanguageFinnish {
            get {
                return ResourceManager.GetString("UserLanguageFinnish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Френски.
        /// </summary>
        public static string UserLanguageFrench {
            get {
                return ResourceManager.GetString("UserLanguageFrench", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Немски.
        /// </summary>
        public static string UserLanguageGerman {
            get {
                return ResourceManager.GetString("UserLanguageGerman", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Унгарски.
        /// </summary>
        public static string UserLanguageHungarian {
            get {
                return ResourceManager.GetString("UserLanguageHungarian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Италиански.
        /// </summary>
        public static string UserLanguageItalian {
            get {
                return ResourceManager.GetString("UserLanguageItalian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Латвийски.
        /// </summary>
        public static string UserLanguageLatvian {
            get {
                return ResourceManager.GetString("UserLanguageLatvian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Литовски.
        /// </summary>
        public static string UserLanguageLithuanian {
            get {
                return ResourceManager.GetString("UserLanguageLithuanian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Норвежки.
        /// </summary>
        public static string UserLanguageNorwegian {
            get {
                return ResourceManager.GetString("UserLanguageNorwegian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Полски.
        /// </summary>
        public static string UserLanguagePolish {
            get {
                return ResourceManager.GetString("UserLanguagePolish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Португалски.
        /// </summary>
        public static string UserLanguagePortuguese {
            get {
                return ResourceManager.GetString("UserLanguagePortuguese", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Румънски.
        /// </summary>
        public static string UserLanguageRomanian {
            get {
                return ResourceManager.GetString("UserLanguageRomanian", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Словашки.
        /// </summary>
        public static string UserLanguageSlovak {
            get {
                return ResourceManager.GetString("UserLanguageSlovak", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Испански.
        /// </summary>
        public static string UserLanguageSpanish {
            get {
                return ResourceManager.GetString("UserLanguageSpanish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Шведски.
        /// </summary>
        public static string UserLanguageSwedish {
            get {
                return ResourceManager.GetString("UserLanguageSwedish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Турски.
        /// </summary>
        public static string UserLanguageTurkish {
            get {
                return ResourceManager.GetString("UserLanguageTurkish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Текущи.
        /// </summary>
        public static string WeatherCurrentConditions {
            get {
                return ResourceManager.GetString("WeatherCurrentConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ „Не можах да получа данни за времето в този момент. Моля, проверете дали имате достъп до Wi-Fi мрежа и връзката е жива, след което опитайте отново..
        /// </summary>
        public static string WeatherForecastUnavailableStatus {
            get {
                return ResourceManager.GetString("WeatherForecastUnavailableStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройка за скоростта на вентилатора за всички плана на зоната и временните настройки.
        /// </summary>
        public static string ZoneFanSettingsInfo {
            get {
                return ResourceManager.GetString("ZoneFanSettingsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Вентилаторни настройки.
        /// </summary>
        public static string ZoneFanSettingsTitle {
            get {
                return ResourceManager.GetString("ZoneFanSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не можем да актуализираме вашите настройки към модела, т.е. опитайте отново.
        /// </summary>
        public static string ZoneFanSettingsUpdateErrorMessage {
            get {
                return ResourceManager.GetString("ZoneFanSettingsUpdateErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Apply.
        /// </summary>
        public static string ZoneScheduleApplySwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleApplySwitchpointButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Запази.
        /// </summary>
        public static string ZoneScheduleApplySwitchpointSaveButton {
            get {
                return ResourceManager.GetString("ZoneScheduleApplySwitchpointSaveButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Това ще доведе до вашият прозорец наличен за қopying зоната. Махнете отметката на всички зони, които не искате да получите копие от графика и докоснете Apple..
        /// </summary>
        public static string ZoneScheduleCopyScheduleApplyButton {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleApplyButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изберете другите зони, на които искате да копирате тази зона разписание и натиснете Apple..
        /// </summary>
        public static string ZoneScheduleCopyScheduleInstructions {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Разпръсквания е успешен.
        /// </summary>
        public static string ZoneScheduleCopyScheduleSuccess {
            get {
                return ResourceManager.GetString("ZoneScheduleCopyScheduleSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Копиране.
        /// </summary>
        public static string ZoneScheduleCopySwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleCopySwitchpointButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting the schedule will remove the custom schedule for this zone. The schedule for this zone will resort back to the global schedule of the master zone. Please select OK to proceed..
        /// </summary>
        public static string ZoneScheduleDeleteScheduleInstructions {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteScheduleInstructions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Крайно разписание е успешен.
        /// </summary>
        public static string ZoneScheduleDeleteScheduleSuccess {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteScheduleSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Изтрий.
        /// </summary>
        public static string ZoneScheduleDeleteSwitchpointButton {
            get {
                return ResourceManager.GetString("ZoneScheduleDeleteSwitchpointButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Няма да бъдат запазени всички промени. Сигурни ли сте, че искате да прекратите?.
        /// </summary>
        public static string ZoneScheduleDetailCancelMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleDetailCancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Прекратяване.
        /// </summary>
        public static string ZoneScheduleDetailCancelTitle {
            get {
                return ResourceManager.GetString("ZoneScheduleDetailCancelTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Разписание.
        /// </summary>
        public static string ZoneScheduleHeader {
            get {
                return ResourceManager.GetString("ZoneScheduleHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Може да бъде комплектна максимум 12 switchpoints за ден..
        /// </summary>
        public static string ZoneScheduleMaximumSwitchpointMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleMaximumSwitchpointMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule has been deleted.
        /// </summary>
        public static string ZoneScheduleNoDataError {
            get {
                return ResourceManager.GetString("ZoneScheduleNoDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone switchpoints has been deleted. Please navigate back to room view, or pull to refresh to see an update..
        /// </summary>
        public static string ZoneScheduleNoDataErrorMessage {
            get {
                return ResourceManager.GetString("ZoneScheduleNoDataErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Моля, актуализирайте вашият панел за поддръжка на подобрения към зона за график и включване на плроги прозорец.
        /// </summary>
        public static string ZoneSettingsCharUnsupportedMessage {
            get {
                return ResourceManager.GetString("ZoneSettingsCharUnsupportedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Характеристиката не се поддържа.
        /// </summary>
        public static string ZoneSettingsCharUnsupportedTitle {
            get {
                return ResourceManager.GetString("ZoneSettingsCharUnsupportedTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Намалете или премахнат RA.
        /// </summary>
        public static string ZoneSystemSettingsInfo {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Настройки на системата.
        /// </summary>
        public static string ZoneSystemSettingsTitle {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Не можем да актуализираме вашите настройки към модела, т.е. опитайте отново.
        /// </summary>
        public static string ZoneSystemSettingsUpdateErrorMessage {
            get {
                return ResourceManager.GetString("ZoneSystemSettingsUpdateErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Търси локализиран низ, наподобяващ Задаване на почивка.
        /// </summary>
        public static string ZoneVacationOverride {
            get {
                return ResourceManager.GetString("ZoneVacationOverride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please arrange maintenance for your boiler.
        /// </summary>
        public static string UpcomingMaintenanceAlertTitle {
            get {
                return ResourceManager.GetString("UpcomingMaintenanceAlertTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is now time to have your boiler re-checked..
        /// </summary>
        public static string UpcomingMaintenanceAlertText {
            get {
                return ResourceManager.GetString("UpcomingMaintenanceAlertText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Energy saving advice.
        /// </summary>
        public static string EcoWattsConsumptionAdvice {
            get {
                return ResourceManager.GetString("EcoWattsConsumptionAdvice", resourceCulture);
            }
        }
    }
}

/*
 * Holds fixed string labels in nested static classes, one per screen, dialog or topic. Most of
 * these classes split their strings into a Keys class of name texts and a Values class of value
 * texts, often just a single View text. Callers reach a string through its full path, such as
 * TrackingParams.Login.Values.View. Shared.Values.Language is the only member computed on each
 * read, from the culture held by LocalStrings. Every other member is a compile-time constant, so
 * no other state is shared and no call order is required.
 */
namespace Lantalia.App.Core.Resources
{
    /// <summary>
    /// Every class here is static, so none can be instantiated or derived from. They only give the
    /// literals a naming hierarchy, and each literal's text is exactly what a caller gets, so
    /// editing a literal changes the string at every use of that constant.
    /// </summary>
    public static class TrackingParams
    {
        /// <summary>
        /// Holds strings not tied to one screen. The name Shared is reused inside Location,
        /// Schedule and SwitchPoint. Inside those classes a bare Shared resolves to the nearer
        /// nested class, so this one has to be written as TrackingParams.Shared there.
        /// </summary>
        public static class Shared
        {
            /// <summary>
            /// Apart from this class, Error.Values and Info.Values, each Values class in this
            /// hierarchy holds exactly one constant, View.
            /// </summary>
            public static class Values
            {
                /// <summary>
                /// Unavailable and None are distinct, non-empty literals, so a caller that hands
                /// either one on passes a visible word rather than an empty string or null.
                /// </summary>
                public const string Unavailable = "Unavailable";
                public const string None = "None";
                /// <summary>
                /// Language is the only computed member: an expression-bodied property, so
                /// Culture.EnglishName is read anew on each access and follows whatever culture
                /// LocalStrings holds at that moment. Because it is not const, it cannot be used
                /// where C# needs a compile-time constant, such as a case label, an attribute
                /// argument or a default parameter value.
                /// </summary>
                public static string Language => LocalStrings.LocalStrings.Culture.EnglishName;
            }
            public static class Keys
            {
                /// <summary>
                /// nameof makes each value equal to its own identifier, giving the strings View,
                /// Language and Successful. Renaming one of these three constants therefore also
                /// changes its text, unlike the literal keys elsewhere in this hierarchy.
                /// </summary>
                public const string View = nameof(View);
                public const string Language = nameof(Language);
                public const string Successful = nameof(Successful);
            }
        }

        /// <summary>
        /// Has seven keys, two asking whether a system is available in a tab and five describing
        /// the current location. Their texts are independent of the similar LeftMenuView keys, for
        /// example Current Location City here against Location City there.
        /// </summary>
        public static class BottomTabsView
        {
            public static class Keys
            {
                public const string LocationAvailableInComfortTab = "Location Available In Comfort Tab";
                public const string SecuritySystemAvailableInSecurityTab = "Security System Available In Security Tab";
                public const string CurrentLocationType = "Current Location Type";
                public const string CurrentLocationSystemType = "Current Location System Type";
                public const string CurrentLocationName = "Current Location Name";
                public const string CurrentLocationCountry = "Current Location Country";
                public const string CurrentLocationCity = "Current Location City";
            }
            public static class Values
            {
                public const string View = "Bottom Tabs";
            }
        }

        /// <summary>
        /// Holds only a View value and no Keys; the parenthesised part is part of the literal.
        /// </summary>
        public static class CopyDaySchedule
        {
            public static class Values
            {
                public const string View = "Copy Day Schedule (Copy Switch Points Collection)";
            }
        }

        /// <summary>
        /// Holds only a View value; the text "Delete Day Schedule(s)" keeps its "(s)" and
        /// parentheses as literal characters.
        /// </summary>
        public static class DeleteDaySchedules
        {
            public static class Values
            {
                public const string View = "Delete Day Schedule(s) (Delete Switch Points Collection(s))";
            }
        }

        /// <summary>
        /// Has three keys and fifteen values. By prefix the values form three groups: eight
        /// ErrorScreen texts, one ErrorDialog text and six Status texts. The grouping is only by
        /// name, and nothing here ties a value to a particular key.
        /// </summary>
        public static class Error
        {
            public static class Keys
            {
                public const string DisplayedErrorScreen = "Displayed Error Screen";
                public const string DisplayedErrorDialog = "Displayed Error Dialog";
                /// <summary>
                /// Shares the text Status with StatusApi.Keys.Status. These are separate constants,
                /// so changing one leaves the other at Status.
                /// </summary>
                public const string Status = "Status";
            }
            public static class Values
            {
                public const string ErrorScreenNoInternet = "No Internet Connection";
                public const string ErrorScreenUnknownComfortSystem = "Unknown Comfort System";
                public const string ErrorScreenNoComfortThermostat = "No Comfort Thermostat";
                public const string ErrorScreenNoLocations = "No Locations";
                public const string ErrorScreenAccountFailed = "Account Failed";
                public const string ErrorScreenMaintenance = "Maintenance";
                public const string ErrorScreenUnauthorised = "Unauthorised";
                /// <summary>
                /// The ErrorScreen and ErrorDialog API-status texts differ only by Blocking versus
                /// Non Blocking, which keeps the two cases apart as strings.
                /// </summary>
                public const string ErrorScreenErrorApiStatus = "Blocking Error API Status";
                public const string ErrorDialogErrorApiStatus = "Non Blocking Error API Status";
                public const string StatusOperational = "Operational";
                public const string StatusPartialOutage = "Partial Outage";
                public const string StatusMajorOutage = "Major Outage";
                public const string StatusUnderMaintenance = "Under Maintenance";
                public const string StatusDegradedPerformance = "Degraded Performance";
                /// <summary>
                /// StatusUnknown (Unknown) is a separate literal from Shared.Values.Unavailable and
                /// Shared.Values.None, so the three texts never coincide.
                /// </summary>
                public const string StatusUnknown = "Unknown";
            }
        }

        public static class FanSettings
        {
            public static class Keys
            {
                public const string SelectedFanSetting = "Selected Fan Setting";
            }
            public static class Values
            {
                public const string View = "Fan Settings";
            }
        }

        /// <summary>
        /// SetUntilTime and ZoneId have the same texts as the matching keys in TempPicker and
        /// SwitchPoint.Shared, Set Until Time and Zone ID. So these keys can't be told apart by
        /// string alone.
        /// </summary>
        public static class HotWaterStatusPicker
        {
            public static class Keys
            {
                public const string SetUntilTime = "Set Until Time";
                public const string ZoneId = "Zone ID";
                public const string HotWaterStatus = "Hot Water Status";
            }

            public static class Values
            {
                public const string View = "Hot Water Status Picker";
            }
        }

        /// <summary>
        /// Follows the layout of Error on a smaller scale: one key and two values that both carry
        /// the InfoScreen prefix.
        /// </summary>
        public static class Info
        {
            public static class Keys
            {
                public const string DisplayedInfoScreen = "Displayed Info Screen";
            }
            public static class Values
            {
                public const string InfoScreenNoSecuritySystem = "No Security System";
                public const string InfoScreenNoComfortSystem = "No Comfort System";
            }
        }

        /// <summary>
        /// Has twelve keys: three counts, then nine that describe a single location. LocationType
        /// and LocationHeatingSystemType have the same texts as keys under Location, so equal
        /// strings come from different classes.
        /// </summary>
        public static class LeftMenuView
        {
            public static class Keys
            {
                public const string LocationsCount = "Locations Count";
                public const string HomeCount = "Home Count";
                public const string BuildingCount = "Building Count";
                public const string LocationCity = "Location City";
                public const string LocationCountry = "Location Country";
                public const string LocationName = "Location Name";
                public const string LocationHasZones = "Location Has Zones";
                public const string LocationHasGateways = "Location Has Gateways";
                public const string LocationHasTempControlSystem = "Location Has Temp Control System";
                public const string LocationHasSecuritySystem = "Location Has Security System";
                public const string LocationHeatingSystemType = "Location Heating System Type";
                public const string LocationType = "Location Type";
            }
            public static class Values
            {
                public const string View = "Left Menu (Locations List)";
            }
        }

        /// <summary>
        /// Covers three view variants, SingleZoneView, ZonesGridView and ZonesPagerView, plus the
        /// Shared keys. LocationHeatingSystemType appears in all three variants with the identical
        /// text Location Heating System Type.
        /// </summary>
        public static class Location
        {
            /// <summary>
            /// Within Location, a bare Shared names this class rather than TrackingParams.Shared,
            /// so code nested here reaches the outer Shared.Keys.View only through the full path.
            /// </summary>
            public static class Shared
            {
                public static class Keys
                {
                    public const string LocationType = "Location Type";
                    public const string ZonesCount = "Zones Count";
                    public const string CurrentZoneName = "Current Zone Name";
                }
            }

            /// <summary>
            /// Uses the texts Actions Count and Actions Available, where the grid and pager
            /// variants use Quick Actions Count and Quick Actions Available. The two sets of
            /// strings don't overlap.
            /// </summary>
            public static class SingleZoneView
            {
                public static class Keys
                {
                    public const string ActionsCount = "Actions Count";
                    public const string ActionsAvailable = "Actions Available";
                    public const string CurrentZoneState = "Current Zone State";
                    public const string HotWaterStatus = "Hot Water Status";
                    public const string LocationHeatingSystemType = "Location Heating System Type";
                    public const string ActiveFaultsCount = "Active Faults Count";
                }
                public static class Values
                {
                    public const string View = "Location (Single Zone)";
                }
            }

            /// <summary>
            /// ActiveFaultsCount has the same text as in SingleZoneView.
            /// </summary>
            public static class ZonesGridView
            {
                public static class Keys
                {
                    public const string QuickActionsCount = "Quick Actions Count";
                    public const string QuickActionsAvailable = "Quick Actions Available";
                    public const string CurrentLocationQuickActionType = "Current Location Quick Action Type";
                    public const string LocationHeatingSystemType = "Location Heating System Type";
                    public const string ActiveFaultsCount = "Active Faults Count";
                }
                public static class Values
                {
                    public const string View = "Location (Zones Grid)";
                }
            }
            /// <summary>
            /// Its keys are the ZonesGridView keys without ActiveFaultsCount, and the four it
            /// shares have identical texts.
            /// </summary>
            public static class ZonesPagerView
            {
                public static class Keys
                {
                    public const string QuickActionsCount = "Quick Actions Count";
                    public const string QuickActionsAvailable = "Quick Actions Available";
                    public const string CurrentLocationQuickActionType = "Current Location Quick Action Type";
                    public const string LocationHeatingSystemType = "Location Heating System Type";
                }
                public static class Values
                {
                    public const string View = "Location (Zones Pager)";
                }
            }
        }

        /// <summary>
        /// Its two key texts are identical to those in SecurityLogin; only the View text separates
        /// the two login screens.
        /// </summary>
        public static class Login
        {
            public static class Keys
            {
                public const string ResponseStatus = "Response Status";
                public const string ErrorCode = "Error Code";
            }
            public static class Values
            {
                public const string View = "Login";
            }
        }

        /// <summary>
        /// The View text has no space (RightMenu), as do the Security views below, and it is passed
        /// on exactly as written.
        /// </summary>
        public static class RightMenu
        {
            public static class Values
            {
                public const string View = "RightMenu";
            }
        }

        /// <summary>
        /// Split by region. Europe adds only the hot-water flag, and NorthAmerica adds the cool set
        /// point limits and the deadband. The heat limits and the other schedule keys sit in
        /// Schedule.Shared, which neither region class repeats.
        /// </summary>
        public static class Schedule
        {
            public static class Europe
            {
                public static class Keys
                {
                    public const string IsHotWaterDevice = "Is Hot Water Device";
                }
                public static class Values
                {
                    public const string View = "Schedule (Europe)";
                }
            }

            public static class NorthAmerica
            {
                public static class Keys
                {
                    /// <summary>
                    /// Same texts as the cool limits in TempPicker and SwitchPoint.Shared, so the
                    /// strings match across these classes even though the constants are separate.
                    /// </summary>
                    public const string MaxCoolSetPoint = "Max Cool Set Point";
                    public const string MinCoolSetPoint = "Min Cool Set Point";
                    public const string SetpointDeadband = "Set Point Deadband";
                }
                public static class Values
                {
                    public const string View = "Schedule (North America)";
                }
            }

            /// <summary>
            /// Inside Schedule, a bare Shared resolves to this class, not to TrackingParams.Shared.
            /// </summary>
            public static class Shared
            {
                public static class Keys
                {
                    public const string ZoneId = "Zone Id";
                    public const string ZoneName = "Zone Name";
                    public const string MaxHeatSetPoint = "Max Heat Set Point";
                    public const string MinHeatSetPoint = "Min Heat Set Point";
                    public const string SystemMode = "System Mode";
                    public const string SelectedDay = "Selected Day";
                    public const string MaxSwitchPoints = "Max Switch Points";
                    public const string MinSwitchPoints = "Min Switch Points";
                    public const string IsScheduleUpdated = "Is Schedule Updated";
                    public const string IsProcessRunning = "Is Process Running";
                    public const string TotalSetPoints = "Total Set Points";
                }
            }
        }

        /// <summary>
        /// Has keys only, with no Values class, so no View text is defined for this dialog here.
        /// </summary>
        public static class ScheduledMaintenanceDialog
        {
            public static class Keys
            {
                public const string MaintenanceScheduledFor = "Maintenance Scheduled for";
                public const string MaintenanceScheduledUntil = "Maintenance Scheduled until";
            }
        }

        /// <summary>
        /// The key texts keep their punctuation, such as the period in No. of Cameras.
        /// </summary>
        public static class SecurityDashboard
        {
            public static class Keys
            {
                public const string NoOfCameras = "No. of Cameras";
                public const string SystemStatus = "Sytem Status";
            }
            public static class Values
            {
                public const string View = "SecurityDashboard";
            }
        }

        public static class SecurityLogin
        {
            public static class Keys
            {
                public const string ResponseStatus = "Response Status";
                public const string ErrorCode = "Error Code";
            }
            public static class Values
            {
                public const string View = "SecurityLogin";
            }
        }

        public static class SecurityPin
        {
            public static class Values
            {
                public const string View = "SecurityPin";
            }
        }

        /// <summary>
        /// The page of recordings has its own View text in SecurityRecordingsListPage below, which
        /// differs from this one by the suffix Page.
        /// </summary>
        public static class SecurityRecordingsList
        {
            public static class Keys
            {
                public const string NoOfRecordings = "No. of Recordings";

            }
            public static class Values
            {
                public const string View = "SecurityRecordingsList";
            }
        }

        public static class SecurityRecordingsListPage
        {
            public static class Values
            {
                public const string View = "SecurityRecordingsListPage";
            }
        }

        /// <summary>
        /// Groups twenty-one settings screens, each a nested class with one View value.
        /// SettingsSelectDurationView is the only one that also defines Keys.
        /// </summary>
        public static class Settings
        {
            public static class AccountInformationView
            {
                public static class Values
                {
                    public const string View = "Account Information View";
                }
            }

            public static class AppSettingsView
            {
                public static class Values
                {
                    public const string View = "App Settings View";
                }
            }

            public static class CameraOrderView
            {
                public static class Values
                {
                    public const string View = "Camera Order View";
                }
            }

            public static class ChangePinView
            {
                public static class Values
                {
                    public const string View = "Change Pin View";
                }
            }

            public static class ComfortSystemSettingsView
            {
                public static class Values
                {
                    public const string View = "Comfort System Settings View";
                }
            }

            public static class ConnectedRulesConfigurationView
            {
                public static class Values
                {
                    public const string View = "Connected Rules Configuration View";
                }
            }

            public static class ConnectedRulesView
            {
                public static class Values
                {
                    public const string View = "Connected Rules View";
                }
            }

            public static class CountrySelectionView
            {
                public static class Values
                {
                    public const string View = "Country Selection View";
                }
            }

            public static class EmailAddressView
            {
                public static class Values
                {
                    public const string View = "Email Address View";
                }
            }

            public static class FavouriteLocationView
            {
                public static class Values
                {
                    public const string View = "Favourite Location View";
                }
            }

            public static class LanguageSelectionView
            {
                public static class Values
                {
                    public const string View = "Language Selection View";
                }
            }

            public static class LocationInformationView
            {
                public static class Values
                {
                    public const string View = "Location Information View";
                }
            }

            public static class LocationTypeSelectionView
            {
                public static class Values
                {
                    public const string View = "Location Type Selection View";
                }
            }

            public static class PasswordView
            {
                public static class Values
                {
                    public const string View = "Password View";
                }
            }

            public static class PersonalInformationView
            {
                public static class Values
                {
                    public const string View = "Personal Information View";
                }
            }

            public static class SecuritySettingsView
            {
                public static class Values
                {
                    public const string View = "Security Settings View";
                }
            }

            public static class SettingsSelectDurationView
            {
                public static class Keys
                {
                    public const string ErrorType = "Error Type";
                }
                public static class Values
                {
                    /// <summary>
                    /// The View text reads Settings Failure Notifications - Select Duration View,
                    /// including the hyphen, and is not derived from the class name.
                    /// </summary>
                    public const string View = "Settings Failure Notifications - Select Duration View";
                }
            }

            public static class SettingsTab
            {
                public static class Values
                {
                    public const string View = "Settings Tab";
                }
            }

            public static class TimeZoneSelectionView
            {
                public static class Values
                {
                    public const string View = "Time Zone Selection View";
                }
            }

            public static class ZoneNameView
            {
                public static class Values
                {
                    public const string View = "Zone Name View";
                }
            }

            public static class ZoneOrderView
            {
                public static class Values
                {
                    public const string View = "Zone Order View";
                }
            }
        }

        /// <summary>
        /// One key for the chosen mode and one View text.
        /// </summary>
        public static class SingleZoneSystemMode
        {
            public static class Keys
            {
                public const string SelectedSingleZoneSystemMode = "Selected Single Zone System Mode";
            }
            public static class Values
            {
                public const string View = "Single Zone System Mode";
            }
        }

        /// <summary>
        /// Keys only, and its single key shares its text with Error.Keys.Status.
        /// </summary>
        public static class StatusApi
        {
            public static class Keys
            {
                public const string Status = "Status";
            }
        }

        /// <summary>
        /// Edit and New each hold only a View text, and the two differ only in their first word.
        /// The keys for both live in SwitchPoint.Shared.
        /// </summary>
        public static class SwitchPoint
        {
            public static class Edit
            {
                public static class Values
                {
                    public const string View = "Edit Switch Point (Temperature/Hot Water Status Picker)";
                }
            }
            public static class New
            {
                public static class Values
                {
                    public const string View = "New Switch Point (Temperature/Hot Water Status Picker)";
                }
            }
            /// <summary>
            /// Inside SwitchPoint, a bare Shared resolves to this class rather than
            /// TrackingParams.Shared.
            /// </summary>
            public static class Shared
            {
                public static class Keys
                {
                    /// <summary>
                    /// Has seventeen keys. Eleven match TempPicker keys exactly, including Target
                    /// Temperature, Set Until Time, the four set point limits, Set Point Deadband
                    /// and Zone ID. The heat and cool keys here read Heat Temperature and Cool
                    /// Temperature, while TempPicker uses Target Heat Temperature and Target Cool
                    /// Temperature.
                    /// </summary>
                    public const string SelectedDay = "Selected Day";
                    public const string TargetTemperature = "Target Temperature";
                    public const string HasHeatSystemMode = "Has Heat System Mode";
                    public const string HasCoolSystemMode = "Has Cool System Mode";
                    public const string HeatTemperature = "Heat Temperature";
                    public const string CoolTemperature = "Cool Temperature";
                    public const string SetUntilTime = "Set Until Time";
                    public const string MaxHeatSetPoint = "Max Heat Set Point";
                    public const string MinHeatSetPoint = "Min Heat Set Point";
                    public const string MinCoolSetPoint = "Min Cool Set Point";
                    public const string MaxCoolSetPoint = "Max Cool Set Point";
                    public const string IsHotWaterDevice = "Is Hot Water Device";
                    /// <summary>
                    /// The constant is spelled SetpointDeadband, but its text is Set Point Deadband
                    /// with two words, the same as in TempPicker and Schedule.NorthAmerica.
                    /// </summary>
                    public const string SetpointDeadband = "Set Point Deadband";
                    public const string IsAutoChangeover = "Is Auto Changeover";
                    public const string CanScheduleFanMode = "Can Schedule Fan Mode";
                    public const string SwitchPointFanMode = "Switch Point Fan Mode";
                    public const string ZoneId = "Zone ID";
                }
            }
        }

        /// <summary>
        /// Has thirteen keys and one View text. Unlike SwitchPoint.Shared, it has no day, hot-water
        /// or fan-mode keys.
        /// </summary>
        public static class TempPicker
        {
            public static class Keys
            {
                public const string TargetTemperature = "Target Temperature";
                public const string TargetCoolTemperature = "Target Cool Temperature";
                public const string TargetHeatTemperature = "Target Heat Temperature";
                public const string HasHeatSystemMode = "Has Heat System Mode";
                public const string HasCoolSystemMode = "Has Cool System Mode";
                public const string SetUntilTime = "Set Until Time";
                public const string MaxHeatSetPoint = "Max Heat Set Point";
                public const string MinHeatSetPoint = "Min Heat Set Point";
                public const string MinCoolSetPoint = "Min Cool Set Point";
                public const string MaxCoolSetPoint = "Max Cool Set Point";
                public const string SetpointDeadband = "Set Point Deadband";
                public const string IsAutoChangeover = "Is Auto Changeover";
                public const string ZoneId = "Zone ID";
            }
            public static class Values
            {
                public const string View = "Temperature Picker";
            }
        }

        /// <summary>
        /// Three keys for the tutorial: whether it was opened automatically, and two video
        /// positions, one selected and one to move to.
        /// </summary>
        public static class TempPickerTutorial
        {
            public static class Keys
            {
                public const string AutomaticInvocation = "Automatic Invocation";
                public const string SelectedVideoPosition = "Selected Video Position";
                public const string VideoPositionToMoveTo = "Video Position To Move To";
            }
            public static class Values
            {
                public const string View = "Temperature Picker Tutorial";
            }
        }
    }
}

#pragma warning disable 1591

namespace Lantalia.App.Droid
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public Resource()
		{
		}

		public partial class Animation
		{

			// aapt resource value: 0x7F010000
			public const int abc_slide_in_bottom = 2130771968;

			// aapt resource value: 0x7F010001
			public const int anim_push_enter_from_up = 2130771969;

			// aapt resource value: 0x7F010002
			public const int anim_push_exit_to_down = 2130771970;

			// aapt resource value: 0x7F010003
			public const int anim_push_exit_to_up = 2130771971;

			// aapt resource value: 0x7F010004
			public const int fade_out = 2130771972;

			// aapt resource value: 0x7F010005
			public const int rightmenu_rotate = 2130771973;

			// aapt resource value: 0x7F010006
			public const int rotate360 = 2130771974;

			// aapt resource value: 0x7F010007
			public const int slide_down = 2130771975;

			// aapt resource value: 0x7F010008
			public const int slide_in_from_right = 2130771976;

			// aapt resource value: 0x7F010009
			public const int slide_out_to_left = 2130771977;

			// aapt resource value: 0x7F01000A
			public const int slide_out_to_right = 2130771978;

			// aapt resource value: 0x7F01000B
			public const int slide_up_enter = 2130771979;

			// aapt resource value: 0x7F01000C
			public const int slide_up_exit = 2130771980;

			static Animation()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Animation()
			{
			}
		}

		public partial class Attribute
		{

			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Attribute()
			{
			}
		}

		public partial class Color
		{

			// aapt resource value: 0x7F050000
			public const int FutueForecastSelectedDayTempColor = 2131034112;

			// aapt resource value: 0x7F050001
			public const int FutueForecastUnselectedDayTempColor = 2131034113;

			// aapt resource value: 0x7F050002
			public const int cyan_50 = 2131034114;

			// aapt resource value: 0x7F050003
			public const int cyan_99 = 2131034115;

			// aapt resource value: 0x7F050004
			public const int graphite_69 = 2131034116;

			// aapt resource value: 0x7F050005
			public const int graphite_cc = 2131034117;

			// aapt resource value: 0x7F050006
			public const int silver = 2131034118;

			static Color()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Color()
			{
			}
		}

		public partial class Drawable
		{

			// aapt resource value: 0x7F080000
			public const int BadgeBath = 2131230720;

			// aapt resource value: 0x7F080001
			public const int BadgeElectric = 2131230721;

			// aapt resource value: 0x7F080002
			public const int BadgeGeneric = 2131230722;

			// aapt resource value: 0x7F080003
			public const int BadgeLeaks = 2131230723;

			// aapt resource value: 0x7F080004
			public const int BadgeLockout = 2131230724;

			// aapt resource value: 0x7F080005
			public const int RefreshiconActive = 2131230725;

			// aapt resource value: 0x7F080006
			public const int RefreshiconNormal = 2131230726;

			// aapt resource value: 0x7F080007
			public const int ScheduleCopyNew = 2131230727;

			// aapt resource value: 0x7F080008
			public const int ScheduleDelete = 2131230728;

			// aapt resource value: 0x7F080009
			public const int carbon_blue = 2131230729;

			// aapt resource value: 0x7F08000A
			public const int carbon_darkblue = 2131230730;

			// aapt resource value: 0x7F08000B
			public const int carbon_grey = 2131230731;

			// aapt resource value: 0x7F08000C
			public const int carbon_mediumpurple = 2131230732;

			// aapt resource value: 0x7F08000D
			public const int carbon_orange = 2131230733;

			// aapt resource value: 0x7F08000E
			public const int carbon_purple = 2131230734;

			// aapt resource value: 0x7F08000F
			public const int carbon_tag_blue = 2131230735;

			// aapt resource value: 0x7F080010
			public const int carbon_tag_blue_darkblue = 2131230736;

			// aapt resource value: 0x7F080011
			public const int carbon_tag_blue_mediumpurple = 2131230737;

			// aapt resource value: 0x7F080012
			public const int carbon_tag_blue_orange = 2131230738;

			// aapt resource value: 0x7F080013
			public const int carbon_tag_blue_purple = 2131230739;

			// aapt resource value: 0x7F080014
			public const int carbon_tag_darkblue = 2131230740;

			// aapt resource value: 0x7F080015
			public const int carbon_tag_darkblue_blue = 2131230741;

			// aapt resource value: 0x7F080016
			public const int carbon_tag_darkblue_mediumpurple = 2131230742;

			// aapt resource value: 0x7F080017
			public const int carbon_tag_darkblue_orange = 2131230743;

			// aapt resource value: 0x7F080018
			public const int carbon_tag_darkblue_purple = 2131230744;

			// aapt resource value: 0x7F080019
			public const int carbon_tag_grey = 2131230745;

			// aapt resource value: 0x7F08001A
			public const int carbon_tag_mediumpurple = 2131230746;

			// aapt resource value: 0x7F08001B
			public const int carbon_tag_mediumpurple_blue = 2131230747;

			// aapt resource value: 0x7F08001C
			public const int carbon_tag_mediumpurple_darkblue = 2131230748;

			// aapt resource value: 0x7F08001D
			public const int carbon_tag_mediumpurple_orange = 2131230749;

			// aapt resource value: 0x7F08001E
			public const int carbon_tag_mediumpurple_purple = 2131230750;

			// aapt resource value: 0x7F08001F
			public const int carbon_tag_orange = 2131230751;

			// aapt resource value: 0x7F080020
			public const int carbon_tag_orange_blue = 2131230752;

			// aapt resource value: 0x7F080021
			public const int carbon_tag_orange_darkblue = 2131230753;

			// aapt resource value: 0x7F080022
			public const int carbon_tag_orange_mediumpurple = 2131230754;

			// aapt resource value: 0x7F080023
			public const int carbon_tag_orange_purple = 2131230755;

			// aapt resource value: 0x7F080024
			public const int carbon_tag_purple = 2131230756;

			// aapt resource value: 0x7F080025
			public const int carbon_tag_purple_blue = 2131230757;

			// aapt resource value: 0x7F080026
			public const int carbon_tag_purple_darkblue = 2131230758;

			// aapt resource value: 0x7F080027
			public const int carbon_tag_purple_mediumpurple = 2131230759;

			// aapt resource value: 0x7F080028
			public const int carbon_tag_purple_orange = 2131230760;

			// aapt resource value: 0x7F080029
			public const int content_holder_page_indicator_disabled_frame = 2131230761;

			// aapt resource value: 0x7F08002A
			public const int content_holder_page_indicator_frame = 2131230762;

			// aapt resource value: 0x7F08002B
			public const int demo_camera_1 = 2131230763;

			// aapt resource value: 0x7F08002C
			public const int demo_camera_living_room_outside = 2131230764;

			// aapt resource value: 0x7F08002D
			public const int editIcon = 2131230765;

			// aapt resource value: 0x7F08002E
			public const int fallback_notification_icon = 2131230766;

			// aapt resource value: 0x7F08002F
			public const int filled_location_filled_building48_px = 2131230767;

			// aapt resource value: 0x7F080030
			public const int filled_location_home48_px = 2131230768;

			// aapt resource value: 0x7F080031
			public const int guest_cabin = 2131230769;

			// aapt resource value: 0x7F080032
			public const int homesystem_mode_active = 2131230770;

			// aapt resource value: 0x7F080033
			public const int homesystem_mode_inactive = 2131230771;

			// aapt resource value: 0x7F080034
			public const int ic_blue_tiny_oval = 2131230772;

			// aapt resource value: 0x7F080035
			public const int ic_boton_well_black_w = 2131230773;

			// aapt resource value: 0x7F080036
			public const int ic_boton_well_blue_w = 2131230774;

			// aapt resource value: 0x7F080037
			public const int ic_boton_well_cyan_w = 2131230775;

			// aapt resource value: 0x7F080038
			public const int ic_boton_well_frost_w = 2131230776;

			// aapt resource value: 0x7F080039
			public const int ic_boton_well_orange_w = 2131230777;

			// aapt resource value: 0x7F08003A
			public const int ic_boton_well_red_w = 2131230778;

			// aapt resource value: 0x7F08003B
			public const int ic_boton_well_white_w = 2131230779;

			// aapt resource value: 0x7F08003C
			public const int ic_boton_well_yellow_w = 2131230780;

			// aapt resource value: 0x7F08003D
			public const int ic_chevron = 2131230781;

			// aapt resource value: 0x7F08003E
			public const int ic_comfort_con_offline = 2131230782;

			// aapt resource value: 0x7F08003F
			public const int ic_comfort_con_online = 2131230783;

			// aapt resource value: 0x7F080040
			public const int ic_expandable_row_arrow_down = 2131230784;

			// aapt resource value: 0x7F080041
			public const int ic_expandable_row_arrow_up = 2131230785;

			// aapt resource value: 0x7F080042
			public const int ic_gray_tiny_oval = 2131230786;

			// aapt resource value: 0x7F080043
			public const int ic_notification = 2131230787;

			// aapt resource value: 0x7F080044
			public const int ic_placeholder = 2131230788;

			// aapt resource value: 0x7F080045
			public const int ic_refresh_line_flip1 = 2131230789;

			// aapt resource value: 0x7F080046
			public const int ic_refresh_line_flip2 = 2131230790;

			// aapt resource value: 0x7F080047
			public const int ic_secure_not_ready = 2131230791;

			// aapt resource value: 0x7F080048
			public const int ic_secure_off = 2131230792;

			// aapt resource value: 0x7F080049
			public const int ic_secure_on = 2131230793;

			// aapt resource value: 0x7F08004A
			public const int ic_straight_arrow = 2131230794;

			// aapt resource value: 0x7F08004B
			public const int icn_menu_cleaning_sanitation_g = 2131230795;

			// aapt resource value: 0x7F08004C
			public const int icn_menu_cleaning_sanitation_white = 2131230796;

			// aapt resource value: 0x7F08004D
			public const int icn_menu_energy_g = 2131230797;

			// aapt resource value: 0x7F08004E
			public const int icn_menu_energy_white = 2131230798;

			// aapt resource value: 0x7F08004F
			public const int icn_menu_food_icon_g = 2131230799;

			// aapt resource value: 0x7F080050
			public const int icn_menu_laundry_g = 2131230800;

			// aapt resource value: 0x7F080051
			public const int icn_menu_linen_g = 2131230801;

			// aapt resource value: 0x7F080052
			public const int icn_menu_linen_white = 2131230802;

			// aapt resource value: 0x7F080053
			public const int icn_menu_location = 2131230803;

			// aapt resource value: 0x7F080054
			public const int icn_menu_login = 2131230804;

			// aapt resource value: 0x7F080055
			public const int icn_selected_menu = 2131230805;

			// aapt resource value: 0x7F080056
			public const int icn_selected_menu_food = 2131230806;

			// aapt resource value: 0x7F080057
			public const int icn_selected_menu_laundry = 2131230807;

			// aapt resource value: 0x7F080058
			public const int icn_selected_menu_login = 2131230808;

			// aapt resource value: 0x7F080059
			public const int icon_iq3_w = 2131230809;

			// aapt resource value: 0x7F08005A
			public const int location_quick_action_away_icon_small = 2131230810;

			// aapt resource value: 0x7F08005B
			public const int location_quick_action_custom_icon_small = 2131230811;

			// aapt resource value: 0x7F08005C
			public const int location_quick_action_day_off_icon_small = 2131230812;

			// aapt resource value: 0x7F08005D
			public const int location_quick_action_economy_icon_small = 2131230813;

			// aapt resource value: 0x7F08005E
			public const int location_quick_action_heating_off_icon_small = 2131230814;

			// aapt resource value: 0x7F08005F
			public const int location_quick_action_still_nothing_selected_icon_small = 2131230815;

			// aapt resource value: 0x7F080060
			public const int noman_blue = 2131230816;

			// aapt resource value: 0x7F080061
			public const int noman_darkblue = 2131230817;

			// aapt resource value: 0x7F080062
			public const int noman_grey = 2131230818;

			// aapt resource value: 0x7F080063
			public const int noman_mediumpurple = 2131230819;

			// aapt resource value: 0x7F080064
			public const int noman_orange = 2131230820;

			// aapt resource value: 0x7F080065
			public const int noman_purple = 2131230821;

			// aapt resource value: 0x7F080066
			public const int pauseButton = 2131230822;

			// aapt resource value: 0x7F080067
			public const int playButton = 2131230823;

			// aapt resource value: 0x7F080068
			public const int qa_armed_state = 2131230824;

			// aapt resource value: 0x7F080069
			public const int qa_disarmed_state = 2131230825;

			// aapt resource value: 0x7F08006A
			public const int qa_max_power = 2131230826;

			// aapt resource value: 0x7F08006B
			public const int qa_min_power = 2131230827;

			// aapt resource value: 0x7F08006C
			public const int qa_unlock_door = 2131230828;

			// aapt resource value: 0x7F08006D
			public const int roundedge = 2131230829;

			// aapt resource value: 0x7F08006E
			public const int roundedgeerror = 2131230830;

			// aapt resource value: 0x7F08006F
			public const int saveddeletebutton = 2131230831;

			// aapt resource value: 0x7F080070
			public const int selectable_button_with_icon_disabled = 2131230832;

			// aapt resource value: 0x7F080071
			public const int selectable_button_with_icon_selected = 2131230833;

			// aapt resource value: 0x7F080072
			public const int selectable_button_with_icon_unselected = 2131230834;

			// aapt resource value: 0x7F080073
			public const int selected_dot = 2131230835;

			// aapt resource value: 0x7F080074
			public const int tick_grey = 2131230836;

			// aapt resource value: 0x7F080075
			public const int tick_purple = 2131230837;

			// aapt resource value: 0x7F080076
			public const int tight_comfort_icon_blue = 2131230838;

			// aapt resource value: 0x7F080077
			public const int tight_comfort_icon_grey = 2131230839;

			// aapt resource value: 0x7F080078
			public const int tight_properties_icon_blue = 2131230840;

			// aapt resource value: 0x7F080079
			public const int tight_properties_icon_grey = 2131230841;

			// aapt resource value: 0x7F08007A
			public const int tight_security_icon_blue = 2131230842;

			// aapt resource value: 0x7F08007B
			public const int tight_security_icon_grey = 2131230843;

			// aapt resource value: 0x7F08007C
			public const int tight_weather_icon_blue = 2131230844;

			// aapt resource value: 0x7F08007D
			public const int tight_weather_icon_grey = 2131230845;

			// aapt resource value: 0x7F08007E
			public const int unselected_dot = 2131230846;

			// aapt resource value: 0x7F08007F
			public const int zone_image_bg_shape = 2131230847;

			// aapt resource value: 0x7F080080
			public const int zone_image_silenced_bg_shape = 2131230848;

			static Drawable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Drawable()
			{
			}
		}

		public partial class Id
		{

			// aapt resource value: 0x7F090000
			public const int AcceptAcceptButton = 2131296256;

			// aapt resource value: 0x7F090001
			public const int AddressLabel = 2131296257;

			// aapt resource value: 0x7F090002
			public const int CancelChangesImage = 2131296258;

			// aapt resource value: 0x7F090003
			public const int CountryTextView = 2131296259;

			// aapt resource value: 0x7F090004
			public const int EulaWebView = 2131296260;

			// aapt resource value: 0x7F090005
			public const int LblCurrentLocation = 2131296261;

			// aapt resource value: 0x7F090006
			public const int LblDetailsText = 2131296262;

			// aapt resource value: 0x7F090007
			public const int LblLeftMenuSeparator = 2131296263;

			// aapt resource value: 0x7F090008
			public const int LblMenuItem = 2131296264;

			// aapt resource value: 0x7F090009
			public const int LblSectionTitle = 2131296265;

			// aapt resource value: 0x7F09000A
			public const int LblText = 2131296266;

			// aapt resource value: 0x7F09000B
			public const int LblTitle = 2131296267;

			// aapt resource value: 0x7F09000C
			public const int Line3EditText = 2131296268;

			// aapt resource value: 0x7F09000D
			public const int LoginDemo = 2131296269;

			// aapt resource value: 0x7F09000E
			public const int LoginHelp = 2131296270;

			// aapt resource value: 0x7F09000F
			public const int LoginHoneywellLogo = 2131296271;

			// aapt resource value: 0x7F090010
			public const int MenuIcon = 2131296272;

			// aapt resource value: 0x7F090011
			public const int NAGradientView = 2131296273;

			// aapt resource value: 0x7F090012
			public const int PasswordEditText = 2131296274;

			// aapt resource value: 0x7F090013
			public const int PasswordReset = 2131296275;

			// aapt resource value: 0x7F090014
			public const int QuickActionListView = 2131296276;

			// aapt resource value: 0x7F090015
			public const int RecordingsListViewEmptyStateSubTitle = 2131296277;

			// aapt resource value: 0x7F090016
			public const int RecordingsListViewEmptyStateTitle = 2131296278;

			// aapt resource value: 0x7F090017
			public const int RejectAcceptButton = 2131296279;

			// aapt resource value: 0x7F090018
			public const int RoomListView = 2131296280;

			// aapt resource value: 0x7F090019
			public const int SaveChangesImage = 2131296281;

			// aapt resource value: 0x7F09001A
			public const int TargetTempField = 2131296282;

			// aapt resource value: 0x7F09001B
			public const int TargetTempLabel = 2131296283;

			// aapt resource value: 0x7F09001C
			public const int UserSettingsTitle = 2131296284;

			// aapt resource value: 0x7F09001D
			public const int UsernameEditInvalidMessage = 2131296285;

			// aapt resource value: 0x7F09001E
			public const int UsernameEditText = 2131296286;

			// aapt resource value: 0x7F09001F
			public const int ZoneIntroTemperatureGradientView = 2131296287;

			// aapt resource value: 0x7F090020
			public const int aboutButtonInformationDesc = 2131296288;

			// aapt resource value: 0x7F090021
			public const int aboutInformation = 2131296289;

			// aapt resource value: 0x7F090022
			public const int about_box_title = 2131296290;

			// aapt resource value: 0x7F090023
			public const int about_box_title2 = 2131296291;

			// aapt resource value: 0x7F090024
			public const int account_details_tile = 2131296292;

			// aapt resource value: 0x7F090025
			public const int actionbarLayout = 2131296293;

			// aapt resource value: 0x7F090026
			public const int alerts_system_day_label = 2131296294;

			// aapt resource value: 0x7F090027
			public const int alerts_system_description = 2131296295;

			// aapt resource value: 0x7F090028
			public const int alerts_system_time = 2131296296;

			// aapt resource value: 0x7F090029
			public const int alerts_system_title = 2131296297;

			// aapt resource value: 0x7F09002A
			public const int backTitleText = 2131296298;

			// aapt resource value: 0x7F09002B
			public const int back_button = 2131296299;

			// aapt resource value: 0x7F09002C
			public const int banner_layout = 2131296300;

			// aapt resource value: 0x7F09002D
			public const int block_title = 2131296301;

			// aapt resource value: 0x7F09002E
			public const int btnAlwaysOff = 2131296302;

			// aapt resource value: 0x7F09002F
			public const int btnHotWaterOff = 2131296303;

			// aapt resource value: 0x7F090030
			public const int btnHotWaterOn = 2131296304;

			// aapt resource value: 0x7F090031
			public const int btnHotWaterSwitch = 2131296305;

			// aapt resource value: 0x7F090032
			public const int btnSave = 2131296306;

			// aapt resource value: 0x7F090033
			public const int btnSetRoomTemperature = 2131296307;

			// aapt resource value: 0x7F090034
			public const int btn_back_arrow = 2131296308;

			// aapt resource value: 0x7F090035
			public const int btn_close = 2131296309;

			// aapt resource value: 0x7F090036
			public const int btn_got_it = 2131296310;

			// aapt resource value: 0x7F090037
			public const int buildingIcon = 2131296311;

			// aapt resource value: 0x7F090038
			public const int buildingNameLabel = 2131296312;

			// aapt resource value: 0x7F090039
			public const int buttonHelp = 2131296313;

			// aapt resource value: 0x7F09003A
			public const int buttonInstallSystem = 2131296314;

			// aapt resource value: 0x7F09003B
			public const int buttonInstallation = 2131296315;

			// aapt resource value: 0x7F09003C
			public const int buttonMoreInformation = 2131296316;

			// aapt resource value: 0x7F09003D
			public const int buttonRetry = 2131296317;

			// aapt resource value: 0x7F09003E
			public const int buttonSwitchPointDelete = 2131296318;

			// aapt resource value: 0x7F09003F
			public const int button_action = 2131296319;

			// aapt resource value: 0x7F090040
			public const int button_back = 2131296320;

			// aapt resource value: 0x7F090041
			public const int button_header_close = 2131296321;

			// aapt resource value: 0x7F090042
			public const int button_save_changes = 2131296322;

			// aapt resource value: 0x7F090043
			public const int calendar_view = 2131296323;

			// aapt resource value: 0x7F090044
			public const int camera_roll_title_indicator = 2131296324;

			// aapt resource value: 0x7F090045
			public const int camera_swipeRefreshLayout = 2131296325;

			// aapt resource value: 0x7F090046
			public const int cameras_no_snapshot_text = 2131296326;

			// aapt resource value: 0x7F090047
			public const int cameras_snapshot_border = 2131296327;

			// aapt resource value: 0x7F090048
			public const int cameras_view_camera_status = 2131296328;

			// aapt resource value: 0x7F090049
			public const int cameras_view_camera_time = 2131296329;

			// aapt resource value: 0x7F09004A
			public const int cancel = 2131296330;

			// aapt resource value: 0x7F09004B
			public const int cancelButton = 2131296331;

			// aapt resource value: 0x7F09004C
			public const int caption_general_information = 2131296332;

			// aapt resource value: 0x7F09004D
			public const int caption_location_country = 2131296333;

			// aapt resource value: 0x7F09004E
			public const int caption_location_reference = 2131296334;

			// aapt resource value: 0x7F09004F
			public const int captured_alert_summary = 2131296335;

			// aapt resource value: 0x7F090050
			public const int captured_alert_title = 2131296336;

			// aapt resource value: 0x7F090051
			public const int captured_at_date = 2131296337;

			// aapt resource value: 0x7F090052
			public const int captured_by_name = 2131296338;

			// aapt resource value: 0x7F090053
			public const int climCheckEnvSelectBackImageView = 2131296339;

			// aapt resource value: 0x7F090054
			public const int climCheckEnvSelectLANTALIAAppURLTextView = 2131296340;

			// aapt resource value: 0x7F090055
			public const int climCheckEnvSelectLANTALIATitleTextView = 2131296341;

			// aapt resource value: 0x7F090056
			public const int climCheckEnvSelectStatusAPIMessageTextView = 2131296342;

			// aapt resource value: 0x7F090057
			public const int climCheckEnvSelectStatusAPIStatusTextView = 2131296343;

			// aapt resource value: 0x7F090059
			public const int climCheckEnvSelectStatusAPITitleTextView = 2131296345;

			// aapt resource value: 0x7F09005A
			public const int climCheckEnvSelectStatusAPIURLTextView = 2131296346;

			// aapt resource value: 0x7F09005B
			public const int climCheckEnvSelectStatusAppURLTextView = 2131296347;

			// aapt resource value: 0x7F09005C
			public const int climCheckEnvSelectStatusTitleTextView = 2131296348;

			// aapt resource value: 0x7F09005D
			public const int climCheckEnvSelectTCAPITitleTextView = 2131296349;

			// aapt resource value: 0x7F09005E
			public const int climCheckEnvSelectTCAPIURLTextView = 2131296350;

			// aapt resource value: 0x7F09005F
			public const int climCheckEnvSelectTCAppURLTextView = 2131296351;

			// aapt resource value: 0x7F090060
			public const int climCheckEnvSelectTCCAPITitleTextView = 2131296352;

			// aapt resource value: 0x7F090061
			public const int climCheckEnvSelectTCCAPIURLTextView = 2131296353;

			// aapt resource value: 0x7F090062
			public const int climCheckEnvSelectTCTitleTextView = 2131296354;

			// aapt resource value: 0x7F090063
			public const int climCheckEnvSelectedLANTALIAProdBtn = 2131296355;

			// aapt resource value: 0x7F090064
			public const int climCheckEnvSelectedLANTALIAStagingBtn = 2131296356;

			// aapt resource value: 0x7F090065
			public const int climCheckEnvSelectedStatusDevBtn = 2131296357;

			// aapt resource value: 0x7F090066
			public const int climCheckEnvSelectedStatusProdBtn = 2131296358;

			// aapt resource value: 0x7F090067
			public const int climCheckEnvSelectedStatusStagingBtn = 2131296359;

			// aapt resource value: 0x7F090068
			public const int climCheckEnvSelectedTCCQABtn = 2131296360;

			// aapt resource value: 0x7F090069
			public const int climCheckEnvSelectedTCProdBtn = 2131296361;

			// aapt resource value: 0x7F09006A
			public const int climCheckEnvSelectedTCQABtn = 2131296362;

			// aapt resource value: 0x7F09006B
			public const int climCheckEnvSelectedTCStagingBtn = 2131296363;

			// aapt resource value: 0x7F09006C
			public const int climDialogCloseImageView = 2131296364;

			// aapt resource value: 0x7F09006D
			public const int comfort_cool_button = 2131296365;

			// aapt resource value: 0x7F09006E
			public const int comfort_heat_button = 2131296366;

			// aapt resource value: 0x7F09006F
			public const int commonControls = 2131296367;

			// aapt resource value: 0x7F090070
			public const int confirm_pin = 2131296368;

			// aapt resource value: 0x7F090071
			public const int containerViewHotWaterSetting = 2131296369;

			// aapt resource value: 0x7F090072
			public const int containerViewSetUntil = 2131296370;

			// aapt resource value: 0x7F090073
			public const int content = 2131296371;

			// aapt resource value: 0x7F090074
			public const int content_frame = 2131296372;

			// aapt resource value: 0x7F090075
			public const int coolTempRegion = 2131296373;

			// aapt resource value: 0x7F090076
			public const int coolWheelLayout = 2131296374;

			// aapt resource value: 0x7F090077
			public const int coolWheelSelect = 2131296375;

			// aapt resource value: 0x7F090078
			public const int current_humidity_mode = 2131296376;

			// aapt resource value: 0x7F090079
			public const int current_pin = 2131296377;

			// aapt resource value: 0x7F09007A
			public const int current_temp_mode = 2131296378;

			// aapt resource value: 0x7F09007B
			public const int dashboardBindingCameraGridView = 2131296379;

			// aapt resource value: 0x7F09007C
			public const int dashboardBindingCameraGridViewMore = 2131296380;

			// aapt resource value: 0x7F09007D
			public const int dashboardBindingCameraGridViewTitle = 2131296381;

			// aapt resource value: 0x7F09007E
			public const int dashboardBindingSecurityGridView = 2131296382;

			// aapt resource value: 0x7F09007F
			public const int dashboardBindingSecurityGridViewTitle = 2131296383;

			// aapt resource value: 0x7F090080
			public const int dayTV = 2131296384;

			// aapt resource value: 0x7F090081
			public const int descriptionTV = 2131296385;

			// aapt resource value: 0x7F090082
			public const int detail = 2131296386;

			// aapt resource value: 0x7F090083
			public const int drawer_layout = 2131296387;

			// aapt resource value: 0x7F090084
			public const int editViewHomeSystemMode1 = 2131296388;

			// aapt resource value: 0x7F090085
			public const int editViewHomeSystemMode2 = 2131296389;

			// aapt resource value: 0x7F090086
			public const int editViewHomeSystemMode3 = 2131296390;

			// aapt resource value: 0x7F090087
			public const int entry_location_name = 2131296391;

			// aapt resource value: 0x7F090088
			public const int entry_location_reference = 2131296392;

			// aapt resource value: 0x7F090089
			public const int errorControlsLayout = 2131296393;

			// aapt resource value: 0x7F09008A
			public const int errorDescriptionThreeText = 2131296394;

			// aapt resource value: 0x7F09008B
			public const int errorDescriptionTwoText = 2131296395;

			// aapt resource value: 0x7F09008C
			public const int errorMessageContainer = 2131296396;

			// aapt resource value: 0x7F09008D
			public const int errorTitleText = 2131296397;

			// aapt resource value: 0x7F09008E
			public const int exitButton = 2131296398;

			// aapt resource value: 0x7F09008F
			public const int fileVideo = 2131296399;

			// aapt resource value: 0x7F090090
			public const int fl_temperature_gradient = 2131296400;

			// aapt resource value: 0x7F090091
			public const int flyoutLayout = 2131296401;

			// aapt resource value: 0x7F090092
			public const int forecastSummary = 2131296402;

			// aapt resource value: 0x7F090093
			public const int forecastTitle = 2131296403;

			// aapt resource value: 0x7F090094
			public const int forecast_day_name_label = 2131296404;

			// aapt resource value: 0x7F090095
			public const int forecast_day_temperature_high_temp = 2131296405;

			// aapt resource value: 0x7F090096
			public const int forecast_day_temperature_low_temp = 2131296406;

			// aapt resource value: 0x7F090097
			public const int grid = 2131296407;

			// aapt resource value: 0x7F090098
			public const int header_title = 2131296408;

			// aapt resource value: 0x7F090099
			public const int heading_title = 2131296409;

			// aapt resource value: 0x7F09009A
			public const int heatTempRegion = 2131296410;

			// aapt resource value: 0x7F09009B
			public const int heatWheelLayout = 2131296411;

			// aapt resource value: 0x7F09009C
			public const int heatWheelSelect = 2131296412;

			// aapt resource value: 0x7F09009D
			public const int heating_off_button = 2131296413;

			// aapt resource value: 0x7F09009E
			public const int help = 2131296414;

			// aapt resource value: 0x7F09009F
			public const int highTempDegreeTV = 2131296415;

			// aapt resource value: 0x7F0900A0
			public const int highTempTV = 2131296416;

			// aapt resource value: 0x7F0900A1
			public const int holiday_mode_system_mode = 2131296417;

			// aapt resource value: 0x7F0900A2
			public const int homeSystemContainer = 2131296418;

			// aapt resource value: 0x7F0900A3
			public const int icons_grid = 2131296419;

			// aapt resource value: 0x7F0900A4
			public const int imageViewLogo = 2131296420;

			// aapt resource value: 0x7F0900A5
			public const int indicator = 2131296421;

			// aapt resource value: 0x7F0900A6
			public const int item = 2131296422;

			// aapt resource value: 0x7F0900A7
			public const int label = 2131296423;

			// aapt resource value: 0x7F0900A8
			public const int layoutContentError = 2131296424;

			// aapt resource value: 0x7F0900A9
			public const int layout_title = 2131296425;

			// aapt resource value: 0x7F0900AA
			public const int leftArrowImage = 2131296426;

			// aapt resource value: 0x7F0900AB
			public const int leftMenuContainer = 2131296427;

			// aapt resource value: 0x7F0900AC
			public const int leftMenuMenuList = 2131296428;

			// aapt resource value: 0x7F0900AD
			public const int left_drawer_frame = 2131296429;

			// aapt resource value: 0x7F0900AE
			public const int legalToolbarTitleText = 2131296430;

			// aapt resource value: 0x7F0900AF
			public const int listView1 = 2131296431;

			// aapt resource value: 0x7F0900B0
			public const int list_settings_security_camera_order = 2131296432;

			// aapt resource value: 0x7F0900B1
			public const int listview = 2131296433;

			// aapt resource value: 0x7F0900B2
			public const int loading_spinner = 2131296434;

			// aapt resource value: 0x7F0900B3
			public const int log_out_button = 2131296435;

			// aapt resource value: 0x7F0900B4
			public const int logged_already = 2131296436;

			// aapt resource value: 0x7F0900B5
			public const int loginSecurityFooterText = 2131296437;

			// aapt resource value: 0x7F0900B6
			public const int logoutBtn = 2131296438;

			// aapt resource value: 0x7F0900B7
			public const int logoutButton = 2131296439;

			// aapt resource value: 0x7F0900B8
			public const int lowTempDegreeTV = 2131296440;

			// aapt resource value: 0x7F0900B9
			public const int lowTempTV = 2131296441;

			// aapt resource value: 0x7F0900BA
			public const int mainOverlayFrame = 2131296442;

			// aapt resource value: 0x7F0900BB
			public const int main_content = 2131296443;

			// aapt resource value: 0x7F0900BC
			public const int main_header = 2131296444;

			// aapt resource value: 0x7F0900BD
			public const int marketingLinkButton = 2131296445;

			// aapt resource value: 0x7F0900BE
			public const int maxTempTextView = 2131296446;

			// aapt resource value: 0x7F0900BF
			public const int menuListView = 2131296447;

			// aapt resource value: 0x7F0900C0
			public const int messageTextView = 2131296448;

			// aapt resource value: 0x7F0900C1
			public const int message_feed_header_list_item_text = 2131296449;

			// aapt resource value: 0x7F0900C2
			public const int message_feed_item_action = 2131296450;

			// aapt resource value: 0x7F0900C3
			public const int message_feed_item_historical_temperature = 2131296451;

			// aapt resource value: 0x7F0900C4
			public const int message_feed_item_title = 2131296452;

			// aapt resource value: 0x7F0900C5
			public const int message_feed_item_zone_temperature = 2131296453;

			// aapt resource value: 0x7F0900C6
			public const int middleGradientTemperatureList = 2131296454;

			// aapt resource value: 0x7F0900C7
			public const int middleGradientTemperatureList2 = 2131296455;

			// aapt resource value: 0x7F0900C8
			public const int minTempTextView = 2131296456;

			// aapt resource value: 0x7F0900C9
			public const int more_options_textView = 2131296457;

			// aapt resource value: 0x7F0900CA
			public const int my_gridV = 2131296458;

			// aapt resource value: 0x7F0900CB
			public const int my_list = 2131296459;

			// aapt resource value: 0x7F0900CC
			public const int name = 2131296460;

			// aapt resource value: 0x7F0900CD
			public const int new_pin = 2131296461;

			// aapt resource value: 0x7F0900CE
			public const int notifications_tile = 2131296462;

			// aapt resource value: 0x7F0900CF
			public const int overlayFrame = 2131296463;

			// aapt resource value: 0x7F0900D0
			public const int pageIndicator = 2131296464;

			// aapt resource value: 0x7F0900D1
			public const int page_indicator_container = 2131296465;

			// aapt resource value: 0x7F0900D2
			public const int page_title = 2131296466;

			// aapt resource value: 0x7F0900D3
			public const int pager = 2131296467;

			// aapt resource value: 0x7F0900D4
			public const int pager_view_footer = 2131296468;

			// aapt resource value: 0x7F0900D5
			public const int popup_day_button_item_round_text = 2131296469;

			// aapt resource value: 0x7F0900D6
			public const int popup_day_button_listview = 2131296470;

			// aapt resource value: 0x7F0900D7
			public const int popup_day_icon = 2131296471;

			// aapt resource value: 0x7F0900D8
			public const int popup_save = 2131296472;

			// aapt resource value: 0x7F0900D9
			public const int popup_weekly_instruction_textview = 2131296473;

			// aapt resource value: 0x7F0900DA
			public const int popup_weekly_title_textview = 2131296474;

			// aapt resource value: 0x7F0900DB
			public const int privacy_header = 2131296475;

			// aapt resource value: 0x7F0900DC
			public const int progressBarEula = 2131296476;

			// aapt resource value: 0x7F0900DD
			public const int quickActionMenu = 2131296477;

			// aapt resource value: 0x7F0900DE
			public const int quick_action_armed_container = 2131296478;

			// aapt resource value: 0x7F0900DF
			public const int quick_action_disarmed_container = 2131296479;

			// aapt resource value: 0x7F0900E0
			public const int quick_action_icon = 2131296480;

			// aapt resource value: 0x7F0900E1
			public const int quick_action_partially_armed_container = 2131296481;

			// aapt resource value: 0x7F0900E2
			public const int quick_action_section_description = 2131296482;

			// aapt resource value: 0x7F0900E3
			public const int quick_action_section_title = 2131296483;

			// aapt resource value: 0x7F0900E4
			public const int quickactionview_listView = 2131296484;

			// aapt resource value: 0x7F0900E5
			public const int recording_detail_camera_roll_grid_view = 2131296485;

			// aapt resource value: 0x7F0900E6
			public const int recording_detail_date_text_view = 2131296486;

			// aapt resource value: 0x7F0900E7
			public const int recording_detail_zoomed_imageview = 2131296487;

			// aapt resource value: 0x7F0900E8
			public const int recording_list_date = 2131296488;

			// aapt resource value: 0x7F0900E9
			public const int recording_list_dropdown_arrow = 2131296489;

			// aapt resource value: 0x7F0900EA
			public const int recording_list_main_top = 2131296490;

			// aapt resource value: 0x7F0900EB
			public const int recording_list_page_name = 2131296491;

			// aapt resource value: 0x7F0900EC
			public const int recording_list_page_number = 2131296492;

			// aapt resource value: 0x7F0900ED
			public const int recording_list_toggle = 2131296493;

			// aapt resource value: 0x7F0900EE
			public const int recordings_list = 2131296494;

			// aapt resource value: 0x7F0900EF
			public const int recordings_list_item_image = 2131296495;

			// aapt resource value: 0x7F0900F0
			public const int resetBtn = 2131296496;

			// aapt resource value: 0x7F0900F1
			public const int rightMenuHeaderActivityFeedIconText = 2131296497;

			// aapt resource value: 0x7F0900F2
			public const int rightMenuHeaderActivityFeedRefresh = 2131296498;

			// aapt resource value: 0x7F0900F3
			public const int rightMenuHeaderAddress = 2131296499;

			// aapt resource value: 0x7F0900F4
			public const int right_drawer_frame = 2131296500;

			// aapt resource value: 0x7F0900F5
			public const int roomListPager = 2131296501;

			// aapt resource value: 0x7F0900F6
			public const int room_holder_view_pager = 2131296502;

			// aapt resource value: 0x7F0900F7
			public const int rootLayout = 2131296503;

			// aapt resource value: 0x7F0900F8
			public const int saveButton = 2131296504;

			// aapt resource value: 0x7F0900F9
			public const int saveButtonRegion = 2131296505;

			// aapt resource value: 0x7F0900FA
			public const int schedule_button = 2131296506;

			// aapt resource value: 0x7F0900FB
			public const int schedule_view_pager = 2131296507;

			// aapt resource value: 0x7F0900FC
			public const int search_icon = 2131296508;

			// aapt resource value: 0x7F0900FD
			public const int securityFragmentContainer = 2131296509;

			// aapt resource value: 0x7F0900FE
			public const int securityLoginButton = 2131296510;

			// aapt resource value: 0x7F0900FF
			public const int securityLoginField = 2131296511;

			// aapt resource value: 0x7F090100
			public const int securityLoginLabel = 2131296512;

			// aapt resource value: 0x7F090101
			public const int securityLoginPasscodeField = 2131296513;

			// aapt resource value: 0x7F090102
			public const int securityLoginPasscodeLabel = 2131296514;

			// aapt resource value: 0x7F090103
			public const int security_recordings_item_image = 2131296515;

			// aapt resource value: 0x7F090104
			public const int securityrecordingslist_header_title = 2131296516;

			// aapt resource value: 0x7F090105
			public const int selected_menu_navigate_home_holder = 2131296517;

			// aapt resource value: 0x7F090106
			public const int setButton = 2131296518;

			// aapt resource value: 0x7F090107
			public const int setPermanent = 2131296519;

			// aapt resource value: 0x7F090108
			public const int setRoomTemperatureCaption = 2131296520;

			// aapt resource value: 0x7F090109
			public const int setTempPrompt = 2131296521;

			// aapt resource value: 0x7F09010A
			public const int setTempWidget = 2131296522;

			// aapt resource value: 0x7F09010B
			public const int setTemperatureWidget = 2131296523;

			// aapt resource value: 0x7F09010C
			public const int setTemperature_tempGradientView = 2131296524;

			// aapt resource value: 0x7F09010D
			public const int setUntilTime = 2131296525;

			// aapt resource value: 0x7F09010E
			public const int setUntilTimeFrame = 2131296526;

			// aapt resource value: 0x7F09010F
			public const int setUntilTimeTitle = 2131296527;

			// aapt resource value: 0x7F090110
			public const int set_until_minus = 2131296528;

			// aapt resource value: 0x7F090111
			public const int set_until_modal_confirm_button = 2131296529;

			// aapt resource value: 0x7F090112
			public const int set_until_modal_ok_button = 2131296530;

			// aapt resource value: 0x7F090113
			public const int set_until_picker = 2131296531;

			// aapt resource value: 0x7F090114
			public const int set_until_plus = 2131296532;

			// aapt resource value: 0x7F090115
			public const int setpoint_no_item_layout = 2131296533;

			// aapt resource value: 0x7F090116
			public const int settingsBackButton = 2131296534;

			// aapt resource value: 0x7F090117
			public const int settingsTitleText = 2131296535;

			// aapt resource value: 0x7F090118
			public const int settings_comfort_alert_time_comm_lost = 2131296536;

			// aapt resource value: 0x7F090119
			public const int settings_comfort_alert_time_comm_task_failure = 2131296537;

			// aapt resource value: 0x7F09011A
			public const int settings_comfort_alert_time_evohome_comm_lost = 2131296538;

			// aapt resource value: 0x7F09011B
			public const int settings_comfort_alert_time_label_comm_lost = 2131296539;

			// aapt resource value: 0x7F09011C
			public const int settings_comfort_alert_time_label_comm_task_failure = 2131296540;

			// aapt resource value: 0x7F09011D
			public const int settings_comfort_alert_time_label_evohome_comm_lost = 2131296541;

			// aapt resource value: 0x7F09011E
			public const int settings_comfort_alert_time_label_thermostat_alert = 2131296542;

			// aapt resource value: 0x7F09011F
			public const int settings_comfort_alert_time_thermostat_alert = 2131296543;

			// aapt resource value: 0x7F090120
			public const int settings_comfort_alert_times_heading = 2131296544;

			// aapt resource value: 0x7F090121
			public const int settings_comfort_title = 2131296545;

			// aapt resource value: 0x7F090122
			public const int settings_comfort_title_hide = 2131296546;

			// aapt resource value: 0x7F090123
			public const int settings_security_camera_order_edit_button_save = 2131296547;

			// aapt resource value: 0x7F090124
			public const int settings_security_camera_order_list_item_text = 2131296548;

			// aapt resource value: 0x7F090125
			public const int settings_security_camera_order_title_text_view = 2131296549;

			// aapt resource value: 0x7F090126
			public const int settings_tile = 2131296550;

			// aapt resource value: 0x7F090127
			public const int share_security_activityFeedImage = 2131296551;

			// aapt resource value: 0x7F090128
			public const int showRoomTargetTemperature = 2131296552;

			// aapt resource value: 0x7F090129
			public const int showRoomTemperature = 2131296553;

			// aapt resource value: 0x7F09012A
			public const int single_zone_set_room_temperature = 2131296554;

			// aapt resource value: 0x7F09012B
			public const int smart_connection_energy_savings_section_description = 2131296555;

			// aapt resource value: 0x7F09012C
			public const int smart_connection_energy_savings_section_title = 2131296556;

			// aapt resource value: 0x7F09012D
			public const int smart_connection_safety_connection_section_description = 2131296557;

			// aapt resource value: 0x7F09012E
			public const int smart_connection_safety_connection_section_title = 2131296558;

			// aapt resource value: 0x7F09012F
			public const int smart_connection_tile = 2131296559;

			// aapt resource value: 0x7F090130
			public const int smart_connection_view_header_close_icon = 2131296560;

			// aapt resource value: 0x7F090131
			public const int smart_connection_view_header_title = 2131296561;

			// aapt resource value: 0x7F090132
			public const int string_picker_dialog = 2131296562;

			// aapt resource value: 0x7F090133
			public const int supportLinkButton = 2131296563;

			// aapt resource value: 0x7F090134
			public const int swipeRefreshLayout = 2131296564;

			// aapt resource value: 0x7F090135
			public const int switchColCircuit = 2131296565;

			// aapt resource value: 0x7F090136
			public const int switch_mode_system_mode = 2131296566;

			// aapt resource value: 0x7F090137
			public const int tab1 = 2131296567;

			// aapt resource value: 0x7F090138
			public const int tab2 = 2131296568;

			// aapt resource value: 0x7F090139
			public const int tab3 = 2131296569;

			// aapt resource value: 0x7F09013A
			public const int tabhost = 2131296570;

			// aapt resource value: 0x7F09013B
			public const int table_content = 2131296571;

			// aapt resource value: 0x7F09013C
			public const int tempColonView = 2131296572;

			// aapt resource value: 0x7F09013D
			public const int tempCurrentInsideTemp = 2131296573;

			// aapt resource value: 0x7F09013E
			public const int tempDescription = 2131296574;

			// aapt resource value: 0x7F09013F
			public const int tempNormalSetPoint = 2131296575;

			// aapt resource value: 0x7F090140
			public const int tempNormalSetPointLbl = 2131296576;

			// aapt resource value: 0x7F090141
			public const int tempTextView = 2131296577;

			// aapt resource value: 0x7F090142
			public const int temperatureGadientView = 2131296578;

			// aapt resource value: 0x7F090143
			public const int temperatureGradientView = 2131296579;

			// aapt resource value: 0x7F090144
			public const int temperatureGradientView2 = 2131296580;

			// aapt resource value: 0x7F090145
			public const int temperatureGradientViewOff = 2131296581;

			// aapt resource value: 0x7F090146
			public const int temperatureGradientViewOn = 2131296582;

			// aapt resource value: 0x7F090147
			public const int temperatureTV = 2131296583;

			// aapt resource value: 0x7F090148
			public const int temperatureTitle = 2131296584;

			// aapt resource value: 0x7F090149
			public const int temperature_control_animated = 2131296585;

			// aapt resource value: 0x7F09014A
			public const int temperature_control_fragment_control = 2131296586;

			// aapt resource value: 0x7F09014B
			public const int temperature_transition_animation_container = 2131296587;

			// aapt resource value: 0x7F09014C
			public const int text = 2131296588;

			// aapt resource value: 0x7F09014D
			public const int textEndPresenceDateTime = 2131296589;

			// aapt resource value: 0x7F09014E
			public const int textHomeSystemIcon = 2131296590;

			// aapt resource value: 0x7F09014F
			public const int textLocationAddress = 2131296591;

			// aapt resource value: 0x7F090150
			public const int textName = 2131296592;

			// aapt resource value: 0x7F090151
			public const int textNextEventDescription = 2131296593;

			// aapt resource value: 0x7F090152
			public const int textResetTemperature = 2131296594;

			// aapt resource value: 0x7F090153
			public const int textStatusMetadataNote = 2131296595;

			// aapt resource value: 0x7F090154
			public const int textSwitchPoint = 2131296596;

			// aapt resource value: 0x7F090155
			public const int textSystemModeDescription = 2131296597;

			// aapt resource value: 0x7F090156
			public const int textView2 = 2131296598;

			// aapt resource value: 0x7F090157
			public const int textViewDhwOff = 2131296599;

			// aapt resource value: 0x7F090158
			public const int textViewDhwOn = 2131296600;

			// aapt resource value: 0x7F090159
			public const int textViewExplanation = 2131296601;

			// aapt resource value: 0x7F09015A
			public const int textViewHeader = 2131296602;

			// aapt resource value: 0x7F09015B
			public const int textViewSetUntil = 2131296603;

			// aapt resource value: 0x7F09015C
			public const int textViewSetUntilSetting = 2131296604;

			// aapt resource value: 0x7F09015D
			public const int textViewSetUntilTitle = 2131296605;

			// aapt resource value: 0x7F09015E
			public const int text_header_title = 2131296606;

			// aapt resource value: 0x7F09015F
			public const int timePickerUntilTime = 2131296607;

			// aapt resource value: 0x7F090160
			public const int timer_icon = 2131296608;

			// aapt resource value: 0x7F090161
			public const int title = 2131296609;

			// aapt resource value: 0x7F090162
			public const int titleImageView = 2131296610;

			// aapt resource value: 0x7F090163
			public const int titleMenu = 2131296611;

			// aapt resource value: 0x7F090164
			public const int titleSubtitle = 2131296612;

			// aapt resource value: 0x7F090165
			public const int titleTextView = 2131296613;

			// aapt resource value: 0x7F090166
			public const int title_label = 2131296614;

			// aapt resource value: 0x7F090167
			public const int toolBarGridView = 2131296615;

			// aapt resource value: 0x7F090168
			public const int toolbar = 2131296616;

			// aapt resource value: 0x7F090169
			public const int toolbar_notification_bell = 2131296617;

			// aapt resource value: 0x7F09016A
			public const int top = 2131296618;

			// aapt resource value: 0x7F09016B
			public const int topMenu_left = 2131296619;

			// aapt resource value: 0x7F09016C
			public const int topMenu_right = 2131296620;

			// aapt resource value: 0x7F09016D
			public const int tvHumidityValue = 2131296621;

			// aapt resource value: 0x7F09016E
			public const int tvPrecipitationValue = 2131296622;

			// aapt resource value: 0x7F09016F
			public const int tvTemperature = 2131296623;

			// aapt resource value: 0x7F090170
			public const int tvTitle = 2131296624;

			// aapt resource value: 0x7F090171
			public const int tvWindValue = 2131296625;

			// aapt resource value: 0x7F090172
			public const int tv_no_setpoint_desc = 2131296626;

			// aapt resource value: 0x7F090173
			public const int tv_no_setpoint_title = 2131296627;

			// aapt resource value: 0x7F090174
			public const int tv_setpoint_temp = 2131296628;

			// aapt resource value: 0x7F090175
			public const int tv_setpoint_time = 2131296629;

			// aapt resource value: 0x7F090176
			public const int tv_temperature_cool = 2131296630;

			// aapt resource value: 0x7F090177
			public const int tv_temperature_header_value = 2131296631;

			// aapt resource value: 0x7F090178
			public const int tv_temperature_heat = 2131296632;

			// aapt resource value: 0x7F090179
			public const int txtAlwaysOff = 2131296633;

			// aapt resource value: 0x7F09017A
			public const int txtAlwaysOff2 = 2131296634;

			// aapt resource value: 0x7F09017B
			public const int txtAlwaysOffDescription = 2131296635;

			// aapt resource value: 0x7F09017C
			public const int txtAlwaysOn = 2131296636;

			// aapt resource value: 0x7F09017D
			public const int txtAlwaysOn2 = 2131296637;

			// aapt resource value: 0x7F09017E
			public const int txtCurrentScheduleName = 2131296638;

			// aapt resource value: 0x7F09017F
			public const int txtEditSwitchPointTitle = 2131296639;

			// aapt resource value: 0x7F090180
			public const int txtNextTemperatureUnitsNext = 2131296640;

			// aapt resource value: 0x7F090181
			public const int txtProgramLink = 2131296641;

			// aapt resource value: 0x7F090182
			public const int txtProgramTitle = 2131296642;

			// aapt resource value: 0x7F090183
			public const int txtTitle = 2131296643;

			// aapt resource value: 0x7F090184
			public const int txtWarrantyLink = 2131296644;

			// aapt resource value: 0x7F090185
			public const int txtWarrantyTitle = 2131296645;

			// aapt resource value: 0x7F090186
			public const int txtZoneTemp = 2131296646;

			// aapt resource value: 0x7F090187
			public const int txtZoneTempDecimal = 2131296647;

			// aapt resource value: 0x7F090188
			public const int txtZoneTempUnit = 2131296648;

			// aapt resource value: 0x7F090189
			public const int txt_title = 2131296649;

			// aapt resource value: 0x7F09018A
			public const int until = 2131296650;

			// aapt resource value: 0x7F09018B
			public const int until_time = 2131296651;

			// aapt resource value: 0x7F09018C
			public const int uvIndexDescriptionTV = 2131296652;

			// aapt resource value: 0x7F09018D
			public const int uvIndexTV = 2131296653;

			// aapt resource value: 0x7F09018E
			public const int valDisplay = 2131296654;

			// aapt resource value: 0x7F09018F
			public const int videoDescriptionPager = 2131296655;

			// aapt resource value: 0x7F090190
			public const int viewBatteryGraphs = 2131296656;

			// aapt resource value: 0x7F090191
			public const int viewDhwDisabled = 2131296657;

			// aapt resource value: 0x7F090192
			public const int viewDhwEnabled = 2131296658;

			// aapt resource value: 0x7F090193
			public const int viewMaintenanceMode = 2131296659;

			// aapt resource value: 0x7F090194
			public const int viewPager = 2131296660;

			// aapt resource value: 0x7F090195
			public const int viewSwitchPointPickTemperature = 2131296661;

			// aapt resource value: 0x7F090196
			public const int viewSystemMode0Switch = 2131296662;

			// aapt resource value: 0x7F090197
			public const int viewSystemMode1Switch = 2131296663;

			// aapt resource value: 0x7F090198
			public const int viewSystemMode2Switch = 2131296664;

			// aapt resource value: 0x7F090199
			public const int viewTitleLabel = 2131296665;

			// aapt resource value: 0x7F09019A
			public const int water_status_constant = 2131296666;

			// aapt resource value: 0x7F09019B
			public const int webView = 2131296667;

			// aapt resource value: 0x7F09019C
			public const int wheel_select = 2131296668;

			// aapt resource value: 0x7F09019D
			public const int zoneDetailModeChange = 2131296669;

			// aapt resource value: 0x7F09019E
			public const int zoneDetailModeChangeCaption = 2131296670;

			// aapt resource value: 0x7F09019F
			public const int zoneDetailSetRoomTemperature = 2131296671;

			// aapt resource value: 0x7F0901A0
			public const int zoneListView = 2131296672;

			// aapt resource value: 0x7F0901A1
			public const int zone_detail_back_btn = 2131296673;

			// aapt resource value: 0x7F0901A2
			public const int zone_detail_save = 2131296674;

			// aapt resource value: 0x7F0901A3
			public const int zone_detail_title = 2131296675;

			// aapt resource value: 0x7F0901A4
			public const int zone_view_title = 2131296676;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Layout
		{

			// aapt resource value: 0x7F0C0000
			public const int AccountSettingsAddress = 2131492864;

			// aapt resource value: 0x7F0C0001
			public const int AccountSettingsEmailAddress = 2131492865;

			// aapt resource value: 0x7F0C0002
			public const int ActiveAlertOverview = 2131492866;

			// aapt resource value: 0x7F0C0003
			public const int ErrorNoTemperatureControlSystemFragmentView = 2131492867;

			// aapt resource value: 0x7F0C0004
			public const int EulaAcceptReject = 2131492868;

			// aapt resource value: 0x7F0C0005
			public const int EulaReadOnly = 2131492869;

			// aapt resource value: 0x7F0C0006
			public const int LocationErrorView_ControlsLayout = 2131492870;

			// aapt resource value: 0x7F0C0007
			public const int LocationLoadingErrorView = 2131492871;

			// aapt resource value: 0x7F0C0008
			public const int LoginView = 2131492872;

			// aapt resource value: 0x7F0C0009
			public const int QuickActionListItemView = 2131492873;

			// aapt resource value: 0x7F0C000A
			public const int QuickActionsMenu = 2131492874;

			// aapt resource value: 0x7F0C000B
			public const int RealTimeClosedView = 2131492875;

			// aapt resource value: 0x7F0C000C
			public const int RightMenuFragmentView = 2131492876;

			// aapt resource value: 0x7F0C000D
			public const int ScheduleZoneDetailView = 2131492877;

			// aapt resource value: 0x7F0C000E
			public const int SetHotWaterDialogFragment = 2131492878;

			// aapt resource value: 0x7F0C000F
			public const int SetTemperatureDialogFrameLayout = 2131492879;

			// aapt resource value: 0x7F0C0010
			public const int SettingsAlertRecipientsView = 2131492880;

			// aapt resource value: 0x7F0C0011
			public const int SettingsComfortView = 2131492881;

			// aapt resource value: 0x7F0C0012
			public const int SettingsLocationInfoView = 2131492882;

			// aapt resource value: 0x7F0C0013
			public const int SettingsSecurityCameraOrderListItem = 2131492883;

			// aapt resource value: 0x7F0C0014
			public const int SettingsSecurityCameraOrderListView = 2131492884;

			// aapt resource value: 0x7F0C0015
			public const int SettingsSecurityCameraOrderListViewReadOnly = 2131492885;

			// aapt resource value: 0x7F0C0016
			public const int SettingsSelectLocationCountry = 2131492886;

			// aapt resource value: 0x7F0C0017
			public const int SettingsSelectLocationTimeZone = 2131492887;

			// aapt resource value: 0x7F0C0018
			public const int SettingsSimpleFragmentView = 2131492888;

			// aapt resource value: 0x7F0C0019
			public const int SettingsTopRecyclerSingleFragment = 2131492889;

			// aapt resource value: 0x7F0C001A
			public const int SettingsTopRecyclerWithBottomBtnFragment = 2131492890;

			// aapt resource value: 0x7F0C001B
			public const int SettingsView = 2131492891;

			// aapt resource value: 0x7F0C001C
			public const int SettingsViewEquipmentView = 2131492892;

			// aapt resource value: 0x7F0C001D
			public const int SettingsViewSecurityContactsView = 2131492893;

			// aapt resource value: 0x7F0C001E
			public const int View_CurrentForecast = 2131492894;

			// aapt resource value: 0x7F0C001F
			public const int View_Root = 2131492895;

			// aapt resource value: 0x7F0C0020
			public const int WarningAccountFailed = 2131492896;

			// aapt resource value: 0x7F0C0021
			public const int WarningLocationUnauthorised = 2131492897;

			// aapt resource value: 0x7F0C0022
			public const int WarningNoConnectionAvailable = 2131492898;

			// aapt resource value: 0x7F0C0023
			public const int WarningNoInternetConnectionAvailable = 2131492899;

			// aapt resource value: 0x7F0C0024
			public const int ZoneDetailFragmentView = 2131492900;

			// aapt resource value: 0x7F0C0025
			public const int ZoneDetailPagerView = 2131492901;

			// aapt resource value: 0x7F0C0026
			public const int account_prin_loc_category = 2131492902;

			// aapt resource value: 0x7F0C0027
			public const int account_settings_header = 2131492903;

			// aapt resource value: 0x7F0C0028
			public const int activity_account_settings_password = 2131492904;

			// aapt resource value: 0x7F0C0029
			public const int activity_account_settings_principle_location = 2131492905;

			// aapt resource value: 0x7F0C002A
			public const int activity_schedule_location_overview = 2131492906;

			// aapt resource value: 0x7F0C002B
			public const int activity_schedule_zone_detail = 2131492907;

			// aapt resource value: 0x7F0C002C
			public const int activity_settings_select_duration = 2131492908;

			// aapt resource value: 0x7F0C002D
			public const int activity_settings_select_location_type = 2131492909;

			// aapt resource value: 0x7F0C002E
			public const int activity_settings_select_minute_duration = 2131492910;

			// aapt resource value: 0x7F0C002F
			public const int activity_settings_zone_list = 2131492911;

			// aapt resource value: 0x7F0C0030
			public const int activity_settings_zone_list_no_edit = 2131492912;

			// aapt resource value: 0x7F0C0031
			public const int adapter_security_recording_header = 2131492913;

			// aapt resource value: 0x7F0C0032
			public const int adapter_security_recording_item = 2131492914;

			// aapt resource value: 0x7F0C0033
			public const int cell_left_menu_item = 2131492915;

			// aapt resource value: 0x7F0C0034
			public const int cell_left_menu_item_selected = 2131492916;

			// aapt resource value: 0x7F0C0035
			public const int cell_left_menu_item_unselectable = 2131492917;

			// aapt resource value: 0x7F0C0036
			public const int cell_left_menu_separator = 2131492918;

			// aapt resource value: 0x7F0C0037
			public const int controls_menu_left_layout = 2131492919;

			// aapt resource value: 0x7F0C0038
			public const int dialog_string_picker = 2131492920;

			// aapt resource value: 0x7F0C0039
			public const int dialog_string_picker_radio = 2131492921;

			// aapt resource value: 0x7F0C003A
			public const int ecoWattLayout = 2131492922;

			// aapt resource value: 0x7F0C003B
			public const int error_comfort_no_system = 2131492923;

			// aapt resource value: 0x7F0C003C
			public const int error_comfort_no_thermostat = 2131492924;

			// aapt resource value: 0x7F0C003D
			public const int error_comfort_unknown_system = 2131492925;

			// aapt resource value: 0x7F0C003E
			public const int error_global_no_locations = 2131492926;

			// aapt resource value: 0x7F0C003F
			public const int error_no_locations_comfort_or_security = 2131492927;

			// aapt resource value: 0x7F0C0040
			public const int error_security_no_system = 2131492928;

			// aapt resource value: 0x7F0C0041
			public const int fragment_dialog_quickactions = 2131492929;

			// aapt resource value: 0x7F0C0042
			public const int fragment_location = 2131492930;

			// aapt resource value: 0x7F0C0043
			public const int fragment_location_single_zone = 2131492931;

			// aapt resource value: 0x7F0C0044
			public const int fragment_settings = 2131492932;

			// aapt resource value: 0x7F0C0045
			public const int headingSectionView = 2131492933;

			// aapt resource value: 0x7F0C0046
			public const int help_guide_temp_override = 2131492934;

			// aapt resource value: 0x7F0C0047
			public const int help_guide_temp_override_fragment = 2131492935;

			// aapt resource value: 0x7F0C0048
			public const int item_schedule_setpoints = 2131492936;

			// aapt resource value: 0x7F0C0049
			public const int item_schedule_setpoints_na = 2131492937;

			// aapt resource value: 0x7F0C004A
			public const int item_swipe_list = 2131492938;

			// aapt resource value: 0x7F0C004B
			public const int left_menu_main_view = 2131492939;

			// aapt resource value: 0x7F0C004C
			public const int location_tabbar_controller_view = 2131492940;

			// aapt resource value: 0x7F0C004D
			public const int message_feed_header_list_item_phone = 2131492941;

			// aapt resource value: 0x7F0C004E
			public const int message_feed_item_list_item_phone = 2131492942;

			// aapt resource value: 0x7F0C004F
			public const int quick_action_list_bottom_item_zone = 2131492943;

			// aapt resource value: 0x7F0C0050
			public const int quick_action_list_item_zone = 2131492944;

			// aapt resource value: 0x7F0C0051
			public const int roomlistview = 2131492945;

			// aapt resource value: 0x7F0C0052
			public const int schedule_edit_switch_point = 2131492946;

			// aapt resource value: 0x7F0C0053
			public const int schedule_edit_switch_point_full = 2131492947;

			// aapt resource value: 0x7F0C0054
			public const int schedule_edit_switch_point_water = 2131492948;

			// aapt resource value: 0x7F0C0055
			public const int security_recording_detail_view = 2131492949;

			// aapt resource value: 0x7F0C0056
			public const int security_recording_list_view = 2131492950;

			// aapt resource value: 0x7F0C0057
			public const int securitydashboardview_view = 2131492951;

			// aapt resource value: 0x7F0C0058
			public const int securityfragment_view = 2131492952;

			// aapt resource value: 0x7F0C0059
			public const int securityloginview_view = 2131492953;

			// aapt resource value: 0x7F0C005A
			public const int set_hold_permanent_temp_view = 2131492954;

			// aapt resource value: 0x7F0C005B
			public const int set_temp_view = 2131492955;

			// aapt resource value: 0x7F0C005C
			public const int settings_change_pin_view = 2131492956;

			// aapt resource value: 0x7F0C005D
			public const int tab_fragment = 2131492957;

			// aapt resource value: 0x7F0C005E
			public const int user_prompt_popup = 2131492958;

			// aapt resource value: 0x7F0C005F
			public const int viewCurrentForecast = 2131492959;

			// aapt resource value: 0x7F0C0060
			public const int view_account_settings = 2131492960;

			// aapt resource value: 0x7F0C0061
			public const int view_add_edit_switchpoint_dialog = 2131492961;

			// aapt resource value: 0x7F0C0062
			public const int view_errorblocked = 2131492962;

			// aapt resource value: 0x7F0C0063
			public const int view_errornogatewaysorzones = 2131492963;

			// aapt resource value: 0x7F0C0064
			public const int view_errornolocations = 2131492964;

			// aapt resource value: 0x7F0C0065
			public const int view_fragment_set_temperature_na_widget = 2131492965;

			// aapt resource value: 0x7F0C0066
			public const int view_item = 2131492966;

			// aapt resource value: 0x7F0C0067
			public const int view_locationunauthorised = 2131492967;

			// aapt resource value: 0x7F0C0068
			public const int view_noconnectivity = 2131492968;

			// aapt resource value: 0x7F0C0069
			public const int view_security_recordings_list = 2131492969;

			// aapt resource value: 0x7F0C006A
			public const int view_security_system_status_button_item = 2131492970;

			// aapt resource value: 0x7F0C006B
			public const int view_security_system_status_mode_item = 2131492971;

			// aapt resource value: 0x7F0C006C
			public const int view_set_hot_water = 2131492972;

			// aapt resource value: 0x7F0C006D
			public const int view_set_temperature_gradient = 2131492973;

			// aapt resource value: 0x7F0C006E
			public const int view_settings_environment_selector = 2131492974;

			// aapt resource value: 0x7F0C006F
			public const int view_smart_connection = 2131492975;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class Mipmap
		{

			// aapt resource value: 0x7F0D0000
			public const int icon_awaymode = 2131558400;

			// aapt resource value: 0x7F0D0001
			public const int icon_hw = 2131558401;

			// aapt resource value: 0x7F0D0002
			public const int icon_vw = 2131558402;

			// aapt resource value: 0x7F0D0003
			public const int icon_wholehouse = 2131558403;

			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Mipmap()
			{
			}
		}

		public partial class String
		{

			// aapt resource value: 0x7F100000
			public const int file_provider_authority = 2131755008;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}

		public partial class Style
		{

			// aapt resource value: 0x7F110000
			public const int CustomDialog = 2131820544;

			// aapt resource value: 0x7F110001
			public const int DialogTempPicker = 2131820545;

			// aapt resource value: 0x7F110002
			public const int DialogTheme = 2131820546;

			// aapt resource value: 0x7F110003
			public const int GrayDim = 2131820547;

			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style()
			{
			}
		}

		public partial class Styleable
		{

			// aapt resource value: { 0x7F030000 }
			public static int[] TimePickerIntervals = new int[] {
					2130903040};

			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Styleable()
			{
			}
		}

		public partial class Transition
		{

			// aapt resource value: 0x7F130000
			public const int anim_close = 2131951616;

			// aapt resource value: 0x7F130001
			public const int anim_enter = 2131951617;

			// aapt resource value: 0x7F130002
			public const int anim_leave = 2131951618;

			static Transition()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Transition()
			{
			}
		}
	}
}
#pragma warning restore 1591

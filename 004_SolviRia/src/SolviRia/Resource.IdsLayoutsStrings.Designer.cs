#pragma warning disable 1591

namespace SolviRia
{
	/// <summary>
	///  Helper class that will expose all android resources within the app through code generation.
	/// </summary>
	public partial class Resource
	{
		public partial class Id
		{
			public const int ACTIVITY_LAYOUT_WRAPPER = 2131427337;

			public const int TitleTextView = 2131427454;

			public const int action0 = 2131427566;

			public const int action_bar = 2131427402;

			public const int action_bar_activity_content = 2131427328;

			public const int action_bar_container = 2131427401;

			public const int action_bar_root = 2131427397;

			public const int action_bar_spinner = 2131427329;

			public const int action_bar_subtitle = 2131427374;

			public const int action_bar_title = 2131427373;

			public const int action_context_bar = 2131427403;

			public const int action_current_location = 2131427665;

			public const int action_divider = 2131427570;

			public const int action_fan_filter = 2131427667;

			public const int action_fav = 2131427663;

			public const int action_filter = 2131427664;

			public const int action_list_map_switch = 2131427666;

			public const int action_menu_divider = 2131427330;

			public const int action_menu_presenter = 2131427331;

			public const int action_mode_bar = 2131427399;

			public const int action_mode_bar_stub = 2131427398;

			public const int action_mode_close_button = 2131427375;

			public const int action_share = 2131427662;

			public const int activity_chooser_view_content = 2131427376;

			public const int addToFavImageButton = 2131427439;

			public const int adjust_height = 2131427343;

			public const int adjust_width = 2131427344;

			public const int agb_container = 2131427417;

			public const int agb_description = 2131427419;

			public const int agb_header = 2131427418;

			public const int agb_label = 2131427421;

			public const int agb_pdf_image = 2131427420;

			public const int alertTitle = 2131427386;

			public const int alert_background = 2131427422;

			public const int alert_cancel_button = 2131427427;

			public const int alert_container = 2131427423;

			public const int alert_header = 2131427424;

			public const int alert_ok_button = 2131427428;

			public const int alert_text = 2131427425;

			public const int always = 2131427361;

			public const int anchor = 2131427599;

			public const int arrowImageButton = 2131427440;

			public const int arrowToggle = 2131427597;

			public const int arrow_button = 2131427507;

			public const int arrows_image = 2131427429;

			public const int austriaButton = 2131427473;

			public const int autocomplete_text_view = 2131427430;

			public const int back = 2131427431;

			public const int background_image_view = 2131427542;

			public const int bannerView = 2131427516;

			public const int bar_button = 2131427494;

			public const int bars_hotels_list_container = 2131427451;

			public const int beginning = 2131427358;

			public const int both = 2131427367;

			public const int buttonLayout = 2131427436;

			public const int buttonPanel = 2131427392;

			public const int cancel_action = 2131427567;

			public const int catImageView = 2131427523;

			public const int channelImageView = 2131427525;

			public const int checkbox = 2131427394;

			public const int choice = 2131427370;

			public const int chronometer = 2131427573;

			public const int cityTextView = 2131427438;

			public const int closeButton = 2131427512;

			public const int collapseActionView = 2131427362;

			public const int contentPanel = 2131427387;

			public const int contentTextView = 2131427536;

			public const int currentPositionImageView = 2131427453;

			public const int custom = 2131427391;

			public const int customPanel = 2131427390;

			public const int custom_list_map_menu_button = 2131427469;

			public const int dateTextView = 2131427604;

			public const int decor_content_parent = 2131427400;

			public const int default_activity_button = 2131427379;

			public const int deleteButton = 2131427432;

			public const int descTextView = 2131427455;

			public const int disableHome = 2131427347;

			public const int dismiss = 2131427371;

			public const int distanceTextView = 2131427450;

			public const int divider = 2131427650;

			public const int dividerImageView = 2131427533;

			public const int edit_query = 2131427404;

			public const int emptyContentTextView = 2131427485;

			public const int emptyLayout = 2131427482;

			public const int emptyTitle = 2131427483;

			public const int end = 2131427359;

			public const int end_padder = 2131427578;

			public const int expandCollapseButton = 2131427463;

			public const int expand_activities_button = 2131427377;

			public const int expanded_menu = 2131427393;

			public const int fanClubButton = 2131427471;

			public const int fanClubIconImageButton = 2131427476;

			public const int fanClubListView = 2131427475;

			public const int fanClubNameTextView = 2131427477;

			public const int fanFilterCloseButton = 2131427474;

			public const int favButton = 2131427528;

			public const int fav_button = 2131427498;

			public const int fav_list_container = 2131427478;

			public const int filterDivider = 2131427487;

			public const int filterOverlay = 2131427540;

			public const int filter_3DBar_button = 2131427488;

			public const int filter_bar_button = 2131427486;

			public const int filter_container = 2131427481;

			public const int filter_hotelBar_button = 2131427489;

			public const int filter_hotel_button = 2131427490;

			public const int firstIconImageView = 2131427442;

			public const int footer = 2131427534;

			public const int fragment_container = 2131427545;

			public const int front = 2131427433;

			public const int germanyButton = 2131427472;

			public const int header = 2131427458;

			public const int headerTextView = 2131427462;

			public const int header_container = 2131427608;

			public const int header_layout = 2131427470;

			public const int home = 2131427332;

			public const int homeAsUp = 2131427348;

			public const int home_button_container = 2131427492;

			public const int hotel_button = 2131427496;

			public const int hybrid = 2131427338;

			public const int icon = 2131427381;

			public const int iconLayout = 2131427441;

			public const int ifRoom = 2131427363;

			public const int imagViewMap = 2131427544;

			public const int image = 2131427378;

			public const int imageButton2 = 2131427527;

			public const int imageFooterView = 2131427539;

			public const int imageLogoView = 2131427543;

			public const int imageView = 2131427484;

			public const int imageViewContainer = 2131427524;

			public const int info = 2131427577;

			public const int infoButton = 2131427504;

			public const int info_header = 2131427509;

			public const int info_list = 2131427510;

			public const int info_list_cell_container = 2131427505;

			public const int info_list_cell_name = 2131427506;

			public const int info_list_container = 2131427508;

			public const int info_version_label = 2131427511;

			public const int informationImageView = 2131427581;

			public const int informationTextView = 2131427582;

			public const int left = 2131427368;

			public const int leftArrowButton = 2131427521;

			public const int line1 = 2131427571;

			public const int line3 = 2131427575;

			public const int linearLayout1 = 2131427426;

			public const int linearLayoutCenterContent = 2131427535;

			public const int listContainer = 2131427547;

			public const int listMode = 2131427345;

			public const int listStar1 = 2131427445;

			public const int listStar2 = 2131427446;

			public const int listStar3 = 2131427447;

			public const int listStar4 = 2131427448;

			public const int listStar5 = 2131427449;

			public const int listView = 2131427513;

			public const int list_item = 2131427380;

			public const int liveFavContainer = 2131427479;

			public const int live_button = 2131427500;

			public const int live_glimpse_fragment = 2131427491;

			public const int longTimeView = 2131427532;

			public const int map_container = 2131427546;

			public const int maskImageView = 2131427460;

			public const int media_actions = 2131427569;

			public const int middle = 2131427360;

			public const int multiply = 2131427353;

			public const int nameTextView = 2131427435;

			public const int nearestPOIsTextView = 2131427456;

			public const int never = 2131427364;

			public const int newsticker_fragment = 2131427493;

			public const int newsticker_label1 = 2131427563;

			public const int newsticker_layout = 2131427562;

			public const int newsticker_overlay_end = 2131427565;

			public const int newsticker_overlay_start = 2131427564;

			public const int newsticker_scrollview = 2131427561;

			public const int newsticker_title = 2131427560;

			public const int none = 2131427339;

			public const int normal = 2131427340;

			public const int optionButton = 2131427514;

			public const int overlayLayout = 2131427520;

			public const int parentPanel = 2131427383;

			public const int playerCloseButton = 2131427468;

			public const int playerWindowPane = 2131427464;

			public const int poiCellImageView = 2131427603;

			public const int poiCellImageViewContainer = 2131427602;

			public const int poiDetailPictureImageView = 2131427600;

			public const int poiDetailsBottomFooterImageView = 2131427585;

			public const int poiDetailsExpandableListview = 2131427583;

			public const int poiDetailsHeaderLayout = 2131427586;

			public const int poiDetailsListStar1 = 2131427592;

			public const int poiDetailsListStar2 = 2131427593;

			public const int poiDetailsListStar3 = 2131427594;

			public const int poiDetailsListStar4 = 2131427595;

			public const int poiDetailsListStar5 = 2131427596;

			public const int poiDetailsListView = 2131427584;

			public const int poiDetailsStarsLinearLayout = 2131427591;

			public const int poiFavContainer = 2131427480;

			public const int poiHeaderTitleDividerImageView = 2131427590;

			public const int poiHeaderTitleTextView = 2131427589;

			public const int poiHorizontalDescriptionTextView = 2131427606;

			public const int poiHorizontalTitleTextView = 2131427598;

			public const int poiIconOneImageView = 2131427587;

			public const int poiIconTwoImageView = 2131427588;

			public const int poiVeritcalDescTextView = 2131427605;

			public const int poiVeritcalTitleTextView = 2131427601;

			public const int poisListView = 2131427459;

			public const int progressBar = 2131427467;

			public const int progressPane = 2131427466;

			public const int progress_circular = 2131427333;

			public const int progress_horizontal = 2131427334;

			public const int ptr_wrapper = 2131427538;

			public const int pullDownProgressIndicator = 2131427609;

			public const int quick_info_adresse = 2131427632;

			public const int quick_info_background_button = 2131427629;

			public const int quick_info_bar_header_text = 2131427625;

			public const int quick_info_bar_layout_container = 2131427623;

			public const int quick_info_close_button = 2131427626;

			public const int quick_info_container = 2131427557;

			public const int quick_info_content_container = 2131427628;

			public const int quick_info_details_button = 2131427633;

			public const int quick_info_distance = 2131427631;

			public const int quick_info_h_spacer = 2131427627;

			public const int quick_info_header_container = 2131427610;

			public const int quick_info_header_image1 = 2131427611;

			public const int quick_info_header_image2 = 2131427624;

			public const int quick_info_header_image3 = 2131427621;

			public const int quick_info_header_middle_container = 2131427612;

			public const int quick_info_hotel_header_text = 2131427622;

			public const int quick_info_name = 2131427630;

			public const int quick_info_route_button_container = 2131427556;

			public const int quick_info_star1 = 2131427614;

			public const int quick_info_star2 = 2131427615;

			public const int quick_info_star3 = 2131427616;

			public const int quick_info_star4 = 2131427617;

			public const int quick_info_star5 = 2131427618;

			public const int quick_info_stars_container = 2131427613;

			public const int quick_info_third_image_container = 2131427620;

			public const int quick_info_v_spacer = 2131427619;

			public const int radio = 2131427396;

			public const int radioButton = 2131427434;

			public const int relativeLayout1 = 2131427457;

			public const int reveal = 2131427372;

			public const int right = 2131427369;

			public const int rightArrowButton = 2131427522;

			public const int routeButton = 2131427461;

			public const int routeReserveButton = 2131427580;

			public const int routeReserveTitleTextView = 2131427579;

			public const int route_body = 2131427639;

			public const int route_button = 2131427558;

			public const int route_close_button = 2131427637;

			public const int route_container = 2131427559;

			public const int route_current_pos_button = 2131427641;

			public const int route_from_label = 2131427640;

			public const int route_from_results_list = 2131427646;

			public const int route_from_text_view = 2131427642;

			public const int route_h_spacer = 2131427638;

			public const int route_header = 2131427634;

			public const int route_header_text = 2131427635;

			public const int route_to_label = 2131427643;

			public const int route_to_results_list = 2131427645;

			public const int route_to_text_view = 2131427644;

			public const int route_v_spacer = 2131427636;

			public const int routing_arrow_button = 2131427652;

			public const int routing_bottom_container = 2131427648;

			public const int routing_bottom_textview = 2131427651;

			public const int routing_info_button = 2131427649;

			public const int routing_map_container = 2131427647;

			public const int satellite = 2131427341;

			public const int screen = 2131427354;

			public const int scrollView = 2131427388;

			public const int searchButton = 2131427550;

			public const int search_background = 2131427549;

			public const int search_badge = 2131427406;

			public const int search_bar = 2131427405;

			public const int search_button = 2131427407;

			public const int search_close_btn = 2131427412;

			public const int search_container = 2131427548;

			public const int search_edit_frame = 2131427408;

			public const int search_go_btn = 2131427414;

			public const int search_mag_icon = 2131427409;

			public const int search_plate = 2131427410;

			public const int search_result_header = 2131427554;

			public const int search_result_list_view = 2131427552;

			public const int search_result_list_view2 = 2131427555;

			public const int search_result_text_view = 2131427653;

			public const int search_results_container = 2131427553;

			public const int search_src_text = 2131427411;

			public const int search_text_view = 2131427551;

			public const int search_voice_btn = 2131427415;

			public const int secondIconImageView = 2131427443;

			public const int select_dialog_listview = 2131427416;

			public const int settingsButton = 2131427502;

			public const int settings_button_container = 2131427501;

			public const int settings_container = 2131427654;

			public const int settings_fav_button = 2131427656;

			public const int settings_fav_hint = 2131427658;

			public const int settings_fav_label = 2131427657;

			public const int settings_header = 2131427655;

			public const int shortcut = 2131427395;

			public const int showCustom = 2131427349;

			public const int showHome = 2131427350;

			public const int showTitle = 2131427351;

			public const int split_action_bar = 2131427335;

			public const int src_atop = 2131427355;

			public const int src_in = 2131427356;

			public const int src_over = 2131427357;

			public const int starsLinearLayout = 2131427444;

			public const int startView = 2131427530;

			public const int status_bar_latest_event_content = 2131427568;

			public const int stopView = 2131427531;

			public const int streetTextView = 2131427437;

			public const int submit_area = 2131427413;

			public const int subtitleView = 2131427529;

			public const int tabMode = 2131427346;

			public const int terrain = 2131427342;

			public const int text = 2131427576;

			public const int text2 = 2131427574;

			public const int textSpacerNoButtons = 2131427389;

			public const int textView = 2131427515;

			public const int textViewBottom = 2131427518;

			public const int textViewTop = 2131427517;

			public const int time = 2131427572;

			public const int timeTextView = 2131427537;

			public const int title = 2131427382;

			public const int titleView = 2131427526;

			public const int title_template = 2131427385;

			public const int topPanel = 2131427384;

			public const int up = 2131427336;

			public const int upButton = 2131427607;

			public const int useLogo = 2131427352;

			public const int userAdressContainer = 2131427452;

			public const int vertical_line = 2131427497;

			public const int videoView = 2131427465;

			public const int view = 2131427541;

			public const int view1 = 2131427499;

			public const int view2 = 2131427495;

			public const int view3 = 2131427503;

			public const int viewFlipper = 2131427519;

			public const int webView1 = 2131427661;

			public const int web_view_container = 2131427659;

			public const int web_view_header = 2131427660;

			public const int withText = 2131427365;

			public const int wrap_content = 2131427366;

			static Id()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Id()
			{
			}
		}

		public partial class Integer
		{
			// aapt resource value: 0x7f050002
			public const int abc_config_activityDefaultDur = 2131165186;

			// aapt resource value: 0x7f050003
			public const int abc_config_activityShortDur = 2131165187;

			// aapt resource value: 0x7f050001
			public const int abc_max_action_buttons = 2131165185;

			// aapt resource value: 0x7f050004
			public const int cancel_button_image_alpha = 2131165188;

			// aapt resource value: 0x7f050000
			public const int google_play_services_version = 2131165184;

			// aapt resource value: 0x7f050005
			public const int status_bar_notification_info_maxnum = 2131165189;

			static Integer()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Integer()
			{
			}
		}

		public partial class Layout
		{
			// aapt resource value: 0x7f030000
			public const int abc_action_bar_title_item = 2130903040;

			// aapt resource value: 0x7f030001
			public const int abc_action_bar_up_container = 2130903041;

			// aapt resource value: 0x7f030002
			public const int abc_action_bar_view_list_nav_layout = 2130903042;

			// aapt resource value: 0x7f030003
			public const int abc_action_menu_item_layout = 2130903043;

			// aapt resource value: 0x7f030004
			public const int abc_action_menu_layout = 2130903044;

			// aapt resource value: 0x7f030005
			public const int abc_action_mode_bar = 2130903045;

			// aapt resource value: 0x7f030006
			public const int abc_action_mode_close_item_material = 2130903046;

			// aapt resource value: 0x7f030007
			public const int abc_activity_chooser_view = 2130903047;

			// aapt resource value: 0x7f030008
			public const int abc_activity_chooser_view_list_item = 2130903048;

			// aapt resource value: 0x7f030009
			public const int abc_alert_dialog_material = 2130903049;

			// aapt resource value: 0x7f03000a
			public const int abc_dialog_title_material = 2130903050;

			// aapt resource value: 0x7f03000b
			public const int abc_expanded_menu_layout = 2130903051;

			// aapt resource value: 0x7f03000c
			public const int abc_list_menu_item_checkbox = 2130903052;

			// aapt resource value: 0x7f03000d
			public const int abc_list_menu_item_icon = 2130903053;

			// aapt resource value: 0x7f03000e
			public const int abc_list_menu_item_layout = 2130903054;

			// aapt resource value: 0x7f03000f
			public const int abc_list_menu_item_radio = 2130903055;

			// aapt resource value: 0x7f030010
			public const int abc_popup_menu_item_layout = 2130903056;

			// aapt resource value: 0x7f030011
			public const int abc_screen_content_include = 2130903057;

			// aapt resource value: 0x7f030012
			public const int abc_screen_simple = 2130903058;

			// aapt resource value: 0x7f030013
			public const int abc_screen_simple_overlay_action_mode = 2130903059;

			// aapt resource value: 0x7f030014
			public const int abc_screen_toolbar = 2130903060;

			// aapt resource value: 0x7f030015
			public const int abc_search_dropdown_item_icons_2line = 2130903061;

			// aapt resource value: 0x7f030016
			public const int abc_search_view = 2130903062;

			// aapt resource value: 0x7f030017
			public const int abc_select_dialog_material = 2130903063;

			// aapt resource value: 0x7f030018
			public const int agb_fragment = 2130903064;

			// aapt resource value: 0x7f030019
			public const int alert_view = 2130903065;

			// aapt resource value: 0x7f03001a
			public const int autocomplete_text_view = 2130903066;

			// aapt resource value: 0x7f03001b
			public const int bars_hotels_list_cell = 2130903067;

			// aapt resource value: 0x7f03001c
			public const int bars_hotels_list_fragment = 2130903068;

			// aapt resource value: 0x7f03001d
			public const int clips_player = 2130903069;

			// aapt resource value: 0x7f03001e
			public const int custom_list_map_menu_button = 2130903070;

			// aapt resource value: 0x7f03001f
			public const int fan_club_fragment = 2130903071;

			// aapt resource value: 0x7f030020
			public const int fan_club_list_cell = 2130903072;

			// aapt resource value: 0x7f030021
			public const int fav_fragment = 2130903073;

			// aapt resource value: 0x7f030022
			public const int filter_fragment = 2130903074;

			// aapt resource value: 0x7f030023
			public const int home_fragment = 2130903075;

			// aapt resource value: 0x7f030024
			public const int info_list_cell = 2130903076;

			// aapt resource value: 0x7f030025
			public const int info_list_fragment = 2130903077;

			// aapt resource value: 0x7f030026
			public const int live_filter_fragment = 2130903078;

			// aapt resource value: 0x7f030027
			public const int live_filter_list_cell = 2130903079;

			// aapt resource value: 0x7f030028
			public const int live_glimpse_ad_item = 2130903080;

			// aapt resource value: 0x7f030029
			public const int live_glimpse_fragment = 2130903081;

			// aapt resource value: 0x7f03002a
			public const int live_glimpse_item = 2130903082;

			// aapt resource value: 0x7f03002b
			public const int live_planer_cell = 2130903083;

			// aapt resource value: 0x7f03002c
			public const int live_planer_cell_header = 2130903084;

			// aapt resource value: 0x7f03002d
			public const int live_planer_details = 2130903085;

			// aapt resource value: 0x7f03002e
			public const int live_planer_fragment = 2130903086;

			// aapt resource value: 0x7f03002f
			public const int loading_screen = 2130903087;

			// aapt resource value: 0x7f030030
			public const int Main = 2130903088;

			// aapt resource value: 0x7f030031
			public const int map_fragment = 2130903089;

			// aapt resource value: 0x7f030032
			public const int map_search_result_header = 2130903090;

			// aapt resource value: 0x7f030033
			public const int newsticker_fragment = 2130903091;

			// aapt resource value: 0x7f030034
			public const int notification_media_action = 2130903092;

			// aapt resource value: 0x7f030035
			public const int notification_media_cancel_action = 2130903093;

			// aapt resource value: 0x7f030036
			public const int notification_template_big_media = 2130903094;

			// aapt resource value: 0x7f030037
			public const int notification_template_big_media_narrow = 2130903095;

			// aapt resource value: 0x7f030038
			public const int notification_template_lines = 2130903096;

			// aapt resource value: 0x7f030039
			public const int notification_template_media = 2130903097;

			// aapt resource value: 0x7f03003a
			public const int notification_template_part_chronometer = 2130903098;

			// aapt resource value: 0x7f03003b
			public const int notification_template_part_time = 2130903099;

			// aapt resource value: 0x7f03003c
			public const int poi_details_button_textView_cell = 2130903100;

			// aapt resource value: 0x7f03003d
			public const int poi_details_expandedlist_fragment = 2130903101;

			// aapt resource value: 0x7f03003e
			public const int poi_details_fragment = 2130903102;

			// aapt resource value: 0x7f03003f
			public const int poi_details_header = 2130903103;

			// aapt resource value: 0x7f030040
			public const int poi_details_one_line = 2130903104;

			// aapt resource value: 0x7f030041
			public const int poi_details_picture_cell = 2130903105;

			// aapt resource value: 0x7f030042
			public const int poi_details_social_cell = 2130903106;

			// aapt resource value: 0x7f030043
			public const int poi_details_two_textview_cell = 2130903107;

			// aapt resource value: 0x7f030044
			public const int poi_details_two_textview_image_cell = 2130903108;

			// aapt resource value: 0x7f030045
			public const int poi_details_up_button_cell_footer = 2130903109;

			// aapt resource value: 0x7f030046
			public const int ptrsharp_header = 2130903110;

			// aapt resource value: 0x7f030047
			public const int quick_info_fragment = 2130903111;

			// aapt resource value: 0x7f030048
			public const int route_fragment = 2130903112;

			// aapt resource value: 0x7f030049
			public const int routing_screen_fragment = 2130903113;

			// aapt resource value: 0x7f03004a
			public const int search_result_cell = 2130903114;

			// aapt resource value: 0x7f03004b
			public const int select_dialog_item_material = 2130903115;

			// aapt resource value: 0x7f03004c
			public const int select_dialog_multichoice_material = 2130903116;

			// aapt resource value: 0x7f03004d
			public const int select_dialog_singlechoice_material = 2130903117;

			// aapt resource value: 0x7f03004e
			public const int settings = 2130903118;

			// aapt resource value: 0x7f03004f
			public const int support_simple_spinner_dropdown_item = 2130903119;

			// aapt resource value: 0x7f030050
			public const int web_view_fragment = 2130903120;

			static Layout()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Layout()
			{
			}
		}

		public partial class Menu
		{
			// aapt resource value: 0x7f090000
			public const int fav_actions_menu = 2131492864;

			// aapt resource value: 0x7f090001
			public const int live_details_actions_menu = 2131492865;

			// aapt resource value: 0x7f090002
			public const int live_list_actions_menu = 2131492866;

			// aapt resource value: 0x7f090003
			public const int map_actions_menu = 2131492867;

			static Menu()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Menu()
			{
			}
		}

		public partial class String
		{
			// aapt resource value: 0x7f040039
			public const int ApplicationName = 2131034169;

			// aapt resource value: 0x7f040038
			public const int Hello = 2131034168;

			// aapt resource value: 0x7f040022
			public const int abc_action_bar_home_description = 2131034146;

			// aapt resource value: 0x7f040023
			public const int abc_action_bar_home_description_format = 2131034147;

			// aapt resource value: 0x7f040024
			public const int abc_action_bar_home_subtitle_description_format = 2131034148;

			// aapt resource value: 0x7f040025
			public const int abc_action_bar_up_description = 2131034149;

			// aapt resource value: 0x7f040026
			public const int abc_action_menu_overflow_description = 2131034150;

			// aapt resource value: 0x7f040027
			public const int abc_action_mode_done = 2131034151;

			// aapt resource value: 0x7f040028
			public const int abc_activity_chooser_view_see_all = 2131034152;

			// aapt resource value: 0x7f040029
			public const int abc_activitychooserview_choose_application = 2131034153;

			// aapt resource value: 0x7f04002a
			public const int abc_search_hint = 2131034154;

			// aapt resource value: 0x7f04002b
			public const int abc_searchview_description_clear = 2131034155;

			// aapt resource value: 0x7f04002c
			public const int abc_searchview_description_query = 2131034156;

			// aapt resource value: 0x7f04002d
			public const int abc_searchview_description_search = 2131034157;

			// aapt resource value: 0x7f04002e
			public const int abc_searchview_description_submit = 2131034158;

			// aapt resource value: 0x7f04002f
			public const int abc_searchview_description_voice = 2131034159;

			// aapt resource value: 0x7f040030
			public const int abc_shareactionprovider_share_with = 2131034160;

			// aapt resource value: 0x7f040031
			public const int abc_shareactionprovider_share_with_application = 2131034161;

			// aapt resource value: 0x7f040032
			public const int abc_toolbar_collapse_description = 2131034162;

			// aapt resource value: 0x7f04003b
			public const int app_name = 2131034171;

			// aapt resource value: 0x7f040001
			public const int auth_google_play_services_client_facebook_display_name = 2131034113;

			// aapt resource value: 0x7f040000
			public const int auth_google_play_services_client_google_display_name = 2131034112;

			// aapt resource value: 0x7f040004
			public const int common_android_wear_notification_needs_update_text = 2131034116;

			// aapt resource value: 0x7f040011
			public const int common_android_wear_update_text = 2131034129;

			// aapt resource value: 0x7f04000f
			public const int common_android_wear_update_title = 2131034127;

			// aapt resource value: 0x7f04001d
			public const int common_google_play_services_api_unavailable_text = 2131034141;

			// aapt resource value: 0x7f04000d
			public const int common_google_play_services_enable_button = 2131034125;

			// aapt resource value: 0x7f04000c
			public const int common_google_play_services_enable_text = 2131034124;

			// aapt resource value: 0x7f04000b
			public const int common_google_play_services_enable_title = 2131034123;

			// aapt resource value: 0x7f040006
			public const int common_google_play_services_error_notification_requested_by_msg = 2131034118;

			// aapt resource value: 0x7f04000a
			public const int common_google_play_services_install_button = 2131034122;

			// aapt resource value: 0x7f040008
			public const int common_google_play_services_install_text_phone = 2131034120;

			// aapt resource value: 0x7f040009
			public const int common_google_play_services_install_text_tablet = 2131034121;

			// aapt resource value: 0x7f040007
			public const int common_google_play_services_install_title = 2131034119;

			// aapt resource value: 0x7f040017
			public const int common_google_play_services_invalid_account_text = 2131034135;

			// aapt resource value: 0x7f040016
			public const int common_google_play_services_invalid_account_title = 2131034134;

			// aapt resource value: 0x7f040005
			public const int common_google_play_services_needs_enabling_title = 2131034117;

			// aapt resource value: 0x7f040015
			public const int common_google_play_services_network_error_text = 2131034133;

			// aapt resource value: 0x7f040014
			public const int common_google_play_services_network_error_title = 2131034132;

			// aapt resource value: 0x7f040003
			public const int common_google_play_services_notification_needs_update_title = 2131034115;

			// aapt resource value: 0x7f040002
			public const int common_google_play_services_notification_ticker = 2131034114;

			// aapt resource value: 0x7f04001f
			public const int common_google_play_services_sign_in_failed_text = 2131034143;

			// aapt resource value: 0x7f04001e
			public const int common_google_play_services_sign_in_failed_title = 2131034142;

			// aapt resource value: 0x7f040018
			public const int common_google_play_services_unknown_issue = 2131034136;

			// aapt resource value: 0x7f04001a
			public const int common_google_play_services_unsupported_text = 2131034138;

			// aapt resource value: 0x7f040019
			public const int common_google_play_services_unsupported_title = 2131034137;

			// aapt resource value: 0x7f04001b
			public const int common_google_play_services_update_button = 2131034139;

			// aapt resource value: 0x7f040010
			public const int common_google_play_services_update_text = 2131034128;

			// aapt resource value: 0x7f04000e
			public const int common_google_play_services_update_title = 2131034126;

			// aapt resource value: 0x7f040013
			public const int common_google_play_services_updating_text = 2131034131;

			// aapt resource value: 0x7f040012
			public const int common_google_play_services_updating_title = 2131034130;

			// aapt resource value: 0x7f04001c
			public const int common_open_on_phone = 2131034140;

			// aapt resource value: 0x7f040020
			public const int common_signin_button_text = 2131034144;

			// aapt resource value: 0x7f040021
			public const int common_signin_button_text_long = 2131034145;

			// aapt resource value: 0x7f04003a
			public const int hello = 2131034170;

			// aapt resource value: 0x7f040034
			public const int library_name = 2131034164;

			// aapt resource value: 0x7f04003c
			public const int maps_key = 2131034172;

			// aapt resource value: 0x7f040035
			public const int ptrsharp_pull_to_refresh = 2131034165;

			// aapt resource value: 0x7f040037
			public const int ptrsharp_refreshing = 2131034167;

			// aapt resource value: 0x7f040036
			public const int ptrsharp_release_to_refresh = 2131034166;

			// aapt resource value: 0x7f040033
			public const int status_bar_notification_info_overflow = 2131034163;

			static String()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private String()
			{
			}
		}
	}
}
#pragma warning restore 1591

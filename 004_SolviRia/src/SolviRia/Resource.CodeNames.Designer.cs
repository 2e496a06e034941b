#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("SolviRia.Resource", IsApplication=true)]

namespace SolviRia
{
	/// <summary>
	///  The resource names the app code uses that the two older designer files lack, with the
	///  library's names copied into CommonLibDroid.Resource at start, as Xamarin does.
	/// </summary>
	public partial class Resource
	{
		public static void UpdateIdValues()
		{
			global::CommonLibDroid.Resource.Attribute.typeface = global::SolviRia.Resource.Attribute.typeface;
			global::CommonLibDroid.Resource.Id.background_image_view = global::SolviRia.Resource.Id.background_image_view;
			global::CommonLibDroid.Resource.Id.imageLogoView = global::SolviRia.Resource.Id.imageLogoView;
			global::CommonLibDroid.Resource.Id.imagViewMap = global::SolviRia.Resource.Id.imagViewMap;
			global::CommonLibDroid.Resource.Id.newsticker_label1 = global::SolviRia.Resource.Id.newsticker_label1;
			global::CommonLibDroid.Resource.Id.newsticker_layout = global::SolviRia.Resource.Id.newsticker_layout;
			global::CommonLibDroid.Resource.Id.newsticker_overlay_end = global::SolviRia.Resource.Id.newsticker_overlay_end;
			global::CommonLibDroid.Resource.Id.newsticker_overlay_start = global::SolviRia.Resource.Id.newsticker_overlay_start;
			global::CommonLibDroid.Resource.Id.newsticker_scrollview = global::SolviRia.Resource.Id.newsticker_scrollview;
			global::CommonLibDroid.Resource.Id.newsticker_title = global::SolviRia.Resource.Id.newsticker_title;
			global::CommonLibDroid.Resource.Id.view = global::SolviRia.Resource.Id.view;
			global::CommonLibDroid.Resource.Layout.loading_screen = global::SolviRia.Resource.Layout.loading_screen;
			global::CommonLibDroid.Resource.Layout.newsticker_fragment = global::SolviRia.Resource.Layout.newsticker_fragment;
			global::CommonLibDroid.Resource.Styleable.assetFont = global::SolviRia.Resource.Styleable.assetFont;
			global::CommonLibDroid.Resource.Styleable.assetFont_typeface = global::SolviRia.Resource.Styleable.assetFont_typeface;
		}

		public partial class Animation
		{
			// aapt resource value: 0x7F040000
			public const int slide_in_left = 2130968576;
			
			// aapt resource value: 0x7F040001
			public const int slide_in_right = 2130968577;
			
			// aapt resource value: 0x7F040002
			public const int slide_out_left = 2130968578;
			
			// aapt resource value: 0x7F040003
			public const int slide_out_right = 2130968579;
			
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
			// aapt resource value: 0x7F010000
			public const int typeface = 2130771968;
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}

		public partial class Drawable
		{
			public const int BarIcon = 0x7f02012d;
			public const int FanClubFilter = 0x7f02012e;
			public const int FanClubFilterEnabledInactive = 0x7f02012f;
			public const int ImageMarker3dActive = 0x7f020130;
			public const int ImageMarker3dFavoriteActive = 0x7f020131;
			public const int ImageMarker3dFavoriteInactive = 0x7f020132;
			public const int ImageMarker3dInactive = 0x7f020133;
			public const int ImageMarker3dPubActive = 0x7f020134;
			public const int ImageMarker3dPubFavoriteActive = 0x7f020135;
			public const int ImageMarker3dPubFavoriteInactive = 0x7f020136;
			public const int ImageMarker3dPubInactive = 0x7f020137;
			public const int ImageMarkerHotelActive = 0x7f020138;
			public const int ImageMarkerHotelFavoriteActive = 0x7f020139;
			public const int ImageMarkerHotelFavoriteInactive = 0x7f02013a;
			public const int ImageMarkerHotelInactive = 0x7f02013b;
			public const int ImageMarkerPubActive = 0x7f02013c;
			public const int ImageMarkerPubFavoriteActive = 0x7f02013d;
			public const int ImageMarkerPubFavoriteInactive = 0x7f02013e;
			public const int ImageMarkerPubInactive = 0x7f02013f;
			public const int ListView = 0x7f020140;
			public const int LocationAnimation = 0x7f020141;
			public const int Map = 0x7f020142;
			public const int action_bar_bg = 0x7f020143;
			public const int action_filter = 0x7f020144;
			public const int action_filter_applied = 0x7f020145;
			public const int barIcon = 0x7f020146;
			public const int bar_pin = 0x7f020147;
			public const int clear_button = 0x7f020148;
			public const int download_fav = 0x7f020149;
			public const int downloads_in_progress_button = 0x7f02014a;
			public const int fanclub_list_ticket = 0x7f02014b;
			public const int favorite = 0x7f02014c;
			public const int hotelIcon = 0x7f02014d;
			public const int hotel_bar_pin = 0x7f02014e;
			public const int hotel_pin = 0x7f02014f;
			public const int ic_3d = 0x7f020150;
			public const int ic_b = 0x7f020151;
			public const int ic_contacts = 0x7f020152;
			public const int ic_favorites = 0x7f020153;
			public const int ic_favs = 0x7f020154;
			public const int ic_h = 0x7f020155;
			public const int ic_h_b = 0x7f020156;
			public const int ic_transportation = 0x7f020157;
			public const int icon_action_star = 0x7f020158;
			public const int icon_entertainment = 0x7f020159;
			public const int icon_sport = 0x7f02015a;
			public const int listfav = 0x7f02015b;
			public const int listpfeil = 0x7f02015c;
			public const int listpfeildrink = 0x7f02015d;
			public const int listunfav = 0x7f02015e;
			public const int raldano_list_blue_cell = 0x7f02015f;
			public const int rb_map = 0x7f020160;
			public const int rb_map_selected = 0x7f020161;
			public const int rentetor_actionbar_rentetor_logo = 0x7f020162;
			public const int rentetor_back_arrow = 0x7f020163;
			public const int star = 0x7f020164;
			public const int star_full = 0x7f020165;
			public const int star_on = 0x7f020166;
			public const int thredbarpfeil = 0x7f020167;
			public const int thredlist = 0x7f020168;
			public const int threeDBarIcon = 0x7f020169;
			public const int three_d_bar = 0x7f02016a;
		}

		public partial class Id
		{
			// aapt resource value: 0x7F0B0154
			public const int AcitivyMapTopLayout = 2131427668;
			
			// aapt resource value: 0x7F0B0155
			public const int ArrowButton = 2131427669;
			
			// aapt resource value: 0x7F0B0156
			public const int AutocompleteList = 2131427670;
			
			// aapt resource value: 0x7F0B0157
			public const int BarsHotelsFragmentContainer = 2131427671;
			
			// aapt resource value: 0x7F0B0158
			public const int CloseFilterLayoutImageButton = 2131427672;
			
			// aapt resource value: 0x7F0B0159
			public const int ContentImageView = 2131427673;
			
			// aapt resource value: 0x7F0B015A
			public const int EventChannelImageView = 2131427674;
			
			// aapt resource value: 0x7F0B015B
			public const int EventSubTitle = 2131427675;
			
			// aapt resource value: 0x7F0B015C
			public const int EventTitle = 2131427676;
			
			// aapt resource value: 0x7F0B015D
			public const int FanClubCloseFilter = 2131427677;
			
			// aapt resource value: 0x7F0B015E
			public const int FanClubFilterAT = 2131427678;
			
			// aapt resource value: 0x7F0B015F
			public const int FanClubFilterActionItem = 2131427679;
			
			// aapt resource value: 0x7F0B0160
			public const int FanClubFilterDE = 2131427680;
			
			// aapt resource value: 0x7F0B0161
			public const int FanClubFilterText = 2131427681;
			
			// aapt resource value: 0x7F0B0162
			public const int FavButton = 2131427682;
			
			// aapt resource value: 0x7F0B0163
			public const int Filter3DBarButton = 2131427683;
			
			// aapt resource value: 0x7F0B0164
			public const int FilterBarButton = 2131427684;
			
			// aapt resource value: 0x7F0B0165
			public const int FilterFragmentHeaderTextView = 2131427685;
			
			// aapt resource value: 0x7F0B0166
			public const int FilterHotelBarButton = 2131427686;
			
			// aapt resource value: 0x7F0B0167
			public const int FilterHotelButton = 2131427687;
			
			// aapt resource value: 0x7F0B0168
			public const int FragmentFilter = 2131427688;
			
			// aapt resource value: 0x7F0B0169
			public const int FragmentMapLayout = 2131427689;
			
			// aapt resource value: 0x7F0B016A
			public const int FragmentRoute = 2131427690;
			
			// aapt resource value: 0x7F0B016B
			public const int InfoImageView = 2131427691;
			
			// aapt resource value: 0x7F0B016C
			public const int InfoTextView = 2131427692;
			
			// aapt resource value: 0x7F0B016D
			public const int ListRouteButton = 2131427693;
			
			// aapt resource value: 0x7F0B016E
			public const int LiveFilterButtonRadioButton = 2131427694;
			
			// aapt resource value: 0x7F0B016F
			public const int LiveFilterButtonTextView = 2131427695;
			
			// aapt resource value: 0x7F0B0170
			public const int LiveFilterFragmentListView = 2131427696;
			
			// aapt resource value: 0x7F0B0171
			public const int LocationResultTextView = 2131427697;
			
			// aapt resource value: 0x7F0B0172
			public const int LongTimelabel = 2131427698;
			
			// aapt resource value: 0x7F0B0173
			public const int MapViewQuickInfo = 2131427699;
			
			// aapt resource value: 0x7F0B0174
			public const int MenuCommandSearchButton = 2131427700;
			
			// aapt resource value: 0x7F0B0175
			public const int MenuCommandSearchText = 2131427701;
			
			// aapt resource value: 0x7F0B0176
			public const int NoFavsTextLabel = 2131427702;
			
			// aapt resource value: 0x7F0B0177
			public const int NoFavsTitleLabel = 2131427703;
			
			// aapt resource value: 0x7F0B0178
			public const int POICellImageView = 2131427704;
			
			// aapt resource value: 0x7F0B0179
			public const int POICellImageViewContainer = 2131427705;
			
			// aapt resource value: 0x7F0B017A
			public const int POIHeaderTitleDividerImageView = 2131427706;
			
			// aapt resource value: 0x7F0B017B
			public const int POIHeaderTitleTextView = 2131427707;
			
			// aapt resource value: 0x7F0B017C
			public const int POIHorDescriptionTextView = 2131427708;
			
			// aapt resource value: 0x7F0B017D
			public const int POIHorTitleTextView = 2131427709;
			
			// aapt resource value: 0x7F0B017E
			public const int POIIconOneImageView = 2131427710;
			
			// aapt resource value: 0x7F0B017F
			public const int POIIconTwoImageView = 2131427711;
			
			// aapt resource value: 0x7F0B0180
			public const int POIImageImageView = 2131427712;
			
			// aapt resource value: 0x7F0B0181
			public const int POIListView = 2131427713;
			
			// aapt resource value: 0x7F0B0182
			public const int POISocialDateTextView = 2131427714;
			
			// aapt resource value: 0x7F0B0183
			public const int POIVerDescriptionTextView = 2131427715;
			
			// aapt resource value: 0x7F0B0184
			public const int POIVerTitleTextView = 2131427716;
			
			// aapt resource value: 0x7F0B0185
			public const int RoomReservationButton = 2131427717;
			
			// aapt resource value: 0x7F0B0186
			public const int RoomReservationTitleTextView = 2131427718;
			
			// aapt resource value: 0x7F0B0187
			public const int RouteResultTextView = 2131427719;
			
			// aapt resource value: 0x7F0B0188
			public const int SearchResultList = 2131427720;
			
			// aapt resource value: 0x7F0B0189
			public const int SearchResultsContainer = 2131427721;
			
			// aapt resource value: 0x7F0B018A
			public const int SeperatorImage = 2131427722;
			
			// aapt resource value: 0x7F0B018B
			public const int actionFavourite = 2131427723;
			
			// aapt resource value: 0x7F0B018C
			public const int alert_image = 2131427724;
			
			// aapt resource value: 0x7F0B018D
			public const int arrowImageView = 2131427725;
			
			// aapt resource value: 0x7F0B018E
			public const int backDeleteButton = 2131427726;
			
			// aapt resource value: 0x7F0B018F
			public const int backSwipeView = 2131427727;
			
			// aapt resource value: 0x7F0B0190
			public const int banner_view = 2131427728;
			
			// aapt resource value: 0x7F0B0191
			public const int barButton = 2131427729;
			
			// aapt resource value: 0x7F0B0192
			public const int btnBackFromRoute = 2131427730;
			
			// aapt resource value: 0x7F0B0193
			public const int btnBackground = 2131427731;
			
			// aapt resource value: 0x7F0B0194
			public const int btnDetail = 2131427732;
			
			// aapt resource value: 0x7F0B0195
			public const int btnExpand = 2131427733;
			
			// aapt resource value: 0x7F0B0196
			public const int btnPoiQuickInfoClose = 2131427734;
			
			// aapt resource value: 0x7F0B0197
			public const int btnRouteRoute = 2131427735;
			
			// aapt resource value: 0x7F0B0198
			public const int btnRouteToPos = 2131427736;
			
			// aapt resource value: 0x7F0B0199
			public const int buttonUp = 2131427737;
			
			// aapt resource value: 0x7F0B019A
			public const int container = 2131427738;
			
			// aapt resource value: 0x7F0B019B
			public const int content_textview = 2131427739;
			
			// aapt resource value: 0x7F0B019C
			public const int deleteTextView = 2131427740;
			
			// aapt resource value: 0x7F0B019D
			public const int dfp_bottom_text = 2131427741;
			
			// aapt resource value: 0x7F0B019E
			public const int dfp_top_text = 2131427742;
			
			// aapt resource value: 0x7F0B019F
			public const int dialog_title_textview = 2131427743;
			
			// aapt resource value: 0x7F0B01A0
			public const int distaceTextView = 2131427744;
			
			// aapt resource value: 0x7F0B01A1
			public const int divider_top_header_map = 2131427745;
			
			// aapt resource value: 0x7F0B01A2
			public const int dropdown_title = 2131427746;
			
			// aapt resource value: 0x7F0B01A3
			public const int emptyListContainer = 2131427747;
			
			// aapt resource value: 0x7F0B01A4
			public const int expandCollapseToggleButton = 2131427748;
			
			// aapt resource value: 0x7F0B01A5
			public const int fanclub_icon = 2131427749;
			
			// aapt resource value: 0x7F0B01A6
			public const int favImageButton = 2131427750;
			
			// aapt resource value: 0x7F0B01A7
			public const int fav_atms_container = 2131427751;
			
			// aapt resource value: 0x7F0B01A8
			public const int fav_live_container = 2131427752;
			
			// aapt resource value: 0x7F0B01A9
			public const int focused_view = 2131427753;
			
			// aapt resource value: 0x7F0B01AA
			public const int fragment = 2131427754;
			
			// aapt resource value: 0x7F0B01AB
			public const int headerlayout = 2131427755;
			
			// aapt resource value: 0x7F0B01AC
			public const int hotelButton = 2131427756;
			
			// aapt resource value: 0x7F0B01AD
			public const int imageview_cat = 2131427757;
			
			// aapt resource value: 0x7F0B01AE
			public const int imageview_channel = 2131427758;
			
			// aapt resource value: 0x7F0B01AF
			public const int imgItemFifthStar = 2131427759;
			
			// aapt resource value: 0x7F0B01B0
			public const int imgItemFirstStar = 2131427760;
			
			// aapt resource value: 0x7F0B01B1
			public const int imgItemFourthStar = 2131427761;
			
			// aapt resource value: 0x7F0B01B2
			public const int imgItemQuickInfoHeader = 2131427762;
			
			// aapt resource value: 0x7F0B01B3
			public const int imgItemQuickInfoHeader4 = 2131427763;
			
			// aapt resource value: 0x7F0B01B4
			public const int imgItemQuickInfoHeader5 = 2131427764;
			
			// aapt resource value: 0x7F0B01B5
			public const int imgItemSecondStar = 2131427765;
			
			// aapt resource value: 0x7F0B01B6
			public const int imgItemThirdStar = 2131427766;
			
			// aapt resource value: 0x7F0B01B7
			public const int infoList = 2131427767;
			
			// aapt resource value: 0x7F0B01B8
			public const int iv_send = 2131427768;
			
			// aapt resource value: 0x7F0B01B9
			public const int layoutBar = 2131427769;
			
			// aapt resource value: 0x7F0B01BA
			public const int layoutItemQuickInfoHeader = 2131427770;
			
			// aapt resource value: 0x7F0B01BB
			public const int layoutItemQuickInfoHeader5 = 2131427771;
			
			// aapt resource value: 0x7F0B01BC
			public const int layoutShowUserPos = 2131427772;
			
			// aapt resource value: 0x7F0B01BD
			public const int layout_stars = 2131427773;
			
			// aapt resource value: 0x7F0B01BE
			public const int list = 2131427774;
			
			// aapt resource value: 0x7F0B01BF
			public const int listMapActionItem = 2131427775;
			
			// aapt resource value: 0x7F0B01C0
			public const int liveButton = 2131427776;
			
			// aapt resource value: 0x7F0B01C1
			public const int liveFragmentOverlay = 2131427777;
			
			// aapt resource value: 0x7F0B01C2
			public const int liveLeftArrow = 2131427778;
			
			// aapt resource value: 0x7F0B01C3
			public const int liveRightArrow = 2131427779;
			
			// aapt resource value: 0x7F0B01C4
			public const int live_glimpse_flipper = 2131427780;
			
			// aapt resource value: 0x7F0B01C5
			public const int liveglimpseFragment = 2131427781;
			
			// aapt resource value: 0x7F0B01C6
			public const int loadingProgressBar2 = 2131427782;
			
			// aapt resource value: 0x7F0B01C7
			public const int locationDescTextView = 2131427783;
			
			// aapt resource value: 0x7F0B01C8
			public const int locationTitleTextView = 2131427784;
			
			// aapt resource value: 0x7F0B01C9
			public const int main_frame = 2131427785;
			
			// aapt resource value: 0x7F0B01CA
			public const int map_fragment = 2131427786;
			
			// aapt resource value: 0x7F0B01CB
			public const int map_view = 2131427787;
			
			// aapt resource value: 0x7F0B01CC
			public const int menu_fav = 2131427788;
			
			// aapt resource value: 0x7F0B01CD
			public const int menu_item_filter = 2131427789;
			
			// aapt resource value: 0x7F0B01CE
			public const int menu_share = 2131427790;
			
			// aapt resource value: 0x7F0B01CF
			public const int montureList = 2131427791;
			
			// aapt resource value: 0x7F0B01D0
			public const int noFavoritesHeaderLabel = 2131427792;
			
			// aapt resource value: 0x7F0B01D1
			public const int poiDetailsExpandedX = 2131427793;
			
			// aapt resource value: 0x7F0B01D2
			public const int poiListViewItemPoiBtn = 2131427794;
			
			// aapt resource value: 0x7F0B01D3
			public const int positionActionItem = 2131427795;
			
			// aapt resource value: 0x7F0B01D4
			public const int progress = 2131427796;
			
			// aapt resource value: 0x7F0B01D5
			public const int result_list_from = 2131427797;
			
			// aapt resource value: 0x7F0B01D6
			public const int result_list_to = 2131427798;
			
			// aapt resource value: 0x7F0B01D7
			public const int sectionTitle = 2131427799;
			
			// aapt resource value: 0x7F0B01D8
			public const int settings_tracking_label = 2131427800;
			
			// aapt resource value: 0x7F0B01D9
			public const int settings_tracking_switch = 2131427801;
			
			// aapt resource value: 0x7F0B01DA
			public const int star1 = 2131427802;
			
			// aapt resource value: 0x7F0B01DB
			public const int star2 = 2131427803;
			
			// aapt resource value: 0x7F0B01DC
			public const int star3 = 2131427804;
			
			// aapt resource value: 0x7F0B01DD
			public const int star4 = 2131427805;
			
			// aapt resource value: 0x7F0B01DE
			public const int star5 = 2131427806;
			
			// aapt resource value: 0x7F0B01DF
			public const int starlayout = 2131427807;
			
			// aapt resource value: 0x7F0B01E0
			public const int starslayout = 2131427808;
			
			// aapt resource value: 0x7F0B01E1
			public const int startLabel = 2131427809;
			
			// aapt resource value: 0x7F0B01E2
			public const int stopLabel = 2131427810;
			
			// aapt resource value: 0x7F0B01E3
			public const int textViewFanClub = 2131427811;
			
			// aapt resource value: 0x7F0B01E4
			public const int textview_header = 2131427812;
			
			// aapt resource value: 0x7F0B01E5
			public const int time_textview = 2131427813;
			
			// aapt resource value: 0x7F0B01E6
			public const int timerBar = 2131427814;
			
			// aapt resource value: 0x7F0B01E7
			public const int title_textview = 2131427815;
			
			// aapt resource value: 0x7F0B01E8
			public const int tv_info = 2131427816;
			
			// aapt resource value: 0x7F0B01E9
			public const int txtBarThreeDBar = 2131427817;
			
			// aapt resource value: 0x7F0B01EA
			public const int txtHotelBar = 2131427818;
			
			// aapt resource value: 0x7F0B01EB
			public const int txtPoiQuickInfoAdress = 2131427819;
			
			// aapt resource value: 0x7F0B01EC
			public const int txtPoiQuickInfoDistance = 2131427820;
			
			// aapt resource value: 0x7F0B01ED
			public const int txtPoiQuickInfoName = 2131427821;
			
			// aapt resource value: 0x7F0B01EE
			public const int txtResultRouteHeader = 2131427822;
			
			// aapt resource value: 0x7F0B01EF
			public const int txtRouteFrom = 2131427823;
			
			// aapt resource value: 0x7F0B01F0
			public const int txtRouteFromEdit = 2131427824;
			
			// aapt resource value: 0x7F0B01F1
			public const int txtRouteTo = 2131427825;
			
			// aapt resource value: 0x7F0B01F2
			public const int txtRouteToEdit = 2131427826;
			
			// aapt resource value: 0x7F0B01F3
			public const int versionLabel = 2131427827;
		}

		public partial class Layout
		{
			// aapt resource value: 0x7F030051
			public const int DropDownAutoComplete = 2130903121;
			
			// aapt resource value: 0x7F030052
			public const int ExpandableListViewFooter = 2130903122;
			
			// aapt resource value: 0x7F030053
			public const int FanClubFilterRight = 2130903123;
			
			// aapt resource value: 0x7F030054
			public const int FanClubListItemView = 2130903124;
			
			// aapt resource value: 0x7F030055
			public const int Fav_List = 2130903125;
			
			// aapt resource value: 0x7F030056
			public const int FilterControl = 2130903126;
			
			// aapt resource value: 0x7F030057
			public const int FragmentMap = 2130903127;
			
			// aapt resource value: 0x7F030058
			public const int GpsLocationItem = 2130903128;
			
			// aapt resource value: 0x7F030059
			public const int HomeFragment = 2130903129;
			
			// aapt resource value: 0x7F03005A
			public const int InfoListFragment = 2130903130;
			
			// aapt resource value: 0x7F03005B
			public const int LiveBannerLayout = 2130903131;
			
			// aapt resource value: 0x7F03005C
			public const int LiveFilterFragmentSelection = 2130903132;
			
			// aapt resource value: 0x7F03005D
			public const int LiveFilterSelectionContentLayoutItem = 2130903133;
			
			// aapt resource value: 0x7F03005E
			public const int LiveGlimpseFragment = 2130903134;
			
			// aapt resource value: 0x7F03005F
			public const int LiveGlimpseItem = 2130903135;
			
			// aapt resource value: 0x7F030060
			public const int POI_DEFAULT_TWO_TEXTVIEW_CELL = 2130903136;
			
			// aapt resource value: 0x7F030061
			public const int POI_DETAILS_DEFAULT_BUTTON_TEXTVIEW_CELL = 2130903137;
			
			// aapt resource value: 0x7F030062
			public const int POI_DETAILS_DEFAULT_TWO_TEXTVIEW_IMAGE_CELL = 2130903138;
			
			// aapt resource value: 0x7F030063
			public const int POI_DETAILS_HEADER_CELL = 2130903139;
			
			// aapt resource value: 0x7F030064
			public const int POI_DETAILS_PICTURE_CELL = 2130903140;
			
			// aapt resource value: 0x7F030065
			public const int POI_DETAILS_SOCIAL_CELL = 2130903141;
			
			// aapt resource value: 0x7F030066
			public const int POI_SOCIAL_EMPTY_LOADING_CELL = 2130903142;
			
			// aapt resource value: 0x7F030067
			public const int PoiDetailsExpanded = 2130903143;
			
			// aapt resource value: 0x7F030068
			public const int QuickInfo = 2130903144;
			
			// aapt resource value: 0x7F030069
			public const int Route = 2130903145;
			
			// aapt resource value: 0x7F03006A
			public const int RoutingResult = 2130903146;
			
			// aapt resource value: 0x7F03006B
			public const int cell_event = 2130903147;
			
			// aapt resource value: 0x7F03006C
			public const int cell_section = 2130903148;
			
			// aapt resource value: 0x7F03006D
			public const int fragment_list = 2130903149;
			
			// aapt resource value: 0x7F03006E
			public const int general_list_item1 = 2130903150;
			
			// aapt resource value: 0x7F03006F
			public const int live_details = 2130903151;
			
			// aapt resource value: 0x7F030070
			public const int nonationalflight_list = 2130903152;
			
			// aapt resource value: 0x7F030071
			public const int poi_list_item = 2130903153;
			
			// aapt resource value: 0x7F030072
			public const int routing_fragment_layout = 2130903154;
		}

		public partial class Menu
		{
			// aapt resource value: 0x7F0C0004
			public const int FavsListMenu = 2131492868;
			
			// aapt resource value: 0x7F0C0005
			public const int app_bar_menu2 = 2131492869;
			
			// aapt resource value: 0x7F0C0006
			public const int detail = 2131492870;
			
			// aapt resource value: 0x7F0C0007
			public const int details_menu = 2131492871;
			
			// aapt resource value: 0x7F0C0008
			public const int menu_filter = 2131492872;
		}

		public partial class Mipmap
		{
			// aapt resource value: 0x7F060000
			public const int default_image = 2131099648;
			
			static Mipmap()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Mipmap()
			{
			}
		}

		public partial class Styleable
		{
			public static int[] assetFont = new int[] {
					2130771968};
			
			// aapt resource value: 0
			public const int assetFont_typeface = 0;
			
			static Styleable()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable()
			{
			}
		}
	}
}
#pragma warning restore 1591

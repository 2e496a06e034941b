/*
 * Gathers string keys used across the app's screens, grouped by area: bottom buttons, nearest
 * places, map filters, favorites, detail view, alerts, ads, info pages, settings and API endpoint
 * names. The values are key names, not display text or URLs, and each one has to be resolved
 * elsewhere to get its text. All members are compile-time constants except NO_FEED_FOUND, which is
 * a static field.
 */
using System;

namespace RenteTor
{
    /// <summary>
    /// The members are const, so their values are copied into any other assembly that uses them
    /// when that assembly compiles. A changed value takes effect there only after it is rebuilt.
    /// </summary>
    public static class Strings
    {
		public const String BUTTON_BARS = "buttonBars";
		public const String BUTTON_HOTELS = "buttonHotels";
		public const String BUTTON_FAVS = "buttonFavs";
		public const String BUTTON_LIVE = "buttonLive";
        public const String LABEL_GPS_NOT_ACTIVE = "labelGPSNotActivated";

        // Nearest-Places
        public const String LABEL_HERE = "labelYouAreHere";
		/// <summary>
		/// The no-position state has two keys, one with a title prefix and one with a label prefix.
		/// </summary>
		public const String TITEL_HERE_NO_POS = "titelYouAreHereNoPos";
        public const String LABEL_HERE_NO_POS = "labelYouAreHereNoPos";
        public const String LABEL_NEAREST_PLACES = "labelNearestPlaces";
        public const String LABEL_NO_NEAREST_PLACES = "labelNoNearestPlaces";
        public const String LABEL_NO_PLACES = "labelNoPoi";
		public const String LABEL_NEAREST_PLACES_NO_GPS = "labelNearestPlacesNoGPS";
		public const String LABEL_GET_ROUTE = "labelRoute";

        // Map/Filter
        public const String MAP_FILTER_BUTTON_SKYBARS = "filterRaldanoBar";
        public const String MAP_FILTER_BUTTON_HOTELS = "filterHotel";
        public const String MAP_FILTER_BUTTON_HOTELBARS = "filterHotelBar";
        public const String MAP_FILTER_BUTTON_THREEDBAR = "filterThreeDBar";

        // Filter-Dialog
        public const String MAP_RESULTS_HEADDING = "mapResultsHeading";
        public const String FILTER_DIALOG_TITLE = "labelFilterDialog";

        // Favorites
        public const String FAV_EVENTS_HEADER = "labelFavEventsHeader";
        public const String FAV_LIVE_EVENTS_HEADER = "labelFavLiveEventsHeader";
        public const String NO_FAV_INFO = "labelNoFavsInfo";
        public const String NO_FAV_HINT = "labelNoFavsHint";
        public const String NO_FAV_DESCRIPTION = "labelNoFavsDescription";
        public const String NO_LIVE_FAV_LABEL = "labelNoLiveFavsDescription";
        public const String NO_EVENT_FAV_LABEL = "labelNoEventFavsDescriptions";

        // Fan-Filter
        public const String BUTTON_FAN_BARS = "buttonFanBars";
        public const String BUTTON_FAN_CLUB_DE = "buttonFanClubDE";
        public const String BUTTON_FAN_CLUB_AT = "buttonFanClubAT";
        public const String FAN_FILTER_INACTIVATE = "fanFilterInactive";
        /// <summary>
        /// These four filter keys follow the same four kinds as the map filter buttons above: bar,
        /// hotel, hotel bar and 3D bar.
        /// </summary>
        public const String BAR_FILTER = "raldanoBarActive";
        public const String HOTEL_FILTER = "hotelActive";
        public const String HOTELBAR_FILTER = "hotelBarActive";
        public const String THREE_D_BAR_FILTER = "threeDBarActive";

        // Detailview
        public const String HOTEL_DETAIL_INFO = "labelInfo";
        public const String HOTEL_DETAIL_SPECIAL_OFFERS_TITLE = "labelSpecialOffersTitle";
        public const String HOTEL_DETAIL_RESERVE_ROOM_TITLE = "labelReserveRoomTitle";
        public const String HOTEL_DETAIL_RESERVE_ROOM_SECTION_TITLE = "labelReserveRoomHeaderTitle";
        public const String HOTEL_DETAIL_RESERVE_ROOM_BUTTON = "labelReserveRoomButton";
        public const String HOTEL_DETAIL_RESERVE_INFO = "labelReserveInfo";
        public const String HOTEL_DETAIL_ADRESS_LABEL = "labelContactAddress";

        // Alerts
        public const String ADD_FAV_ALERT_TITLE = "labelAddFavouriteAlertTitle";
        public const String ADD_FAV_ALERT_DESC = "labelAddFavouriteAlertDescription";
        public const String ALERT_CLOSE_TEXT = "labelAlertClose";

		public const String DELETE_FAV_ALERT_TITLE = "labelDeleteFavouriteAlertTitle";
		public const String DELETE_FAV_ALERT_DESC = "labelDeleteFavouriteAlertDescription";
		public const String DELETE_FAV_ALERT_YES = "labelDeleteFavouriteAlertYes";
		public const String DELETE_FAV_ALERT_NO = "labelDeleteFavouriteAlertNo";

		// Adapter
		public const String  LABEL_GO_TO_TOP = "labelGotoTop";
		public const String  LABEL_REMOVE = "labelRemove";

        // Ads
        public const String ADS_SITE_ID = "siteId";
        public const String ADS_BASE_URL = "baseUrl";
        public const String ADS_FORMAT_ID = "formatId";
        public const String ADS_PAGE_ID = "pageId";

		// HomeActivity
		public const String INFO_VIEW_AGB = "agbHeader";
		public const String INFO_VIEW_PRIVACY = "privacyHeader";
		public const String INFO_VIEW_IMPRESSUM = "impressumHeader";
		public const String INFO_VIEW_HEADER_TEXT = "infoHeader";

        // POITypes
        public const String POI_TYPE_HOTEL = "poitypeHotel";
        public const String POI_TYPE_HOTELBAR = "poitypeHotelbar";
        public const String POI_TYPE_RALDANO_BAR = "poitypeSkybar";
        public const String POI_TYPE_3DBAR = "poitype3dbar";

        //Agb
        public const String AGB_TEXT = "agbText";
        public const String AGB_LABEL = "agbLabel";

        //Info-Fragment 
        public const String INFO_VERSION_LABEL = "versionLabel";

		// AlertView
		public const String ALERT_VIEW_NO_GPS_HEADER_TEXT = "noGpsHeader";
		public const String ALERT_VIEW_NO_GPS_TEXT = "noGpsText";
		public const String ALERT_VIEW_SETTINGS_BUTTON = "noGPSSettings";
        public const String ALERT_VIEW_NO_LISTITEM_TO_ROUTE_HEADER = "noListItemToRouteHeader";
        public const String ALERT_VIEW_NO_LISTITEM_TO_ROUTE_TEXT = "noListItemToRouteText";
        public const String ALERT_VIEW_NO_POS_TO_ROUTE_TEXT = "noPosToRouteText";
		public const String ALERT_VIEW_NO_GPS_BUTTON_TEXT = "noGpsButton";
        public const String ALERT_VIEW_FILTER_HINT_HEADER = "filterSelectionHintTitle";
        public const String ALERT_VIEW_FILTER_HINT_TEXT = "filterSelectionHint";
		public const String ALERT_VIEW_NO_SEARCH_RESULT_TEXT = "noSearchResultText";
		public const String ALERT_VIEW_NO_SEARCH_RESULT_HEADER = "noSearchResultHeader";
		public const String ALERT_VIEW_REMOVE_FAVS_TEXT = "alertRemoveFavsText";
		public const String ALERT_VIEW_REMOVE_FAVE_HEADER = "alertRemoveFavsHeader";
        /// <summary>
        /// The first button of the remove-favorites alert uses a cancel-text key, while the second
        /// uses the remove-action key.
        /// </summary>
        public const String ALERT_VIEW_REMOVE_FAVS_FIRST_BUTTON = "alertCancelButtonText";
		public const String ALERT_VIEW_REMOVE_FAVE_SECOND_BUTTON = "alertRemoveFavsButtonText";
        public const String ALERT_VIEW_ROUTING_INFO = "routingInfoText";
        public const String ALERT_VIEW_OK_BUTTON_TEXT = "alertOK";
        public const String ALERT_VIEW_CANCEL_BUTTON_TEXT = "alertCancel";
        public const String ALERT_VIEW_STANDARD_HEADER = "alertStandardHeader";

        // RoutingDetailFragment
        public const String ROUTING_BOTTOM_TEXT = "routingBottomText";

        // SplashActivity
        public const String ALERT_VIEW_NO_INTERNET_HEADER_TEXT = "noNetworkHeader";
        public const String ALERT_VIEW_NO_INTERNET_TEXT = "noNetworkText";
        public const String ALERT_VIEW_NO_INTERNET_BUTTON_TEXT = "noNetworkButton";

		// Settings

		public const String SETTINGS_TITLE = "settingsTitleLabel";
		public const String NO_TRACKING_LABEL = "noTrackingLabel";
		public const String NO_SETTINGS_LABEL = "noSettingsLabel";
        public const String SETTINGS_REMOVE_FAVS_LABEL = "removeFavsLabel";
        public const String NO_SEARCH_KEYWORD_LABEL = "noSearchKeyword";
        public const String SEARCH_HINT = "searchHint";
		public const String NO_FAVS_SETTINGS_LABEL = "noFavsLabel";
		public const String LOOKING_FOR_POS = "lookingForPos";

        // api
        public const String SEARCH_API_URL_EXT = "searchApiUrl";
        public const String SEARCH_API_DETAILS_URL_EXT = "searchApiDetailsUrl";
		public const String SEARCH_API_CLUBS_URL_EXT = "searchApiClubsUrl";
		public const String SEARCH_API_BOOKMARKS_URL_EXT = "searchApiBookmarksUrl";
		public const String SIMPLE_SEARCH_URL_EXT = "simpleSearchUrl";
		public const String SHARE_REDIRECT_URL_EXT = "shareRedirectUrl";
		/// <summary>
		/// Both default text keys sit in the api group, but their values name plain text rather
		/// than an endpoint.
		/// </summary>
		public const String DEF_TOP_TEXT = "defTopText";
		public const String DEF_BOTTOM_TEXT = "defBottomText";
		/// <summary>
		/// Unlike the const members, this static field can be reassigned at runtime and is read
		/// where used instead of being copied into callers. It also can't appear as a switch case
		/// label or an attribute argument.
		/// </summary>
		public static String NO_FEED_FOUND = "labelNoFeedFound";
    }
}

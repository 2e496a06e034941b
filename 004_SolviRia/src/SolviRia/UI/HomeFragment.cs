/*
 * Runs the app's home screen. It inflates a layout with four text buttons and two image buttons,
 * finds two embedded fragments, and fills the button labels asynchronously from the global config
 * module. Resume and Pause attach and detach the click handlers, resume and pause the embedded
 * fragments and the newsticker loader, and the first Resume after each view creation also requests
 * newsticker data. All six click handlers share one flag, so only one navigation can start until
 * the next Resume clears it. Public entry points open a POI detail or a live event detail, and a
 * privacy alert appears on resume while first boot holds and it has not been accepted.
 */
using System;

using Android.Support.V4.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using RenteTor;
using Raldano.Common.UI;
using Android.Content;
using Android.Graphics;
using MoreLinq;
using Raldano.Common.Control;
using Raldano.Common.Control.Newsticker;
using Raldano.Common;

namespace SolviRia.UI
{
	public class HomeFragment : NavigationRootFragment
	{
		/// <summary>
		/// Root of the inflated layout. It is null after OnDestroyView, and LoadStrings checks that
		/// before it touches the buttons.
		/// </summary>
		ViewGroup view;

		Button hotelButton;
		Button barButton;
		Button favButton;
		Button liveButton;
	    ImageButton infoButton;
	    ImageButton settingsButton;
        
	    private WebViewFragment agbFragment;

	    private MapFragment MapFragment { get; set; }
		private LivePlannerFragment LivePlannerFragment { get; set; }
		private LiveGlimpseFragment LiveGlimpseFragment { get; set; }
		private FavListFragment FavListFragment { get; set; }
        SettingsFragment SettingsFragment { get; set; }
		private Raldano.Common.UI.NewstickerFragment NewstickerFragment { get; set; }
        private InfoListFragment InfoListFragment { get; set; }

		private bool IsFirstTime { get; set; }
		
		/// <summary>
		/// Shared by all six click handlers. The first click sets it, and every later click is
		/// ignored until Resume clears it, so a double tap cannot start two navigations.
		/// </summary>
		private bool buttonpressed;
		
		const String MAP_FRAGMENT_TAG = "map_fragment";
		const String LIVE_PLANER_FRAGMENT_TAG = "live_planer_fragment";
		const String FAV_LIST_FRAGMENT_TAG = "fav_list_fragment";
		const String INFO_FRAGMENT_TAG = "info_list_fragment";
		const String SETTINGS_FRAGMENT_TAG = "settings";
        const String WEB_FRAGMENT_TAG = "web_view_fragment";

		public HomeFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		/// <summary>
		/// The child fragments are created once per HomeFragment and reused for every navigation.
		/// The single MapFragment serves both the bar and hotel buttons, each of which sets a
		/// different filter on it first.
		/// </summary>
		public HomeFragment()
		{
			LivePlannerFragment = new LivePlannerFragment();
			FavListFragment = new FavListFragment();
			InfoListFragment = new InfoListFragment();
			SettingsFragment = new SettingsFragment();
			MapFragment = new MapFragment();
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.HomeFragment, container, false) as ViewGroup;

			hotelButton = view.FindViewById<Button>(Resource.Id.hotelButton);
			barButton = view.FindViewById<Button>(Resource.Id.barButton);
			favButton = view.FindViewById<Button>(Resource.Id.favButton);
			liveButton = view.FindViewById<Button>(Resource.Id.liveButton);
            infoButton = view.FindViewById<ImageButton>(Resource.Id.infoButton);
            settingsButton = view.FindViewById<ImageButton>(Resource.Id.settingsButton);
		    // The labels stay empty until LoadStrings supplies the configured texts.
		    hotelButton.Text = barButton.Text = favButton.Text = liveButton.Text = "";

		    // These embedded fragments are looked up rather than created, so either can be null,
		    // and Resume and Pause check for that.
		    LiveGlimpseFragment = FragmentManager.FindFragmentById(Resource.Id.liveglimpseFragment) as LiveGlimpseFragment;
		    NewstickerFragment = FragmentManager.FindFragmentById (Resource.Id.newsticker_fragment) as Raldano.Common.UI.NewstickerFragment;

		    hotelButton.Typeface = barButton.Typeface = favButton.Typeface = liveButton.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
		    hotelButton.TextSize = barButton.TextSize = favButton.TextSize = liveButton.TextSize = 16;

			// This is reset on every view creation, so the newsticker data request in Resume runs
			// again after the view is rebuilt.
			IsFirstTime = true;

		    LoadStrings();

			return view;
		}

	    /// <summary>
	    /// Async void: the view can be destroyed while the first string is awaited, so the
	    /// labels are set only if the view still exists.
	    /// </summary>
	    private async void LoadStrings()
	    {
			// Only the hotels label is awaited. The other three are read synchronously after it,
			// inside the same null check, so all four are set together or not at all.
			var strings = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			var hotelsText = await strings.GetStringAsync("buttonHotels");

			if(view != null)
			{
				this.hotelButton.Text = hotelsText;
				this.barButton.Text = strings.GetString("buttonBars");
				this.favButton.Text = strings.GetString("buttonFavs");
				this.liveButton.Text = strings.GetString("buttonLive");
			}
	    }

        public async void ShowDetailExternal(String id)
        {
            // The detail screen is a single shared instance. If it is already added, it is
            // refreshed in place and the options menu is rebuilt. Otherwise it is pushed as the
            // next fragment.
            var detailFragment = POIDetailsFragment.Instance;
            var poi = await RenteTorAPI.Instance.GetSingleItemAsync(id);
            // An unknown id (or no network) leaves the screen as it is.
            if (poi == null)
                return;
            // EnrichFavsPois works on a collection, so the single item is wrapped in a one-element
            // array and the first result is taken back.
            detailFragment.PoiItem = Favourites.Instance.EnrichFavsPois(new[] { poi })[0];
            if (detailFragment.IsAdded)
            {
                detailFragment.Refresh();
                Activity.InvalidateOptionsMenu();
            }
            else
            {
                this.NavigateToNextFragment(detailFragment, POIDetailsFragment.POI_DETAIL_FRAGMENT_TAG);
            }
        }

		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
		}
        
        /// <summary>
        /// Every subscription here is paired with an unsubscription in Pause. Without that pairing,
        /// each resume would add another handler, and one click would navigate several times.
        /// </summary>
        protected override void Resume ()
		{
            ((MainActivity)Activity).CreateMenu = HandleMenuCreate;
            ((MainActivity)Activity).BackButtonShown = false;
            ((MainActivity)Activity).BackEnabled = true;
			Activity.InvalidateOptionsMenu (); 

			// This clears the guard set by the last click, so the buttons work again when the home
			// screen returns.
			buttonpressed = false;
			barButton.Click += HandleBarButtonClick;
			liveButton.Click += HandleLiveButtonClicked;
			favButton.Click += HandleFavButtonClicked;
			hotelButton.Click += HandleHotelButtonClick;
            infoButton.Click += HandleInfoButtonClick;
            settingsButton.Click += HandleSettingsButtonClick;

			if(LiveGlimpseFragment != null)
			{
				LiveGlimpseFragment.TriggerResume();
			}

			if(NewstickerFragment != null)
			{
				NewstickerFragment.TriggerResume ();
			}

			// The loader is resumed on every Resume, but the data load below runs only once per
			// view creation.
			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).Resume ();

			if(IsFirstTime)
			{
				AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).LoadNewstickerData (true);
				IsFirstTime = false;
			}

		    // This check runs on every Resume, so the alert comes back each time the screen
		    // resumes while first boot holds and the privacy notice has not been accepted.
		    ShowCookieAlert();
		}

        /// <summary>
        /// Only HandlePrivacyClicked sets this, and the value lives only on this instance, so a new
        /// HomeFragment starts with it false.
        /// </summary>
        public bool IsCookieAccepted { get; private set; }

        private AlertFragment alert;

	    private WebViewFragment webFragment;

        private void ShowCookieAlert()
        {
                if(AppLogic.Instance.FirstTimeBootUp && !IsCookieAccepted)
                {
                    // Each showing creates a new AlertFragment and subscribes HandlePrivacyClicked
                    // to it.
                    alert = new AlertFragment(true, true);
                    alert.message = "Wir verwenden in dieser App Cookies und ähnliche Technologien. Durch die Nutzung unserer App stimmen Sie dem Einsatz dieser Technologien zu. Weitere Informationen hierzu sowie Hinweise, wie Sie der Verwendung dieser Technologien widersprechen können, finden Sie in der App im Bereich „Datenschutz“.";
                    alert.header = "Datenschutz & Cookies";
                    alert.okButtonText = "OK";
                    alert.cancelButtonText = "Datenschutz";
                    alert.Accepted += HandlePrivacyClicked;
                    alert.Show();
                }
        }

        /// <summary>
        /// When the alert is not accepted, this opens the privacy page in a WebViewFragment,
        /// reusing one if it exists, and IsCookieAccepted stays false. When it is accepted, the
        /// cached web fragment is dropped and the flag is set.
        /// </summary>
        private void HandlePrivacyClicked(bool accepted)
        {
            if (!accepted)
            {
                if (webFragment == null)
                {
                    this.webFragment = new WebViewFragment();
                }
                this.NavigateToNextFragment(this.webFragment, WEB_FRAGMENT_TAG);
                webFragment.currentType = WebViewFragment.VIEW_TYPE.PRIVACY;
            }
            else
            {
                if (webFragment != null)
                {
                    // With the reference released, any later privacy visit builds a new
                    // WebViewFragment.
                    webFragment = null;
                }
                this.IsCookieAccepted = true;
            }
        }

        /// <summary>
        /// Mirrors Resume in reverse: handlers are detached, the menu callback is cleared, and the
        /// embedded fragments and the loader are paused.
        /// </summary>
        protected override void Pause ()
		{
			barButton.Click -= HandleBarButtonClick;
			liveButton.Click -= HandleLiveButtonClicked;
			favButton.Click -= HandleFavButtonClicked;
			hotelButton.Click -= HandleHotelButtonClick;
            infoButton.Click -= HandleInfoButtonClick;
            settingsButton.Click -= HandleSettingsButtonClick;

            ((MainActivity)Activity).CreateMenu = null;
			Activity.InvalidateOptionsMenu (); 

			if(LiveGlimpseFragment != null)
			{
				LiveGlimpseFragment.TriggerPause();
			}

			if(NewstickerFragment != null)
			{
				NewstickerFragment.TriggerPause ();
			}

			AppLogic.Instance.GetModule<NewstickerLoader> (AppLogic.MODULE.NEWSTICKER_LOADER).Pause ();
		}

		/// <summary>
		/// Nothing to reload here. The screen's content comes from the embedded fragments and the
		/// strings loaded on view creation.
		/// </summary>
		public override void Refresh ()
		{

		}

		public override void TrackPageVisit ()
		{
			// The same name is sent as the tracked state and as the site.pagename value.
			const string pageName = "home";

			OmnitureHelper.TrackState (pageName, new object[] { "site.pagename", pageName });
		}

		void HandleBarButtonClick (object sender, EventArgs e)
		{
			if (!this.buttonpressed) {
				this.buttonpressed = true;

                // HOTELBAR is part of both this filter and the hotel filter, so those POIs appear
                // under either button.
                var filter = POI.TYPE.BAR | POI.TYPE.HOTELBAR | POI.TYPE.THREE_D_BAR;

				// This is set on the shared detail fragment before the map opens, so details
				// reached from the map carry this screen name.
				POIDetailsFragment.Instance.LastScreenName = "bars";
                this.MapFragment.selectedFilter = filter;
				this.NavigateToNextFragment (this.MapFragment, MAP_FRAGMENT_TAG);
			}
		}

		void HandleHotelButtonClick (object sender, EventArgs e)
		{
			if (!this.buttonpressed) {
				this.buttonpressed = true;
                var filter = POI.TYPE.HOTEL | POI.TYPE.HOTELBAR;

				POIDetailsFragment.Instance.LastScreenName = "hotels";

                this.MapFragment.selectedFilter = filter;
				this.NavigateToNextFragment (this.MapFragment, MAP_FRAGMENT_TAG);
			}
		}

		/// <summary>
		/// Same guard pattern without a map filter or screen name.
		/// </summary>
		void HandleLiveButtonClicked (object sender, EventArgs e)
		{
			if (!this.buttonpressed) {
				this.buttonpressed = true;
				this.NavigateToNextFragment (this.LivePlannerFragment, LIVE_PLANER_FRAGMENT_TAG);
			}
		}

		void HandleFavButtonClicked (object sender, EventArgs e)
		{
			if (!this.buttonpressed) {
				this.buttonpressed = true;
				POIDetailsFragment.Instance.LastScreenName = "favs";
				this.NavigateToNextFragment (this.FavListFragment, FAV_LIST_FRAGMENT_TAG);
			}
		}

        void HandleInfoButtonClick(object sender, EventArgs e)
        {
            if (!this.buttonpressed)
            {
                this.buttonpressed = true;
                this.NavigateToNextFragment(this.InfoListFragment, INFO_FRAGMENT_TAG);
            }
        }

        /// <summary>
        /// The settings and info image buttons go through the same one-click guard as the text
        /// buttons.
        /// </summary>
        void HandleSettingsButtonClick(object sender, EventArgs e)
        {
            if (!this.buttonpressed)
            {
                this.buttonpressed = true;
                this.NavigateToNextFragment(this.SettingsFragment, SETTINGS_FRAGMENT_TAG);
            }
        }

        /// <summary>
        /// Follows the same refresh-or-navigate pattern as ShowDetailExternal on a shared
        /// LiveDetailsFragment instance, but it skips the buttonpressed guard and the menu rebuild.
        /// </summary>
        public void OpenLiveDetail(Raldano.Common.Control.LiveEvent liveEvent)
        {
			LiveDetailsFragment fragment = LiveDetailsFragment.Instance;
			fragment.LiveEvent = liveEvent;

			if(fragment.IsAdded)
			{
				fragment.Refresh ();
			}
			else
			{
				this.NavigateToNextFragment (LiveDetailsFragment.Instance, LivePlannerFragment.LIVE_DETAILS_FRAGMENT);
			}
        }

		/// <summary>
		/// Registered as MainActivity's menu callback in Resume. Clearing the menu leaves the home
		/// screen with no option items.
		/// </summary>
		Android.Views.IMenu HandleMenuCreate(Android.Views.IMenu menu)
		{
			menu.Clear ();
			return menu;
		}

		/// <summary>
		/// After the views are disposed, every view field is set to null. LoadStrings relies on
		/// view being null here so it does not write into destroyed buttons.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			UIUtils.ClearAndDispose(hotelButton, barButton, favButton, liveButton, view, infoButton, settingsButton);

		    view = null;
		    hotelButton = null;
		    barButton = null;
		    favButton = null;
		    liveButton = null;
		    infoButton = null;
		    settingsButton = null;
		}
    }
}

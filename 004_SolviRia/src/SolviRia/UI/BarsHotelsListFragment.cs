/*
 * Shows a list of hotels and bars in one of two modes: a nearby list sorted by distance from the
 * current position, or a favourites list loaded from Favourites.Instance whose rows can be swiped
 * to delete. OnCreateView builds the view once, adding a header row that holds a progress bar and
 * an empty-state text, and attaches the nested adapter to the swipe list. The adapter reads
 * CurrentPois, CurrentPosition and CurrentSelectedIndex from the fragment each time it draws a
 * row, so HandleListChanged, which sorts and stores the list, is the main way new data reaches the
 * screen. Resume subscribes the click handlers and Pause removes the same ones, so the two must
 * stay paired. Choosing a row's radio button sets the selection that the route button uses, either
 * to open routing or, in edit mode, to remove that favourite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Views;
using Android.Widget;
using Com.FortySevenDeg.SwipeListView;
using MoreLinq;
using RenteTor;
using SolviRia.UI;
using Raldano.Common.Control;
using Raldano.Common.UI;
using Android.Content;
using Android.Util;

namespace SolviRia.UI
{

	/// <summary>
	/// List fragment that works with the shared details and routing fragments and with an inner
	/// adapter that reads its state directly.
	/// </summary>
	public class BarsHotelsListFragment : ResumableFragment
    {
        public const string BARS_HOTELS_LIST_FRAGMENT_TAG = "bars_hotels_list_fragmnet";

        View view;

        TextView locationTitleTextView;
        TextView locationDescTextView;
        TextView nearestPOIsTextView;
        View userPosContainer;
        View header;
        /// <summary>
        /// Public so other code can reach it; HandleListChanged shows or hides it together with
        /// RouteButton.
        /// </summary>
        public ImageView maskImageView;
        TextView headerTextView;
        /// <summary>
        /// Called by HandleCheckedChange with the new checked state of the expand/collapse toggle;
        /// a null value means nobody is listening.
        /// </summary>
        public Action<bool> CheckedChange{ get; set;}
        /// <summary>
        /// When set, HandleShowMenu asks this map fragment to show its menu items instead of
        /// restoring the back button on the activity.
        /// </summary>
        public MapFragment MapFrag { get; set;}

        /// <summary>
        /// The list's adapter is a HeaderViewListAdapter because a header view is added, so code
        /// throughout unwraps WrappedAdapter to reach the POIsAdapter. The nested adapter also
        /// reads this private property.
        /// </summary>
        SwipeListView POIListView { get; set; }

        /// <summary>
        /// Shared with POIsAdapter, which takes its row count and row data from here.
        /// HandleListChanged replaces it with a sorted copy, and a null value makes the adapter
        /// report zero rows.
        /// </summary>
        public IList<POI> CurrentPois { get; set; }
        public GeoCoordinate CurrentPosition { get; set; }
        public string CurrentAddressString { get; set; }
        /// <summary>
        /// Index of the chosen row in CurrentPois, or -1 when no row is chosen. The constructor,
        /// UpdateSelectedIndex and the adapter's POISelected set it. HandleListChanged replaces the
        /// list but leaves this index unchanged.
        /// </summary>
        public int CurrentSelectedIndex { get; set; }
        public POI SelectedPOI { get; set; }
		/// <summary>
		/// Set to true in OnCreateView. HandleListChanged changes the route button's visibility
		/// only while this is true.
		/// </summary>
		public bool routeButtonVisible;

        /// <summary>
        /// Keeps repeated taps from pushing the details fragment more than once; Resume clears it
        /// when the list is shown again.
        /// </summary>
        private bool detailSelected;
        private bool routeButtonClicked;

        /// <summary>
        /// Chosen once in the constructor. It decides swipe mode, which header shows, which click
        /// event is used and whether Refresh reloads anything.
        /// </summary>
        private bool IsFav
        {
            get;
            set;
        }

        public bool IsShown { get; set; }

        private TextView EmptyTextView{ get; set; }

        /// <summary>
        /// Collects every favourite added or removed from this list. Entries are only appended, so
        /// the same POI can appear more than once.
        /// </summary>
        public List<POI> changedFavPois { get; set; }

        public Button RouteButton { get; private set; }

        public ToggleButton ExpandCollapseButton { get; private set; }

        /// <summary>
        /// Both are shared single instances taken from their static Instance properties. Their
        /// properties are overwritten before each navigation.
        /// </summary>
        private POIDetailsFragment POIDetailsFragment { get; set; }
        private RoutingFragment RoutingFragment { get; set; }
        /// <summary>
        /// fav selects favourites mode. CurrentSelectedIndex starts at -1, meaning no row is chosen
        /// yet.
        /// </summary>
        public BarsHotelsListFragment(bool fav = false) : base(false)
        {
			IsFav = fav;

            POIDetailsFragment = POIDetailsFragment.Instance;
            RoutingFragment = RoutingFragment.Instance;

			CurrentSelectedIndex = -1;

            DoTrack = true;
        }

        /// <summary>
        /// Listener on the swipe list. In favourites mode its FrontClicked event carries row taps
        /// in place of the list's ItemClick.
        /// </summary>
        private OpenCloseHidingListener SwipeListHandler { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public string LastScreenName { get; set; }

        /// <summary>
        /// Inflates the layout, looks up and styles the fixed views, builds the header row and
        /// attaches the adapter and swipe listener. The header has to be added before the adapter
        /// is set so that the list wraps the adapter in a HeaderViewListAdapter.
        /// </summary>
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_list, container, false);
            routeButtonVisible = true;

            locationTitleTextView = view.FindViewById<TextView>(Resource.Id.locationTitleTextView);
            locationDescTextView = view.FindViewById<TextView>(Resource.Id.locationDescTextView);

            nearestPOIsTextView = view.FindViewById<TextView>(Resource.Id.nearestPOIsTextView);
            this.RouteButton = view.FindViewById<Button>(Resource.Id.routeButton);
            changedFavPois = new List<POI>();
            maskImageView = view.FindViewById<ImageView>(Resource.Id.montureList);

            // Localised strings come from the global config module; each key lookup here and below
            // goes through this source.
            StringsSettings settings = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings();

            locationTitleTextView.Text = settings.GetString("labelYouAreHere");
            nearestPOIsTextView.Text = settings.GetString("labelNearestPlaces");

            locationDescTextView.Typeface = nearestPOIsTextView.Typeface = GlobalConstants.Font.HELVETICA_FONT;
            locationTitleTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
            locationTitleTextView.SetTextSize(ComplexUnitType.Dip, 10);
            locationDescTextView.SetTextSize(ComplexUnitType.Dip, 10);
            nearestPOIsTextView.SetTextSize(ComplexUnitType.Dip, 17);

            userPosContainer = view.FindViewById(Resource.Id.layoutShowUserPos);
            // Nearby mode shows the user-position block and the nearest-places title. Favourites
            // mode hides them and shows the favourites header instead.
            nearestPOIsTextView.Visibility = userPosContainer.Visibility = IsFav ? ViewStates.Gone : ViewStates.Visible;
            header = view.FindViewById(Resource.Id.divider_top_header_map);
            header.Visibility = IsFav ? ViewStates.Visible : ViewStates.Gone;
            headerTextView = view.FindViewById<TextView>(Resource.Id.headerTextView);
            headerTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelFavEventsHeader");
            headerTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
            headerTextView.SetTextSize(ComplexUnitType.Dip, 17);

            RouteButton.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelRoute");
            ExpandCollapseButton = view.FindViewById<ToggleButton>(Resource.Id.expandCollapseToggleButton);

            POIListView = view.FindViewById<SwipeListView>(Resource.Id.POIListView);

            // Swiping is off for the nearby list; only favourites can be swiped to delete.
            if (!IsFav)
            {
                POIListView.setSwipeMode(SwipeListView.SWIPE_MODE_NONE);
            }
            else
            {
                view.SetBackgroundColor(Android.Graphics.Color.Transparent);
            }

            // The using blocks dispose only the C# wrapper objects once the block ends. The header
            // views themselves have already been added to the list and stay there.
            using (LinearLayout headerLayout = new LinearLayout(inflater.Context))
            {
                using (var headerParams = new AbsListView.LayoutParams(
                    ViewGroup.LayoutParams.MatchParent, // width
                    ViewGroup.LayoutParams.WrapContent)) //height
                {
                    headerLayout.LayoutParameters = headerParams;
                    headerLayout.Orientation = Android.Widget.Orientation.Vertical;

                    using (var lpr = new LinearLayout.LayoutParams(
                            ViewGroup.LayoutParams.MatchParent, // width
                            UIUtils.ToDip(30, Activity)))
                    {

                        ProgressBar bar = new ProgressBar(inflater.Context);
                        bar.Indeterminate = true;

                        // The spinning progress bar is exposed as EmptyView. RefreshAsync shows it
                        // while loading, and GetOverallHeight uses its height when the adapter has
                        // no rows.
                        EmptyView = bar;

                        // Turns 8 dip into pixels for the top margin; on a display with density
                        // 2.0 this gives 16 px.
                        lpr.TopMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 8.0f, inflater.Context.Resources.DisplayMetrics);

                        headerLayout.AddView(bar, lpr);
                    }

                    EmptyTextView = new TextView(inflater.Context);

                    using (var lpr = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent))
                    {
                        int margin = UIUtils.ToDip(6, Activity);
                        lpr.LeftMargin = lpr.RightMargin = lpr.TopMargin = margin;
                        EmptyTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
                        EmptyTextView.SetTextSize(ComplexUnitType.Dip, 14);
                        // The empty text differs by mode: no favourites for the favourites list,
                        // no nearby places for the nearby list.
                        EmptyTextView.Text = IsFav ? AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelNoEventFavsDescriptions") : AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelNoNearestPlaces");

                        headerLayout.AddView(EmptyTextView, lpr);
                    }

                    // The header is added as not selectable. Data rows therefore start at list
                    // position 1, which is why OnPOIClicked subtracts one.
                    POIListView.AddHeaderView(headerLayout, null, false);
                }
            }

            POIListView.SwipeAdapter = new POIsAdapter(this);

			// Given the backSwipeView id, the same one each row's BackSwipeView property looks up.
			SwipeListHandler = new OpenCloseHidingListener(POIListView, Resource.Id.backSwipeView);
            POIListView.setSwipeListViewListener(SwipeListHandler);

            return view;
        }

        public View EmptyView { get; private set; }

        /// <summary>
        /// Finds selectedPOI in CurrentPois through IndexOf, which depends on POI equality. A POI
        /// that is not in the list sets the index to -1 and clears SelectedPOI. When CurrentPois is
        /// null, nothing changes.
        /// </summary>
        public void UpdateSelectedIndex(POI selectedPOI)
        {
            if (CurrentPois != null)
            {
                this.CurrentSelectedIndex = CurrentPois.IndexOf(selectedPOI);

                if (CurrentSelectedIndex < 0)
                {
                    this.SelectedPOI = null;
                    return;
                }

                SelectedPOI = selectedPOI;
            }
        }

        /// <summary>
        /// ItemClick handler used in nearby mode; e.Position counts the header row.
        /// </summary>
        private void POIClicked(object sender, AdapterView.ItemClickEventArgs e)
        {
            OnPOIClicked(e.Position);
        }

        /// <summary>
        /// FrontClicked handler used in favourites mode. Post runs the navigation later on the UI
        /// thread, after the current touch dispatch has finished.
        /// </summary>
        private void POIClicked(int pos)
        {
			POIListView.Post(() => OnPOIClicked(pos));
        }

        private void OnPOIClicked(int pos)
        {
			// Removes the header row from the count: list position 1 becomes index 0 in
			// CurrentPois.
			pos = pos - 1;

			this.NavigateToDetails(pos);
        }

        /// <summary>
        /// Hands the tapped POI and the user position to the shared details fragment, then pushes
        /// that fragment through the navigation fragment. After navigating, it closes any alert
        /// left open by the route button.
        /// </summary>
        private void NavigateToDetails(int position)
        {
			// Only a null or empty list is checked here; position comes from the tap and is used
			// as it is.
			if (this.CurrentPois != null && this.CurrentPois.Count > 0)
			{
                POI theOne = this.CurrentPois[position];
                POIDetailsFragment.PoiItem = theOne;
                POIDetailsFragment.UserCurrentPosition = CurrentPosition;

                var nav = this.GetNavigationFragment();
                if (nav)
                {
                    // Only the first tap after Resume navigates, while later taps are ignored
                    // until Resume clears detailSelected again.
                    if (!detailSelected)
                    {
                        detailSelected = true;

                        nav.NavigateToNextFragment(POIDetailsFragment, POIDetailsFragment.POI_DETAIL_FRAGMENT_TAG);
                    }

                    if (alert != null && alert.IsAdded)
                    {
                        alert.ForceClose();
                        alert = null;
                    }
                }
			}
        }

		/// <summary>
		/// Shows the progress bar, refreshes the address text, and then passes either the
		/// favourites of the given type (ALL by default) or the current list back through
		/// HandleListChanged, so the list is sorted again for the current position. If EmptyView is
		/// null, the view is not built and nothing happens.
		/// </summary>
		public async Task RefreshAsync(POI.TYPE filterTypeFavs = POI.TYPE.ALL)
        {
             if (EmptyView != null)
             {
                EmptyView.Visibility = ViewStates.Visible;
                // CurrentLocationToString is async void and is not awaited here; the address text
                // updates whenever its lookup finishes.
                CurrentLocationToString(CurrentPosition);

				 HandleListChanged(IsFav ? 
                                   await Favourites.Instance.GetFavsAsync(filterTypeFavs) : 
				                           CurrentPois);
					
                // Checked again because OnDestroyView can clear EmptyView while the favourites
                // load is being awaited.
                if (EmptyView != null)
                {
                    EmptyView.Visibility = ViewStates.Gone;
                }
            }
        }

		private bool _EditMode;
		/// <summary>
		/// Setting this switches the route button's caption between remove and route, so
		/// RouteButton must already exist, which happens after OnCreateView.
		/// HandleRouteButtonClicked branches on this value.
		/// </summary>
		public bool EditMode {
			get {
				return _EditMode;
			}
			set {
				this.RouteButton.Text = value ? AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString
				("labelRemove") : AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelRoute");
				_EditMode = value;
			}
		}

		/// <summary>
		/// Resets the navigation guards, subscribes the click handlers that Pause later removes,
		/// redraws with the current position and reloads the nearby list.
		/// </summary>
		protected override void Resume()
        {
            (this.Activity as MainActivity).BackButtonShown = true;
            detailSelected = routeButtonClicked = false;

			if (!IsFav)
			{
				// Each mode listens to exactly one tap source, and Pause must remove the same one.
				POIListView.ItemClick += POIClicked;
			} else {
				SwipeListHandler.FrontClicked += POIClicked;
			}

			if (EmptyTextView != null)
			{
                EmptyTextView.Visibility = (CurrentPois != null && CurrentPois.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
			}

			this.ExpandCollapseButton.CheckedChange += HandleCheckedChange;
			this.RouteButton.Click += HandleRouteButtonClicked;

            // Since newPos equals CurrentPosition here, UpdatePosition only asks the adapter to
            // redraw, and no new address is looked up.
            UpdatePosition(CurrentPosition);
            this.Refresh();
        }

        /// <summary>
        /// Forwards the toggle state to CheckedChange, then sets the header text to white when
        /// checked and to white at 50% alpha when unchecked.
        /// </summary>
        void HandleCheckedChange (object sender, CompoundButton.CheckedChangeEventArgs e)
        {
            if(CheckedChange != null)
            {
                CheckedChange(e.IsChecked);
            }
            headerTextView.SetTextColor(e.IsChecked?Android.Graphics.Color.White:UIUtils.WithAlpha(Android.Graphics.Color.White,0.5f));
		}

		/// <summary>
		/// Removes exactly the handlers that Resume added. Without this, each Resume would add
		/// another subscription, and one tap would run the handler several times.
		/// </summary>
		protected override void Pause()
		{
			if (!IsFav) {
				POIListView.ItemClick -= POIClicked;
			} else {
				SwipeListHandler.FrontClicked -= POIClicked;
			}

			this.ExpandCollapseButton.CheckedChange -= HandleCheckedChange;
			this.RouteButton.Click -= HandleRouteButtonClicked;
		}

        /// <summary>
        /// Only nearby mode reloads here; the favourites list changes only through explicit
        /// RefreshAsync calls.
        /// </summary>
        public override void Refresh()
        {
            if(!IsFav)
                RefreshAsyncNoWait();
        }

        /// <summary>
        /// Lets the synchronous Refresh override start an asynchronous reload without waiting for
        /// it to finish.
        /// </summary>
        private async void RefreshAsyncNoWait()
        {
             await RefreshAsync();
        }


        /// <summary>
        /// Reports a page view only while the fragment is visible and LastScreenName is set. The
        /// array alternates keys and values; for a screen named "Home" with 3 rows it starts
        /// "site.pagename","list","section.level1","Home","list.nr_items","3", and the coordinate
        /// pair is appended only when a position is known.
        /// </summary>
        public override void TrackPageVisit()
        {
            if (this.IsVisible && LastScreenName != null)
            {
                string section = "list";
                string trackpageName = LastScreenName + "::" + section;

                List<string> eVarList = new List<string> { "site.pagename", section, "section.level1", LastScreenName };
                eVarList.Add("list.nr_items");
                eVarList.Add((CurrentPois != null ? CurrentPois.Count : 0).ToString());

                if (CurrentPosition != null)
                {
                    eVarList.Add("location.coordinate");
                    eVarList.Add(string.Concat(CurrentPosition.Lat, ",", CurrentPosition.Lon));
                }

                OmnitureHelper.TrackState(trackpageName, eVarList.ToArray());
            }
        }

		/// <summary>
		/// Holds the most recent alert opened by the route button, so navigation can close it.
		/// alertCount counts open alerts, and HandleShowMenu counts it down.
		/// </summary>
		AlertFragment alert;
		int alertCount;
        /// <summary>
        /// In edit mode, removes the selected favourite and redraws. Otherwise, it checks that a
        /// position and a selection exist, showing an alert for whichever is missing, and then
        /// opens routing from the user position to the selected POI.
        /// </summary>
        private async void HandleRouteButtonClicked(object sender, EventArgs e)
        {
            if (EditMode) {

				// In edit mode the button removes the selected entry; CurrentSelectedIndex is -1
				// until a row has been chosen, and then there is nothing to remove.
				if (CurrentSelectedIndex < 0)
					return;
				POI poi = CurrentPois[CurrentSelectedIndex];
				await Favourites.Instance.RemoveFromFavAsync(poi);
				((POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged();
				return;
			}

			// routeButtonClicked stops repeated taps from opening several routing screens;
			// Resume resets it.
			if (!routeButtonClicked) {

				// With no known position, the alert's accept button leads to the system location
				// settings through HandleGoToSettings.
				if (this.CurrentPosition == null) {
					alert = new AlertFragment(true);
					alertCount++;
					alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("noPosToRouteText");

					alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGPSSettings");
					alert.cancelButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGpsButton");
					alert.Accepted += HandleGoToSettings;
					alert.Show ();
					return;
				} else if (SelectedPOI == null) {
					alert = new AlertFragment(false);
					alertCount++;
					alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noListItemToRouteText");

					alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGpsButton");
					alert.Show ();
					return;
				}

				// DestCoord gets the venue and SrcCoord the user position, as the routing screen
				// reads these two properties.
				RoutingFragment.DestCoord = SelectedPOI.Coordinate;
				RoutingFragment.SrcCoord = CurrentPosition;

				// Set before navigating, so a second tap during the transition takes neither
				// branch.
				routeButtonClicked = true;
				this.NavigateToNextFragment (RoutingFragment, SolviRia.RoutingFragment.ROUTING_FRAGMENT_TAG);
				
				if (alert != null && alert.IsAdded) {
					alert.ForceClose ();
					alert = null;
				}
			}
        }

		/// <summary>
		/// Restores the menu only when at most one alert was open, either through MapFrag or by
		/// re-enabling the activity's back button and rebuilding its options menu. The count is
		/// always decremented; with two alerts open, the first close only brings the count from 2
		/// to 1.
		/// </summary>
		private void HandleShowMenu()
		{
				if (alertCount <= 1) {
					if (this.MapFrag != null) {
						this.MapFrag.ShowMenuItems ();
					} else {
						(this.Activity as MainActivity).BackButtonShown = true;
						(this.Activity as MainActivity).BackEnabled = true;
						Activity.InvalidateOptionsMenu ();
		
					}
			}
			alertCount--;
		}

		/// <summary>
		/// Opens the system location-source settings screen, but only when the alert was accepted.
		/// </summary>
		private void HandleGoToSettings(bool accepted)
		{
			if (!accepted)
				return;
			Intent intent = new Intent (Android.Provider.Settings.ActionLocationSourceSettings);
			this.StartActivity (intent);
		}

        /// <summary>
        /// Stores the list, then replaces it with a copy sorted by distance in km when a position
        /// is known, so the caller's own list is never reordered. For example, distances 2.1, 0.4
        /// and 1.3 become the order 0.4, 1.3, 2.1. It then redraws and sets the empty-state and
        /// route-button visibility. A null pois leaves CurrentPois null and shows the empty text.
        /// </summary>
        public void HandleListChanged(IList<POI> pois)
        {
            CurrentPois = pois;

            if (pois != null)
            {
                List<POI> sortedPois = pois.ToList();

                if (CurrentPosition != null)
                {
                    // A new list with a known position also refreshes the address line.
                    CurrentLocationToString(CurrentPosition);

                    // List.Sort is not stable, so POIs at exactly the same distance may swap
                    // places between refreshes.
                    sortedPois.Sort(
                        (poi1, poi2) =>
                                            CurrentPosition.Distance(poi1.Coordinate, GeoCoordinate.UNIT.KM).CompareTo(
                                                CurrentPosition.Distance(poi2.Coordinate, GeoCoordinate.UNIT.KM)));
                }

                CurrentPois = sortedPois;
            }

            // POIListView is null before OnCreateView and after OnDestroyView, and in those cases
            // there is nothing to redraw.
            if (POIListView != null)
            {
                ((POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged();
            }

            if (EmptyTextView != null)
            {
                EmptyTextView.Visibility = (CurrentPois != null && CurrentPois.Count > 0) ? ViewStates.Gone : ViewStates.Visible;
            }

            // Only the nearby list ties the route button, the mask and the nearest-places title to
            // whether there are rows; favourites mode leaves them as they are.
            if (RouteButton != null && routeButtonVisible&&!IsFav)
			{
				RouteButton.Visibility = maskImageView.Visibility = (CurrentPois != null && CurrentPois.Count > 0) ? ViewStates.Visible : ViewStates.Gone;
                nearestPOIsTextView.Visibility = (CurrentPois != null && CurrentPois.Count > 0) ? ViewStates.Visible : ViewStates.Gone;
            }
		}

		/// <summary>
		/// Looks up an address for pos, or uses null when there is no pos, and then posts the text
		/// update to the UI thread. View is checked before posting and again inside the post,
		/// because the fragment can lose its view during the lookup or before the post runs. A null
		/// address shows the no-position title and text.
		/// </summary>
		public async void CurrentLocationToString(GeoCoordinate pos)
        {
			this.CurrentAddressString = pos != null ? await pos.QueryAddressStringAsync() : null;

			if (this.View != null)
			{
                this.View.Post(() =>
				{
					if (this.View != null)
					{
						if (CurrentAddressString != null) {

                            locationDescTextView.Text = CurrentAddressString;

                            locationTitleTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelYouAreHere");

						} else {

                            locationDescTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelYouAreHereNoPos");

                            locationTitleTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("titelYouAreHereNoPos");
						}
					}
				});
			}
		}

		/// <summary>
		/// Always redraws the rows, since their distance text depends on the position. Only a new,
		/// non-null position is stored and has its address looked up. The list order stays as it
		/// is, because only HandleListChanged sorts.
		/// </summary>
		public async void UpdatePosition(GeoCoordinate newPos)
        {
			if (POIListView != null)
			{
				((POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged();

                if (newPos != null && !newPos.Equals(CurrentPosition))
                {
                    CurrentPosition = newPos;
					this.CurrentAddressString = await this.CurrentPosition.QueryAddressStringAsync();

					if (this.View != null)
					{
						// The await above can finish after the view is gone, so the text is set
						// only while View exists.
						this.locationDescTextView.Text = CurrentAddressString;
					}
				}
			}
		}

        /// <summary>
        /// Adds the header height, the content height, a 2-dip divider and a 50-dip top margin.
        /// Content is the empty text height plus 65 when the favourites list has no favourites, the
        /// progress bar height plus 65 when the adapter has no rows, and otherwise rows × 88 dip.
        /// If ToDip returns its argument unchanged, 3 rows under a 40-px header give 40 + 264 + 2 +
        /// 50 = 356.
        /// </summary>
        public int GetOverallHeight()
        {
			int rowHeight = UIUtils.ToDip(88, this.View);
            int vDividerHeight = UIUtils.ToDip(2, this.View);
            int topMarginMap = UIUtils.ToDip(50, this.View);

            // The favourites list with no favourites at all takes its empty text height; the
            // nearby list goes by its own rows.
            return header.Height +
                    (IsFav && Favourites.Instance.PoiCount == 0 ? EmptyTextView.Height + 65 : ((POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter.Count == 0? EmptyView.Height + 65 : ((POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter.Count * rowHeight)) +
                    vDividerHeight + 
                    topMarginMap);
        }

        /// <summary>
        /// Disposes the inner adapter and then its header wrapper, detaches the adapter, disposes
        /// the views and clears every view field. After this, the methods that check POIListView,
        /// EmptyView or View for null do nothing.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            this.IsShown = false;
            (POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter.Dispose();
            POIListView.Adapter.Dispose();
			POIListView.Adapter = null;

            UIUtils.ClearAndDispose(locationTitleTextView, locationDescTextView,
            nearestPOIsTextView, EmptyTextView, userPosContainer, RouteButton, maskImageView, header,
            headerTextView, EmptyView, view);

            view = null;
            POIListView = null;
            locationTitleTextView = locationDescTextView = nearestPOIsTextView = null;
            userPosContainer = null;
            header = null;
            headerTextView = null;
            RouteButton = null;
            EmptyView = null;
            EmptyTextView = null;
            maskImageView = null;
        }

        #region POIsAdapter

        /// <summary>
        /// Typed as BaseAdapter&lt;string&gt;, with the indexer returning POI.ToString(). GetView,
        /// however, reads POI objects straight from the fragment's CurrentPois.
        /// </summary>
        public class POIsAdapter : BaseAdapter<string>
        {
            BarsHotelsListFragment barsHotelsListFragment;

			/// <summary>
			/// The adapter keeps its own alert and counter, separate from the fragment's.
			/// changedFavPoi holds the row whose favourite star was tapped until the alert answers.
			/// </summary>
			AlertFragment alert;
			int alertCount;
			POI changedFavPoi;

            /// <summary>
            /// Applied as the top margin of the distance text in GetView: hotels and hotel bars use
            /// one value, and every other type uses the other.
            /// </summary>
            int DISTANCE_BOTTOM_MARGIN_BAR = -38;
            int DISTANCE_BOTTOM_MARGIN_HOTEL = -2;

            public POIsAdapter(BarsHotelsListFragment _barsHotelsListFragment)
            {
                this.barsHotelsListFragment = _barsHotelsListFragment;
            }

            /// <summary>
            /// Clears the back-reference so the disposed adapter no longer holds the fragment.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                this.barsHotelsListFragment = null;
            }

            #region POIsAdapter implementation

            public override int Count
            {
                get
                {
                    if (this.barsHotelsListFragment.CurrentPois == null)
                        return 0;

                    return this.barsHotelsListFragment.CurrentPois.Count;
                }
            }

            /// <summary>
            /// Uses the POI's hash code as the row id; a position past the end of the list gets 1.
            /// </summary>
            public override long GetItemId(int position)
            {
                if (barsHotelsListFragment.CurrentPois != null && position < barsHotelsListFragment.CurrentPois.Count)
                    return barsHotelsListFragment.CurrentPois[position].GetHashCode();

                return 1;
            }

            public override string this[int position]
            {
                get
                {
                    return barsHotelsListFragment.CurrentPois[position].ToString();
                }
            }

            /// <summary>
            /// Reads the row position that GetView stored in the radio button's Tag. A new choice
            /// updates the fragment's index and POI and tells the map fragment, if the navigation
            /// fragment is one. The redraw always runs, so the radio drawables show the current
            /// choice.
            /// </summary>
            private void POISelected(object sender, EventArgs e)
            {
                int index = (int)(sender as RadioButton).Tag;
                if (this.barsHotelsListFragment.CurrentSelectedIndex != index)
                {
                    this.barsHotelsListFragment.CurrentSelectedIndex = index;
                    this.barsHotelsListFragment.SelectedPOI = this.barsHotelsListFragment.CurrentPois[index];

                    var map = this.barsHotelsListFragment.GetNavigationFragment() as MapFragment;
                    if(map!=null)map.UpdateSelectedPoi(this.barsHotelsListFragment.SelectedPOI);
                }

                ((this.barsHotelsListFragment.POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged();
            }

            /// <summary>
            /// Reuses convertView and its cached POIListViewWrapper when one is given, and inflates
            /// a new row only when it is not. Each field of the row is then rewritten from
            /// CurrentPois[position], so a recycled row keeps nothing from the entry it showed
            /// before.
            /// </summary>
            public override View GetView(int position, View convertView, ViewGroup parent)
            {
                View v = convertView;
                POIListViewWrapper wrapper = null;

                if (v == null)
                {
                    v = (barsHotelsListFragment.View.Context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.poi_list_item, parent, false);
                    wrapper = new POIListViewWrapper(v);

                    v.Tag = wrapper;

                    // Removing before adding ensures the delete handler is attached only once per
                    // inflated row.
                    wrapper.DeleteButton.Click -= HandleDeletePressed;
                    wrapper.DeleteButton.Click += HandleDeletePressed;
                }
                else
                {
                    wrapper = (POIListViewWrapper)v.Tag;
                }

                if (barsHotelsListFragment.CurrentPois != null && barsHotelsListFragment.CurrentPois.Count > position)
                {
                    var item = barsHotelsListFragment.CurrentPois[position];

                    wrapper.Poi = item;

                    wrapper.NameTextView.Text = item.Name;
                    wrapper.StreetTextView.Text = item.Streetname + " " + item.Streetnumber;
                    wrapper.CityTextView.Text = item.PostalCode + " " + item.City;

                    // Both icons are cleared first, so a type not matched below shows no icons
                    // instead of a recycled row's icons.
                    wrapper.SecondIconImageView.SetBackgroundResource(0);
                    wrapper.FirstIconImageView.SetBackgroundResource(0);

                    if (item.PioType == POI.TYPE.HOTEL)
                    {
                        wrapper.FirstIconImageView.SetBackgroundResource(Resource.Drawable.listpfeil);

                        wrapper.SecondIconImageView.SetBackgroundResource(0);
                    }
                    else if (item.PioType == POI.TYPE.HOTELBAR)
                    {
				        wrapper.FirstIconImageView.SetBackgroundResource(Resource.Drawable.listpfeil);

				        wrapper.SecondIconImageView.SetBackgroundResource(Resource.Drawable.thredbarpfeil);
                    }
                    else if (item.PioType == POI.TYPE.BAR)
                    {
				        wrapper.FirstIconImageView.SetBackgroundResource(Resource.Drawable.listpfeildrink);

				        wrapper.SecondIconImageView.SetBackgroundResource(0);
                    }
                    else if (item.PioType == POI.TYPE.THREE_D_BAR)
                    {
				        wrapper.FirstIconImageView.SetBackgroundResource(Resource.Drawable.listpfeildrink);

				        wrapper.SecondIconImageView.SetBackgroundResource(Resource.Drawable.thredlist);
                    }

                    if (item.IsFavourite)
                    {
				        wrapper.AddToFavImageButton.SetImageResource(Resource.Drawable.listfav);
                    }
                    else
                    {
				        wrapper.AddToFavImageButton.SetImageResource(Resource.Drawable.listunfav);
                    }
					
                    // The layout params are changed in place; SetMargins writes into the distance
                    // text's existing parameters.
                    ViewGroup.MarginLayoutParams distanceLayout = ((ViewGroup.MarginLayoutParams)wrapper.DistanceTextView.LayoutParameters);
                    if (item.PioType == POI.TYPE.HOTEL || item.PioType == POI.TYPE.HOTELBAR)
                    {
                        distanceLayout.SetMargins(0, DISTANCE_BOTTOM_MARGIN_HOTEL, 0, 0);

                        wrapper.Starslayout.Visibility = ViewStates.Visible;
                        ImageView[] ratings = new ImageView[] { wrapper.Star1, wrapper.Star2, wrapper.Star3, wrapper.Star4, wrapper.Star5 };
                        // Rating fills stars from the first; stars beyond the rating are cleared,
                        // so a recycled row keeps no full stars from an earlier, higher-rated entry.
                        for (int i = 0; i < ratings.Length; i++)
                            ratings[i].SetBackgroundResource(i < item.Rating ? Resource.Drawable.star_full : 0);
                        
                        wrapper.Star1.Visibility = ViewStates.Visible;
						wrapper.Star2.Visibility = ViewStates.Visible;
						wrapper.Star3.Visibility = ViewStates.Visible;
						wrapper.Star4.Visibility = ViewStates.Visible;
						wrapper.Star5.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        distanceLayout.SetMargins(0, DISTANCE_BOTTOM_MARGIN_BAR, 0, 0);

                        // With a known position, the stars are made invisible so they still take
                        // up space beside the distance text. Without one, they are removed from
                        // the layout.
                        if (this.barsHotelsListFragment.CurrentPosition != null)
						{
							wrapper.Starslayout.Visibility = ViewStates.Invisible;
                            wrapper.Star1.Visibility = ViewStates.Invisible;
							wrapper.Star2.Visibility = ViewStates.Invisible;
							wrapper.Star3.Visibility = ViewStates.Invisible;
							wrapper.Star4.Visibility = ViewStates.Invisible;
							wrapper.Star5.Visibility = ViewStates.Invisible;
						}
                        else
						{
							wrapper.Starslayout.Visibility = ViewStates.Gone;
							wrapper.Star1.Visibility = ViewStates.Gone;
							wrapper.Star2.Visibility = ViewStates.Gone;
							wrapper.Star3.Visibility = ViewStates.Gone;
							wrapper.Star4.Visibility = ViewStates.Gone;
							wrapper.Star5.Visibility = ViewStates.Gone;
						}
                    }

                    // N2 gives two decimals, with group separators that follow the current
                    // culture: 1.234 km shows as "1.23 km". With no position, the distance text is
                    // empty and hidden.
                    wrapper.DistanceTextView.Text = barsHotelsListFragment.CurrentPosition != null ? String.Format("{0:N2} km",
                        barsHotelsListFragment.CurrentPosition.Distance(item.Coordinate, GeoCoordinate.UNIT.KM)) : "";

					wrapper.DistanceTextView.Visibility = barsHotelsListFragment.CurrentPosition != null?ViewStates.Visible:ViewStates.Gone;

                    // Every bind writes the current position into the Tag, so POISelected reads
                    // the right index even on a recycled row.
                    wrapper.RadioButton.Tag = position;
                    wrapper.RadioButton.Click -= POISelected;
                    wrapper.RadioButton.Click += POISelected;
				
                    wrapper.AddToFavImageButton.Click -= HandleFavButton;
                    wrapper.AddToFavImageButton.Click += HandleFavButton;

				    // Only the row at CurrentSelectedIndex gets the selected radio drawable; all
				    // other rows are reset to the plain one.
				    if (position == barsHotelsListFragment.CurrentSelectedIndex)
				    {
                        wrapper.RadioButton.SetButtonDrawable(Resource.Drawable.rb_map_selected);

				    }else{
						wrapper.RadioButton.SetButtonDrawable(Resource.Drawable.rb_map);
				    }

				    return v;
                }

                //no valid position (e.g. no POI was found)
                parent.Visibility = ViewStates.Gone;

                return v;
            }

			#endregion


			/// <summary>
			/// Climbs three parents from the star button to reach the row root that carries the
			/// wrapper tag, so this depends on how poi_list_item nests its views. It remembers the
			/// row's POI and opens a remove or add confirmation based on its current favourite
			/// state.
			/// </summary>
			private void HandleFavButton(object sender, EventArgs e)
			{
				POIListViewWrapper wrapper = ((sender as ImageButton).Parent.Parent.Parent as ViewGroup).Tag as POIListViewWrapper;
				if (wrapper != null) {

					// changedFavPoi remembers the entry until the alert answers, since the alert
					// callback gets only a bool.
					this.changedFavPoi = wrapper.Poi;
					if (this.changedFavPoi.IsFavourite) {
						this.BuildFavAlert(true);
					} else {
						this.BuildFavAlert(false);
					}

					((this.barsHotelsListFragment.POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged ();
				}
			}

            /// <summary>
            /// Climbs two parents from the delete button to reach the tagged row. It records the
            /// POI, removes it from the favourites, closes the row's swipe state, and then posts a
            /// redraw that runs only while the fragment still has a view.
            /// </summary>
            private async void HandleDeletePressed(object sender, EventArgs e)
            {
                POIListViewWrapper wrapper = ((sender as View).Parent.Parent as ViewGroup).Tag as POIListViewWrapper;

                if (wrapper != null)
                {
                    POI poi = wrapper.Poi;
                    this.barsHotelsListFragment.changedFavPois.Add(poi);

                    await Favourites.Instance.RemoveFromFavAsync(poi);

                    this.barsHotelsListFragment.POIListView.dismissSelected(); 
                    this.barsHotelsListFragment.POIListView.closeOpenedItems();

                    this.barsHotelsListFragment.View.Post(() =>
                    {
                        if (barsHotelsListFragment.View != null)
                        {
                            ((this.barsHotelsListFragment.POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged();
                        }
                    });
                }
			}
				
			/// <summary>
			/// isFavourite is true for an entry that is already a favourite, showing a remove confirmation;
			/// false shows the add alert whose accept adds it.
			/// </summary>
			private void BuildFavAlert(bool isFavourite)
			{
					// Each call replaces the adapter's alert field with a new AlertFragment.
					alert = new AlertFragment(isFavourite);
					
					alert.header = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("alertStandardHeader");
					alertCount++;

					if (isFavourite) {
						alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertDescription");
						alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertYes");
						alert.Accepted += HandleRemoveFavAccepted;
					} else {
						
						alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAddFavouriteAlertDescription");
						alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAlertClose");
						alert.Accepted += this.HandleAddFav;
					}
					
					alert.Show ();
				
			}

			/// <summary>
			/// Adds the remembered POI only when the alert was accepted and a POI is pending.
			/// changedFavPoi is not cleared afterwards.
			/// </summary>
			private async void HandleAddFav(bool accepted)
			{
				if (accepted && this.changedFavPoi != null)
				{
					await Favourites.Instance.AddToFavAsync (this.changedFavPoi);
                    this.barsHotelsListFragment.changedFavPois.Add(this.changedFavPoi);
					((this.barsHotelsListFragment.POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged ();
				}
			}

			/// <summary>
			/// The removal counterpart of HandleAddFav, with the same conditions: accepted, and a
			/// POI remembered.
			/// </summary>
			private async void HandleRemoveFavAccepted(bool accepted)
			{
				if (accepted && this.changedFavPoi != null) {
					await Favourites.Instance.RemoveFromFavAsync (this.changedFavPoi);
                    this.barsHotelsListFragment.changedFavPois.Add(this.changedFavPoi);
					((this.barsHotelsListFragment.POIListView.Adapter as HeaderViewListAdapter).WrappedAdapter as BaseAdapter).NotifyDataSetChanged ();
				}
			}

            //Tag for Listitems
            class POIListViewWrapper : Java.Lang.Object
            {
                /// <summary>
                /// The row root view. Each property below looks up its child view on first use,
                /// caches it and, for text views, styles it once.
                /// </summary>
                private View outer;

                private TextView nameTextView;
                private TextView streetTextView;
				private TextView cityTextView;
				private ImageView arrowImageButton;
				private ImageView firstIconImageView;
                private ImageView secondIconImageView;
                private ImageButton addToFavImageButton;
                private ImageView star1, star2, star3, star4, star5;
                private LinearLayout starslayout;
                private TextView distanceTextView;

                private RadioButton radioButton;
                private Button deleteButton;
                private View backSwipeView;

                public POI Poi { get; set; }

                public POIListViewWrapper(View outer)
                {
                    this.outer = outer;
                }

				#region IDisposable implementation

				/// <summary>
				/// Disposes every cached child view and clears the references, including the row
				/// root, so none of them stays reachable through the tag.
				/// </summary>
				protected override void Dispose (bool disposing)
				{
					base.Dispose (disposing);

                    UIUtils.ClearAndDispose(nameTextView, streetTextView, cityTextView, arrowImageButton,
                    firstIconImageView, secondIconImageView, addToFavImageButton, star1, star2, star3, star4, star5, starslayout,
                                                distanceTextView, radioButton, deleteButton, backSwipeView);

					nameTextView = null;
					streetTextView = null;
					cityTextView = null;
					arrowImageButton = null;
					firstIconImageView = null;
					secondIconImageView = null;
					addToFavImageButton = null;
					starslayout = null;
					star1 = null;
					star2 = null;
					star3 = null;
					star4 = null;
					star5 = null;
					distanceTextView = null;
					radioButton = null;
					deleteButton = null;
					backSwipeView = null;
					outer = null;
				}

	            #endregion

                /// <summary>
                /// Found and styled as bold white 17-dip text on first access; later calls return
                /// the cached view.
                /// </summary>
                public TextView NameTextView
                {
                    get
                    {
                        if (nameTextView == null)
                        {
                            nameTextView = outer.FindViewById(Resource.Id.nameTextView) as TextView;
							nameTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
							nameTextView.SetTextSize(ComplexUnitType.Dip, 17);
                            nameTextView.SetTextColor(Android.Graphics.Color.White);
						
						}
                        return nameTextView;
                    }
                }

                /// <summary>
                /// Found on first access and styled as regular white 17-dip text; later calls
                /// return the cached view.
                /// </summary>
                public TextView StreetTextView
                {
                    get
                    {
                        if (streetTextView == null){
				            streetTextView = outer.FindViewById(Resource.Id.streetTextView) as TextView;
							streetTextView.Typeface = GlobalConstants.Font.HELVETICA_FONT;
							streetTextView.SetTextSize(ComplexUnitType.Dip, 17);
                            streetTextView.SetTextColor(Android.Graphics.Color.White);

						}
                        return streetTextView;
                    }
                }

                /// <summary>
                /// Same lazy lookup and styling as StreetTextView.
                /// </summary>
                public TextView CityTextView
                {
                    get
                    {
			            if (cityTextView == null){
				            cityTextView = outer.FindViewById(Resource.Id.cityTextView) as TextView;
							cityTextView.Typeface = GlobalConstants.Font.HELVETICA_FONT;
							cityTextView.SetTextSize(ComplexUnitType.Dip, 17);
                            cityTextView.SetTextColor(Android.Graphics.Color.White);

						}
				            return cityTextView;
                    }
                }

                public ImageView ArrowImageButton
                {
                    get
                    {
			            if (arrowImageButton == null)
				            arrowImageButton = outer.FindViewById(Resource.Id.arrowImageView) as ImageView;

			            return arrowImageButton;
                    }
                }

                public ImageButton AddToFavImageButton
                {
                    get
                    {
			            if (addToFavImageButton == null)
				            addToFavImageButton = outer.FindViewById(Resource.Id.favImageButton) as ImageButton;

			            return addToFavImageButton;
                    }
                }

                public ImageView FirstIconImageView
                {
                    get
                    {
                        if (firstIconImageView == null)
                            firstIconImageView = outer.FindViewById(Resource.Id.firstIconImageView) as ImageView;

                        return firstIconImageView;
                    }
                }
                public ImageView SecondIconImageView
                {
                    get
                    {
                        if (secondIconImageView == null)
                            secondIconImageView = outer.FindViewById(Resource.Id.secondIconImageView) as ImageView;

                        return secondIconImageView;
                    }
                }


                public LinearLayout Starslayout
                {
                    get
                    {
                        if (starslayout == null)
                            starslayout = outer.FindViewById(Resource.Id.starlayout) as LinearLayout;

                        return starslayout;
                    }
                }

                public ImageView Star1
                {
                    get
                    {
                        if (star1 == null)
                            star1 = outer.FindViewById(Resource.Id.star1) as ImageView;

                        return star1;
                    }
                }

                public ImageView Star2
                {
                    get
                    {
                        if (star2 == null)
                            star2 = outer.FindViewById(Resource.Id.star2) as ImageView;

                        return star2;
                    }
                }

                public ImageView Star3
                {
                    get
                    {
                        if (star3 == null)
                            star3 = outer.FindViewById(Resource.Id.star3) as ImageView;

                        return star3;
                    }
                }

                public ImageView Star4
                {
                    get
                    {
                        if (star4 == null)
                            star4 = outer.FindViewById(Resource.Id.star4) as ImageView;

                        return star4;
                    }
                }

                public ImageView Star5
                {
                    get
                    {
                        if (star5 == null)
                            star5 = outer.FindViewById(Resource.Id.star5) as ImageView;

                        return star5;
                    }
                }

                /// <summary>
                /// Looked up by the distaceTextView id on first access and styled as regular white
                /// 10-dip text.
                /// </summary>
                public TextView DistanceTextView
                {
                    get
                    {
			            if (distanceTextView == null){
				            distanceTextView = outer.FindViewById(Resource.Id.distaceTextView) as TextView;
							distanceTextView.Typeface = GlobalConstants.Font.HELVETICA_FONT;
							distanceTextView.SetTextSize(ComplexUnitType.Dip, 10);
                            distanceTextView.SetTextColor(Android.Graphics.Color.White);

						}
				            return distanceTextView;
                    }
                }

                /// <summary>
                /// The row's selection radio button. GetView stores the row position in its Tag.
                /// </summary>
                public RadioButton RadioButton
                {
                    get
                    {
                        if (radioButton == null)
                            radioButton = outer.FindViewById(Resource.Id.poiListViewItemPoiBtn) as RadioButton;

                        return radioButton;
                    }
                }

                /// <summary>
                /// Looked up by the deleteTextView id and styled once: 28-dip text on a dark red
                /// background set from RGB 147, 0, 0.
                /// </summary>
                public Button DeleteButton
                {
                    get
                    {
                        if (deleteButton == null)
						{
                            deleteButton = outer.FindViewById<Button>(Resource.Id.deleteTextView);
							deleteButton.SetTypeface(GlobalConstants.Font.RALDANO_TEXT_MEDIUM, Android.Graphics.TypefaceStyle.Normal);
							deleteButton.SetTextSize(ComplexUnitType.Dip, 28);

                            deleteButton.SetBackgroundColor (Android.Graphics.Color.Rgb(147, 0, 0));
						}

                        return deleteButton;
                    }
                }

                /// <summary>
                /// Uses the same id that OpenCloseHidingListener was given in OnCreateView.
                /// </summary>
                public View BackSwipeView
                {
                    get
                    {
                        if (backSwipeView == null)
                            backSwipeView = outer.FindViewById<View>(Resource.Id.backSwipeView);

                        return backSwipeView;
                    }
                }
            }

            #endregion
        }
    }
}

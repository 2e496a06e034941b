/*
 * Shows a Google map of bars and hotels and wraps it in a search box with autocomplete, a POI type
 * filter, a fan club filter, a switchable list view, a quick info panel and routing. The
 * constructor builds the child fragments once. OnCreateView inflates a fresh view each time.
 * Resume subscribes every handler, adds the map fragment and posts InitMap, and Pause undoes those
 * subscriptions and remembers the camera. Camera changes flow through HandleCameraChange into
 * SetMarkersForRegion, which queries the POI search and hands results to HandleIncomingPois to
 * rebuild markers. Every marker carries its POI ID in its Snippet, which is how clicks, selection
 * and favourite updates find the matching POI. SelectedPOI, CurrentPOIs, Markers, CurrentRegion
 * and the old filter and club values are shared across these paths.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;
using Android.Content;
using Android.Util;
using Android.Graphics;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Locations;
using Android.Support.V4.App;

using Stream = System.IO.Stream;
using StreamReader = System.IO.StreamReader;
using Fragment = Android.Support.V4.App.Fragment;
using Location = RenteTor.Location;
using RenteTor;
using Xamarin.Geolocation;

using Raldano.Common.Control;
using Raldano.Common.UI;
using SolviRia;

using Xamarin.NineOldAndroids.Animations;

namespace SolviRia.UI
{
	public class MapFragment : NavigationFragment
	{
				
		/// <summary>
		/// Builds the child fragments once per fragment instance, so they outlive view re-creation.
		/// The list fragment starts with IsShown false, which Resume, HandleListView and
		/// ShowQuickinfoView all test. The map fragment is created with zoom controls off and
		/// compass and rotate gestures on, and the options object is disposed as soon as
		/// NewInstance has read it.
		/// </summary>
		public MapFragment () : base(true)
		{
			BarsHotelsListFragment = new BarsHotelsListFragment (false);
			BarsHotelsListFragment.IsShown = false;

			FanClubFilterFragment = new FanClubFilterFragment ();

			quickInfoFrag = new QuickInfoFragment ();
			keyboardListener = new KeyboardLayoutListener ();

			filterFrag = new FilterFragment (POI.TYPE.NONE);
			routeFrag = new RouteFragment ();

			// Create GoogleMap
			using (var options = new GoogleMapOptions ()) {
				options.InvokeZoomControlsEnabled (false);
				options.InvokeCompassEnabled (true);
				options.InvokeRotateGesturesEnabled (true);	
	
				mapFrag = SupportMapFragment.NewInstance (options);
			}

			AddIdToIgnoredViews (Resource.Id.FragmentMapLayout);
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			// Raw keyboard show and hide values have repeats dropped first. They are then
			// throttled, so only the last value after a 500 ms quiet period passes. Finally they
			// are moved to the UI thread, because HandleKeyboardShown changes views and map
			// padding.
			KeyboardEvent = keyboardListener.Create ()
				.DistinctUntilChanged ()
				.Throttle (TimeSpan.FromMilliseconds (500))
				.ObserveOn (Application.SynchronizationContext)
				.ToEvent ();
		}

		/// <summary>
		/// Root of the inflated layout. Resume reads child views from it, and OnDestroyView
		/// disposes it and sets it to null.
		/// </summary>
		View view;

		/// <summary>
		/// Resets the per-view flags, so each new view re-adds the map fragment in Resume and
		/// fetches a first position in InitMap, because mapFirstCreated is true again.
		/// </summary>
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.FragmentMap, container, false);

			mapFirstCreated = true;
			mapsFragmentAdded = false;
			routeButtonShown = false;
			searchStarted = false;
			keyboardShown = false;
			noGPSAlertShown = false;

			searchButton = view.FindViewById<ImageButton>(Resource.Id.MenuCommandSearchButton);

			routeButton = view.FindViewById<Button>(Resource.Id.ListRouteButton);
			searchTextView = view.FindViewById<ClearableAutocompleteTextView>(Resource.Id.MenuCommandSearchText);
			autocompleteList = view.FindViewById<ListView>(Resource.Id.AutocompleteList);
			searchResultList = view.FindViewById<ListView>(Resource.Id.SearchResultList);
			searchView = view.FindViewById<RelativeLayout>(Resource.Id.AcitivyMapTopLayout);
			searchResultContainer = view.FindViewById<LinearLayout>(Resource.Id.SearchResultsContainer);

			// The autocomplete adapter shows suggestion strings unchanged. The result adapter
			// shows each Location by its AddressString. Both get this fragment and a
			// LastSearchQuery before they are filled.
			autocompleteAdapter = new LocationsAdapter<string>(view.Context, Resource.Layout.RoutingResult, Resource.Id.RouteResultTextView, this, s => s);
			searchResultAdapter = new LocationsAdapter<RenteTor.Location>(view.Context, Resource.Layout.GpsLocationItem, Resource.Id.LocationResultTextView, this, l => l.AddressString);

			// set font sizes
			searchTextView.SetTextSize (ComplexUnitType.Dip, 17);
			searchTextView.Typeface = Raldano.Common.UI.GlobalConstants.Font.HELVETICA_FONT;
			routeButton.Typeface = Raldano.Common.UI.GlobalConstants.Font.HELVETICA_BOLD;
			routeButton.SetTextSize (ComplexUnitType.Dip, 16);
			
			quickInfoContainer = view.FindViewById<FrameLayout> (Resource.Id.MapViewQuickInfo);

			// Filter choices pass only when they differ from the previous choice. The one-second
			// throttle then collapses rapid taps into the last one before HandleFilterSelected
			// reloads markers.
			FilterSelectEvent = Observable.FromEvent<POI.TYPE>(action => filterFrag.FilterSelected += action,
			                                                   action => filterFrag.FilterSelected -= action)
				.DistinctUntilChanged ()
				.Throttle (TimeSpan.FromSeconds (1))
				.ObserveOn (Application.SynchronizationContext)
				.ToEvent ();

			// Text changes are throttled to 500 ms, so HandleSearchTextChanged, and with it the
			// autocomplete requests, runs only once typing pauses. The results are delivered on
			// the UI thread.
			SearchTextChangedEvent = Observable.FromEventPattern<TextChangedEventArgs> (e => searchTextView.TextChanged += e, 
			                                                                            e => searchTextView.TextChanged -= e)
				.DistinctUntilChanged ()
				.Throttle (TimeSpan.FromMilliseconds (500))
			    .ObserveOn (Application.SynchronizationContext)
				.ToEventPattern ();

			// The marker list is kept when the view is re-created and only built the first time.
			if (Markers == null) {
				Markers = new List<Marker>();
			}

			// This frame becomes the action view of the position menu item in HandleMenuCreate.
			// Resume fills it with an animated location image, and its Click runs
			// HandleCurrentLocation.
			posLayout = new FrameLayout (Activity);

			return view;
		}

		/// <summary>
		/// Clearing the logo first makes SetFanFilterMenuItem fall back to the generic enabled icon
		/// until HandleselectedClubImage delivers a bitmap. Because selectedClub now differs from
		/// oldClub, the non-forced SetMarkersForRegion call skips its small-move check and reloads.
		/// Tracking sends "default" for a null or empty club.
		/// </summary>
		private void HandleselectedClubFilter (string club)
		{
			selectedClubLogo = null;
			selectedClub = club;
			SetMarkersForRegion(false);			

			Raldano.Common.Control.OmnitureHelper.TrackAction("club filter selected", new string[] {"club filter selected", club == null || club.Length == 0 ? "default" : club});
		}

		/// <summary>
		/// A null logo is ignored, so the current icon stays. The menu update is posted to the UI
		/// queue instead of running inline.
		/// </summary>
		private void HandleselectedClubImage (Bitmap logo)
		{
			if (logo == null) {
				return;
			}

			selectedClubLogo = new Android.Graphics.Drawables.BitmapDrawable (logo);	

			View.Post (SetFanFilterMenuItem);
		}

		#region Resume and Pause events

		/// <summary>
		/// Every position update replaces currentPos, which the list route button and CheckPosition
		/// read. The list fragment is given the new position only while it is visible.
		/// </summary>
		private void HandlePositionChange (object sender, PositionEventArgs e) 
		{
			currentPos = (GeoCoordinate)e.Position;

			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible) {
				BarsHotelsListFragment.CurrentPosition = (GeoCoordinate)e.Position;
				BarsHotelsListFragment.CurrentLocationToString ((GeoCoordinate)e.Position);
			}
		}

		/// <summary>
		/// Installs this fragment's menu callbacks and keeps back navigation disabled until InitMap
		/// finishes and sets BackEnabled to true. Every handler added here has a matching removal
		/// in Pause, so a Resume without a Pause in between would attach handlers twice.
		/// </summary>
		protected override void Resume()
		{
			((MainActivity)Activity).CreateMenu = HandleMenuCreate;
			((MainActivity)Activity).MenuOptionClick = HandleMenuOptionClick;
			((MainActivity)Activity).BackButtonShown = true;
			((MainActivity)Activity).BackEnabled = false;
			Activity.InvalidateOptionsMenu();

			quickInfoContainer = view.FindViewById<FrameLayout> (Resource.Id.MapViewQuickInfo);

			// Converts 10 to pixels with ToDip and uses it as the side margin of the location
			// image. Each Resume adds a new image to posLayout, and Pause calls RemoveAllViews so
			// the images do not pile up.
			int margin = Raldano.Common.UI.UIUtils.ToDip (10f, Activity);
			using (var imgParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.MatchParent, FrameLayout.LayoutParams.MatchParent)) {
				imgParams.SetMargins(margin, 0, margin, 0);
				imgParams.Gravity = GravityFlags.Center;
				using(var posImageView = new ImageView(Activity)) {
					posImageView.SetScaleType(ImageView.ScaleType.Center);
					posImageView.SetBackgroundResource(Resource.Drawable.LocationAnimation);
					posImageView.LayoutParameters = imgParams;
					posLayout.AddView(posImageView);
				}
			}

			if (posMenuItem != null)
				posMenuItem.SetVisible (true);

			// The map fragment is added when the container holds no fragment or when this view has
			// not added it yet. mapsFragmentAdded is reset in OnCreateView, so each new view adds
			// it once. CommitAllowingStateLoss lets the commit go through even after the activity
			// state has been saved.
			if ((Activity.SupportFragmentManager.FindFragmentById (Resource.Id.FragmentMapLayout) == null) || !mapsFragmentAdded) {
				if (mapFrag != null)  {
					this.FragmentManager.BeginTransaction()
						.DisallowAddToBackStack()
							.Add(Resource.Id.FragmentMapLayout, mapFrag)
							.CommitAllowingStateLoss();
					mapsFragmentAdded = true;
				}
			}

			ShowFilterFragment ();

			showFirstTimeFilterHint ();

			// InitMap is posted so it runs behind the fragment transaction that was just queued on
			// the UI looper, once mapFrag has had the chance to attach and supply its map.
			View.Post (InitMap);

			this.FilterSelectEvent.OnNext += HandleFilterSelected;

			GeoCoordinate.PositionError += HandlePositionError;
			GeoCoordinate.PositionChange += HandlePositionChange;

			searchTextView.Click += HandleSearchTextFieldClick;
			searchTextView.EditorAction += HandleEditorAction;
			this.SearchTextChangedEvent.OnNext += HandleSearchTextChanged;

			autocompleteList.ItemClick += HandleAutoSearchResultSelection;
			
			if (keyboardListener != null) {
				keyboardListener.View = View;
				View.ViewTreeObserver.AddOnGlobalLayoutListener(keyboardListener);
				KeyboardEvent.OnNext += HandleKeyboardShown;
			}
			searchButton.Click += HandleSearchButtonClick;

			// Each fragment has to resubscribe to the events upon Resume()
			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsShown) {
				BarsHotelsListFragment.TriggerResume ();

				if (BarsHotelsListFragment.RouteButton != null) {
					BarsHotelsListFragment.RouteButton.Visibility = ViewStates.Invisible;
					BarsHotelsListFragment.RouteButton.Clickable = false;
					BarsHotelsListFragment.routeButtonVisible = false;
				}

				// listMapMenuItem is assigned in HandleMenuCreate, which runs after
				// InvalidateOptionsMenu. Posting therefore defers the icon swap until after this
				// Resume call has returned.
				View.Post (() => {
					listMapMenuItem.SetIcon (Resource.Drawable.Map);
					listMapMenuItem.SetTitle ("Kartenansicht");
				});
			}
			// Pause normally removes the quick info fragment. If it is still added, the panel is
			// rebuilt for the current selection.
			if (quickInfoFrag != null && quickInfoFrag.IsAdded) {
				ShowQuickinfoView(SelectedPOI);
			}

			if (FanClubFilterFragment != null) {
				FanClubFilterFragment.clubFilterClosed += HandleclubFilterClosed;
			}

			posLayout.Click += HandlePositionMenuItemClick;

			// After 400 ms, focus is taken from the search box and the keyboard is hidden. This
			// only happens if the view still exists by then.
			View.PostDelayed (() => {
				if (View != null) {
					SearchBarClearFocus ();
				}
			}, 400);
			
			quickInfoFrag.QuickInfoClosed += HandleQuickInfoClosed;
		}

		/// <summary>
		/// Besides hiding the keyboard, focus is moved to the root view, so the search field stops
		/// holding focus and the cursor.
		/// </summary>
		private void SearchBarClearFocus ()
		{
			if (View != null) {
				HideKeyboardAfterSearch ();
				searchTextView.ClearFocus ();
				View.RequestFocus ();
			}
		}

		/// <summary>
		/// Only the IME Search action starts a search. Every editor action is marked handled, so
		/// other IME actions from this field get no default handling either.
		/// </summary>
		private void HandleEditorAction (object sender, TextView.EditorActionEventArgs e)
		{
			if (e.ActionId == Android.Views.InputMethods.ImeAction.Search) {
				// search pressed and perform your functionality.
				TriggerSearch();
			}

			e.Handled = true;
		}

		/// <summary>
		/// Mirrors Resume. Map markers are removed and the list is cleared, the flashing position
		/// animation is stopped, and the handlers are detached. The camera is saved for InitMap to
		/// restore, and the cached map wrapper is dropped.
		/// </summary>
		protected override void Pause()
		{
			((MainActivity)Activity).CreateMenu = null;
			
			if (Markers != null) {
				foreach (var marker in Markers) {
					marker.Remove ();			
				}

				Raldano.Common.UI.UIUtils.ClearAndDispose (Markers);
			}

			if (alphaFadeAnimation != null) {
				Raldano.Common.UI.UIUtils.CancelFlashing (posMenuItem, alphaFadeAnimation);
				alphaFadeAnimation.Dispose ();
				alphaFadeAnimation = null;
			}
			
			SearchBarClearFocus();

			if (posMenuItem != null && posMenuItem.ActionView != null) {
				posMenuItem.ActionView.Animation = null;
			}
			
			if (posLayout != null) {
				posLayout.Click -= HandlePositionMenuItemClick;
				posLayout.RemoveAllViews ();
			}

			if (posMenuItem != null) {
				posMenuItem.SetActionView(null);
				posMenuItem.SetVisible (false);
			}

			// Only the target and the zoom are saved, so a rotated or tilted camera comes back
			// flat and north-up. The temporary Java wrappers are disposed right away.
			if (mapFrag != null && Map != null) {
				CameraPosition cp = Map.CameraPosition;
				var tmpTarget = cp.Target;
				rememberedCamPosition = CameraPosition.FromLatLngZoom (tmpTarget, cp.Zoom);
				tmpTarget.Dispose ();
				cp.Dispose ();
			}

			// Pause all subviews so they can unsusbcribe their events
			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsShown) {
				BarsHotelsListFragment.TriggerPause ();
			}

			if (quickInfoFrag != null && quickInfoFrag.IsAdded) {
				RemoveFragment (quickInfoFrag);
			}
			
			if (FanClubFilterFragment != null) {
				FanClubFilterFragment.clubFilterClosed -= HandleclubFilterClosed;
				RemoveFragment (FanClubFilterFragment);
			}

			FilterSelectEvent.OnNext -= HandleFilterSelected;
			GeoCoordinate.PositionError -= HandlePositionError;
			GeoCoordinate.PositionChange -= HandlePositionChange;

			if (mapFrag != null && Map != null) {
				Map.MarkerClick -= HandleMarkerClick;
				Map.MapClick  -= HandleMapClick;

				if (CameraEvent != null) {
					CameraEvent.OnNext -= HandleCameraChange;
				}
			}
			
			searchTextView.EditorAction -= HandleEditorAction;
			searchTextView.Click -= HandleSearchTextFieldClick;
			this.SearchTextChangedEvent.OnNext -= HandleSearchTextChanged;
			autocompleteList.ItemClick -= HandleAutoSearchResultSelection;
			
			if (keyboardListener != null) {
				keyboardListener.View = null;
			}
			KeyboardEvent.OnNext -= HandleKeyboardShown;
			// Removes the global layout listener attached in Resume, so keyboard detection stops
			// while paused.
			View.ViewTreeObserver.RemoveGlobalOnLayoutListener (keyboardListener);
			
			searchButton.Click -= HandleSearchButtonClick;

			quickInfoFrag.QuickInfoClosed -= HandleQuickInfoClosed;
			quickInfoContainer.RemoveAllViews ();

			// Disposing and nulling the cache makes the Map getter read mapFrag.Map again on its
			// next use.
			if (_Map != null) {
				_Map.Dispose ();
				_Map = null;
			}
		}

		/// <summary>
		/// The map fragment is told about low memory as well.
		/// </summary>
		public override void OnLowMemory ()
		{
			base.OnLowMemory ();
			if (mapFrag != null)
				mapFrag.OnLowMemory ();
		}

		#endregion

		public override void Refresh()
		{
		}

		/// <summary>
		/// PageName becomes "hotels" when the HOTEL flag is set in selectedFilter and "bars"
		/// otherwise, so selectedFilter HOTEL gives "hotels". Child fragments receive PageName as
		/// their last screen name.
		/// </summary>
		public override void TrackPageVisit()
		{
			PageName = (selectedFilter & POI.TYPE.HOTEL) == POI.TYPE.HOTEL ? "hotels" : "bars";
			Raldano.Common.Control.OmnitureHelper.TrackState(PageName, new string[] {"site.pagename", PageName});
		}

		/// <summary>
		/// Shows the filter hint only on the first boot and then clears the flag. The alert is
		/// counted in alertCount, which HandleShowMenu decrements.
		/// </summary>
		private void showFirstTimeFilterHint() {
			if (AppLogic.Instance.FirstTimeBootUp) {
				alert = new AlertFragment (false);
				alertCount++;
				alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("filterSelectionHint");
				alert.ImageID = Resource.Drawable.BarIcon;
				alert.Show ();
				AppLogic.Instance.FirstTimeBootUp = false;
			}
		}
		
		/// <summary>
		/// The menu is restored only when at most one alert is counted. For example, a count of 2
		/// skips the menu and drops to 1, and the next call shows the menu and drops to 0.
		/// </summary>
		private void HandleShowMenu()
		{
			if (alertCount <= 1)
				ShowMenuItems ();

			alertCount--;
		}

		/// <summary>
		/// Runs only once the view, the filter container and the map exist, and keyboardShown is
		/// only updated inside that guard. While the keyboard is up, the bottom map padding is 0
		/// and the overlays are hidden. When the keyboard goes away, the 70 dp bottom padding from
		/// InitMap returns and each overlay reappears only if its own condition still holds.
		/// </summary>
		void HandleKeyboardShown (bool shown)
		{
			if (View != null && filterContainer != null && mapFrag != null && Map != null) {
				if (shown) {
					Map.SetPadding (0, Raldano.Common.UI.UIUtils.ToDip (52, View), 0, 0);
					filterContainer.Visibility = ViewStates.Gone;
					if (quickInfoContainer != null) {
						quickInfoContainer.Visibility = ViewStates.Gone;
					}
					if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible) {
						BarsHotelsListFragment.maskImageView.Visibility = ViewStates.Gone;
					}
					if (routeButton != null) {
						routeButton.Visibility = ViewStates.Gone;
					}

					// special keyboard handling for routingFragment
					if (routeFrag != null && routeFrag.routeFromEditField != null && 
					    (routeFrag.routeFromEditField.HasFocus || routeFrag.routeToEditField.HasFocus)) {
						filterContainer.Visibility = ViewStates.Gone;
						searchView.Visibility = ViewStates.Gone;
					}
				} else {		
					Map.SetPadding (0, Raldano.Common.UI.UIUtils.ToDip (52, View), 0, Raldano.Common.UI.UIUtils.ToDip (70, View));
					if (FanClubFilterFragment != null && !FanClubFilterFragment.IsVisible && filterContainer != null) {
						filterContainer.Visibility = ViewStates.Visible;
						searchView.Visibility = ViewStates.Visible;
					}
					if ((routeButton != null && routeButtonShown) || (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible)) {
						routeButton.Visibility = ViewStates.Visible;
					}
					// The quick info panel comes back only for a selected POI and only when
					// neither the list, the club filter nor the route fragment covers the map.
					if (quickInfoContainer != null && SelectedPOI != null && !BarsHotelsListFragment.IsVisible && !FanClubFilterFragment.IsVisible && !routeFrag.IsVisible) {
						quickInfoContainer.Visibility = ViewStates.Visible;
					}
					if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible && BarsHotelsListFragment.CurrentPois != null && BarsHotelsListFragment.CurrentPois.Count > 0) {
						BarsHotelsListFragment.maskImageView.Visibility = ViewStates.Visible;
					}
				}

				keyboardShown = shown;
			}
		}

		#region Search Box events

		/// <summary>
		/// Prepares the map for typing: the bottom padding drops to 0 and the overlays are hidden.
		/// The route button's click handler is detached, so it cannot fire while the button is
		/// hidden, and routeButtonShown records that. The autocomplete list is emptied and brought
		/// to the front.
		/// </summary>
		void SearchTextFieldEntered() 
		{
			// set ui elements not visible
			Map.SetPadding (0, Raldano.Common.UI.UIUtils.ToDip (52, View), 0, 0);
			if (filterContainer != null)
				filterContainer.Visibility = ViewStates.Gone;
			
			if (quickInfoContainer != null)
				quickInfoContainer.Visibility = ViewStates.Gone;

			if (routeButton != null) {
				routeButton.Visibility = ViewStates.Gone;
				routeButton.Click -= HandleMapRouteButtonClick;
			}

			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible) {
				BarsHotelsListFragment.maskImageView.Visibility = ViewStates.Gone;
			}
			
			routeButtonShown = false;
			
			if (mapFrag != null && Map != null) {
				if (autocompleteList != null) {
					autocompleteAdapter.Clear();
					autocompleteList.Adapter  = autocompleteAdapter;
					autocompleteList.BringToFront();
				}
			}		
		}
		
		/// <summary>
		/// Empty text hides the results at once. After two seconds it hides the keyboard and the
		/// lists and restores the hint, but only if the text is still empty by then, so typing
		/// within those two seconds cancels that step.
		/// </summary>
		void HandleSearchTextChanged (object sender, TextChangedEventArgs e)
		{
			if (searchTextView.Text.Length == 0) {
				searchResultContainer.Visibility = ViewStates.Gone;
				View.PostDelayed (() => {
					if (this.View != null && searchTextView.Text.Length == 0) {
						HideKeyboardAfterSearch ();
						SetStandardSearchHint ();
						autocompleteList.Visibility = ViewStates.Gone;
						searchResultContainer.Visibility = ViewStates.Gone;
					}
				}, 2000);
			} else {
				LoadAutocompleteStrings (searchTextView.Text);
			}
		}

		/// <summary>
		/// The searchStarted flag lets LoadAutocompleteStrings show its list. A chosen suggestion
		/// or a submitted search sets it back to false.
		/// </summary>
		void HandleSearchTextFieldClick (object sender, EventArgs e)
		{
			// set flag to stop distant search
			searchStarted = true;

			SetStandardSearchHint ();
			SearchTextFieldEntered ();	
			
			searchTextView.SetCursorVisible (true);
		}
		
		/// <summary>
		/// Copies the tapped suggestion into the search box, then runs the full search on that
		/// text.
		/// </summary>
		void HandleAutoSearchResultSelection (object sender, AdapterView.ItemClickEventArgs e) {
			ResultToSearchText (e, searchTextView, autocompleteList);
			autocompleteAdapter.Clear();
			autocompleteList.Visibility = ViewStates.Gone;
			
			LoadResult ();

			searchStarted = false;
			
			// hides the keyboard
			HideKeyboardAfterSearch ();
		}
		
		
		void HandleSearchButtonClick (object sender, EventArgs e)
		{
			TriggerSearch ();
		}
		
		/// <summary>
		/// searchStarted is cleared first, so an autocomplete response that arrives afterwards does
		/// not reopen the list over the results.
		/// </summary>
		private void TriggerSearch() {
			searchStarted = false;
			autocompleteList.Visibility = ViewStates.Gone;
			HideKeyboardAfterSearch ();
			
			LoadResult ();
		}
		
		/// <summary>
		/// Runs the geocoding search and then the POI search for the same text, one after the
		/// other. Geocoded places come first in the merged list, followed by POIs. With more than
		/// one hit the results list is shown for picking. Exactly one hit jumps straight to it, and
		/// no hits show an alert. Empty text turns the hint red instead.
		/// </summary>
		async void LoadResult() {

			if (searchTextView.Text != "") {
				var search = searchTextView.Text;
				Raldano.Common.Control.OmnitureHelper.TrackAction ("location search triggered", new string[]{"search.keyword", search});

				var list = await RenteTor.GeoCoordinate.SearchForLocationResultsAsync (search);
				var poiResultList = await RenteTorAPI.Instance.SimpleSearchAsync (search);
				// The view and its lists may have been released while the searches were awaited.
				if (View == null) {
					return;
				}

				// For example, two geocoded places and one POI give three entries and the results
				// list, while one place and no POIs jump straight to that place.
				var jointList = list != null ? new List<RenteTor.Location> (list) : new List<RenteTor.Location> ();

				if (poiResultList != null) {
					jointList.AddRange (poiResultList);
				}
				
				if (jointList != null) {
					if (jointList.Count != 0) {
						searchResultAdapter.Clear ();						
						searchResultList.Adapter = searchResultAdapter;
						searchResultAdapter.LastSearchQuery = searchTextView.Text;
						autocompleteList.Visibility = ViewStates.Gone;
						if (jointList.Count > 1) {
							searchResultContainer.Visibility = ViewStates.Visible;
							searchResultContainer.BringToFront();

							foreach (var result in jointList) {							
								searchResultAdapter.Add(result);
							}
							
							// This click handler is detached again in HandleResultSelected once a
							// row has been chosen.
							searchResultList.ItemClick += HandleSearchResultItemClick;
						} else if (jointList.Count == 1) {
							searchResultContainer.Visibility = ViewStates.Gone;
							Location loc = null;
							// For a single hit, a POI from the last autocomplete round whose
							// address equals the typed text is preferred. LastSimpleSearch is
							// cleared afterwards, so it is used only once.
							if (LastSimpleSearch != null) {		
								loc = LastSimpleSearch.FirstOrDefault (poi => poi.AddressString != null && poi.AddressString.Equals (search));
								LastSimpleSearch = null;
							}
							if (loc == null) {
								loc = jointList.First ();
							}
							if (loc is POI) {
								NextItemToBeSelected = loc as POI;
							} else {
								NextItemToBeSelected = null;
							}
							HandleResultSelected (loc);
						}
					} else {
						alert = new AlertFragment(false);
						alertCount++;
						alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).
							Strings.GetString ("noSearchResultText");
						alert.Show ();
					}
				}
			} else {
				SetNoTextEnteredHint ();
			}
		}

		void SetNoTextEnteredHint ()
		{
			// Turns the hint red to show that a search was submitted without text.
			// SetStandardSearchHint turns it gray again.
			searchTextView.Hint = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString ("noSearchKeyword");
			searchTextView.SetHintTextColor (Android.Content.Res.ColorStateList.ValueOf (Android.Graphics.Color.Red));
		}

		void SetStandardSearchHint ()
		{
			searchTextView.Hint = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString ("searchHint");
			searchTextView.SetHintTextColor (Android.Content.Res.ColorStateList.ValueOf (Android.Graphics.Color.Gray));
		}
		
		/// <summary>
		/// Besides hiding the keyboard, this brings the filter container back and hides the cursor.
		/// HandleSearchTextFieldClick shows the cursor again.
		/// </summary>
		void HideKeyboardAfterSearch() {
			if (View != null) {
				if (autocompleteList != null && autocompleteList.IsShown) {
					autocompleteList.Visibility = ViewStates.Gone;
				}
				
				((InputMethodManager)Activity.GetSystemService(Context.InputMethodService)).HideSoftInputFromWindow(searchTextView.WindowToken, HideSoftInputFlags.None);
				
				if (filterContainer != null && searchTextView != null) {
					filterContainer.Visibility = ViewStates.Visible;
					searchTextView.ClearFocus ();
					searchTextView.SetCursorVisible (false);
				}
			}
		}
		
		void HandleSearchResultItemClick (object sender, AdapterView.ItemClickEventArgs e) {
			// The count check ignores a click that arrives after the adapter has already been
			// cleared.
			if (searchResultAdapter.Count > 0) {
				var loc = searchResultAdapter.GetItem (e.Position);
				HandleResultSelected (loc);
				ResultToSearchText (e, searchTextView, searchResultList);
				searchResultAdapter.Clear();
			}
		}

		/// <summary>
		/// Map markers in drawing order, each carrying a POI ID in its Snippet. Select and deselect
		/// replace entries here instead of changing them in place.
		/// </summary>
		private List<Marker> Markers {get;set;}

		/// <summary>
		/// Zooms to level 18 on the location. The route button is shown, and its click handler is
		/// removed before being added, so it is attached exactly once. Selecting the POI is posted,
		/// so it runs after this method and can find a marker if one already exists.
		/// </summary>
		void HandleResultSelected (Location location)
		{			
			if (searchTextView.Text != location.AddressString) {
				searchTextView.Text = location.AddressString;
			}
			
			var coord = location.Coordinate;
			if (location is POI) {
				NextItemToBeSelected = location as POI;
			} else {
				NextItemToBeSelected = null;
			}
			GotoPos (coord, 18);
			searchResultList.ItemClick -= HandleSearchResultItemClick;
			
			routeButton.Visibility = ViewStates.Visible;
			routeButtonShown = true;
			
			routeButton.Click -= HandleMapRouteButtonClick;
			routeButton.Click += HandleMapRouteButtonClick;

			searchResultContainer.Visibility = ViewStates.Gone;
			HideKeyboardAfterSearch();

			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible) {
				UpdateListFragment();
			}

			View.Post (() => {
				UpdateSelectedPoi(NextItemToBeSelected);
			});
		}

		/// <summary>
		/// A null argument does nothing. The old marker is deselected first, because both select
		/// and deselect replace marker objects. SelectedPOI is set even when no marker matches yet,
		/// so HandleIncomingPois can highlight it once markers are rebuilt.
		/// </summary>
		public void UpdateSelectedPoi (POI nextItemToBeSelected) 
		{
			if (nextItemToBeSelected != null) {
				if (SelectedPOI != null) {
					var oldMarker = Markers.FirstOrDefault (m => m.Snippet.Equals (SelectedPOI.ID));
					if (oldMarker != null) {
						DeselectMarker (oldMarker, SelectedPOI);
					}
				}
				SelectedPOI = nextItemToBeSelected;
				var marker = Markers.FirstOrDefault (m => m.Snippet.Equals (nextItemToBeSelected.ID));
				if (marker != null) {
					SelectMarker (marker, nextItemToBeSelected);
				}						
			}
		}
		
		/// <summary>
		/// Copies the tapped row's text only when it is not empty, then takes focus away from the
		/// field.
		/// </summary>
		void ResultToSearchText (AdapterView.ItemClickEventArgs e, TextView textView, ListView list)
		{
			var item = e.View as TextView;

			if (item.Text.Length > 0)
				textView.Text = item.Text;

			textView.ClearFocus ();
		}
		
		#endregion
		
		#region Route Button events

		/// <summary>
		/// Has two modes. While the list is visible, routing needs both a current position and a
		/// POI selected in the list, and an alert explains whichever one is missing. In map mode,
		/// the button hides itself and the quick info panel, detaches its own handler and opens the
		/// route input fragment.
		/// </summary>
		public void HandleMapRouteButtonClick (object sender, EventArgs e) 
		{
			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible) {
				if (currentPos == null) {
					alert = new AlertFragment (true);
					alertCount++;
					alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noPosToRouteText");
					alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGPSSettings");
					alert.cancelButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGpsButton");
					alert.Accepted += HandleGoToSettings;
					alert.Show ();
					noGPSAlertShown = true;
				} else if (BarsHotelsListFragment.SelectedPOI == null) {
					alert = new AlertFragment(false);
					alertCount++;
					alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).
						Strings.GetString ("noListItemToRouteText");
					alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("noGpsButton");
					alert.Show ();
				} else {
					if (RoutingFragment == null) {
						RoutingFragment = SolviRia.RoutingFragment.Instance;
					}
					// The selected POI goes into DestCoord and the user's current position into
					// SrcCoord.
					RoutingFragment.DestCoord = BarsHotelsListFragment.SelectedPOI.Coordinate;
					RoutingFragment.SrcCoord = currentPos;
					this.NavigateToNextFragment(RoutingFragment, SolviRia.RoutingFragment.ROUTING_FRAGMENT_TAG);
					// An alert that is still open is closed before leaving for the routing screen.
					if (alert != null && alert.IsAdded) {
						alert.ForceClose ();
						alert = null;
					}

					// Errors from tracking are caught here, so they cannot interrupt the
					// navigation that has already started.
					try {
						Raldano.Common.Control.OmnitureHelper.TrackAction ("list routing triggered", new string[]{
							"route.from", BarsHotelsListFragment.CurrentAddressString,
							"route.to", BarsHotelsListFragment.SelectedPOI.AddressString
							});
					} catch (Exception) {

					}
				}
			} else {
				routeButton.Visibility = ViewStates.Gone;
				if (quickInfoContainer != null && quickInfoContainer.Visibility == ViewStates.Visible) {
					quickInfoContainer.Visibility = ViewStates.Gone;
				}
				routeButton.Click -= HandleMapRouteButtonClick;
				routeButtonShown = false;
				ShowRouteView();
			}
		}
		
		#endregion
		
		#region Autocomplete
		
		/// <summary>
		/// Fetches geocoder suggestions and then the POI simple search. The POI result is kept in
		/// LastSimpleSearch for the single-result match in LoadResult. Geocoder strings come first
		/// in the adapter, followed by addresses derived from the POIs.
		/// </summary>
		async void LoadAutocompleteStrings(string search) {
			if (View != null) {
				var autocompleteResults = await RenteTor.GeoCoordinate.SearchForLocationAutocompleteAsync (search);
				LastSimpleSearch = await RenteTor.RenteTorAPI.Instance.SimpleSearchAsync (search);
				if (View != null) {	// Check to see if it still exists
					var poiResultList = RenteTorAPI.Instance.DeriveAddressListFromSimpleSearch (LastSimpleSearch);

					var jointList = autocompleteResults != null ? new List<string> (autocompleteResults) : new List<string> ();

					if (poiResultList != null) {
						jointList.AddRange (poiResultList);
					}

					if (jointList != null) {
						autocompleteAdapter.Clear ();
					}

					autocompleteAdapter.LastSearchQuery = searchTextView.Text;
					
					foreach (var suggestion in jointList) {
						autocompleteAdapter.Add (suggestion);
					}

					View.Post (() => {
						if (this.View != null) {
							// The list is shown only if text remains, there are suggestions, the
							// results list is not on screen and the search box is still being
							// used.
							if  (searchTextView.Text.Length > 0 && autocompleteAdapter.Count > 0 && !searchResultList.IsShown && searchStarted) {
								autocompleteList.Visibility = ViewStates.Visible;
							} else {
								autocompleteList.Visibility = ViewStates.Gone;
							}
						}
					});
				}
			}
		}
		
		
		#endregion
		
		#region Init GoogleMaps UI elements
		
		/// <summary>
		/// Drops the cached map wrapper so Map reads mapFrag.Map afresh. If no map can be had, the
		/// screen is left with OnBackPressed. It then wires clicks and builds a camera event stream
		/// that is throttled to one second, with repeats dropped. The padding is 52 dp at the top
		/// and 70 dp at the bottom, and the keyboard handler changes the bottom value between 70
		/// and 0.
		/// </summary>
		void InitMap ()
		{
			filterContainer = View.FindViewById<FrameLayout>(Resource.Id.FragmentFilter);
		
			filterFrag.SetCurrentFilter (selectedFilter);
			if (Map != null) {
				Map.Dispose ();
				Map = null;
			}

			if (View != null && mapFrag != null) {
				if (Map == null) {
					Activity.OnBackPressed ();
					return;
				}

				Map.MarkerClick += HandleMarkerClick;
				Map.MapClick += HandleMapClick;
				CameraEvent = Observable.FromEventPattern<GoogleMap.CameraChangeEventArgs>(handler => Map.CameraChange += handler,
				                                                                           handler => Map.CameraChange -= handler)
					.Throttle(TimeSpan.FromSeconds(1))
					.DistinctUntilChanged()
					.ObserveOn (Application.SynchronizationContext)
					.ToEventPattern ();
								
				Map.MyLocationEnabled = true;
				
				Map.SetPadding (0, Raldano.Common.UI.UIUtils.ToDip (52, View), 0, Raldano.Common.UI.UIUtils.ToDip (70, View));
				
				using (var settings = Map.UiSettings) {
					settings.MyLocationButtonEnabled = false;
				}
				
				// get pos on first create
				if (mapFirstCreated) {
					GetFirstPos ();
				} else if (rememberedCamPosition != null) {
					View.Post (() => {
						using (var tmpCamPos = rememberedCamPosition) {
							var mapCamPos = Map.CameraPosition;
							if (tmpCamPos.Target != mapCamPos.Target && tmpCamPos.Zoom != mapCamPos.Zoom) {
								using (var camUpdate = CameraUpdateFactory.NewCameraPosition (tmpCamPos)) {
									Map.AnimateCamera (camUpdate);
								}
							}

							// If poi markers were already set this will just exit
							SetMarkersForRegion (true);
						}
					});
				}
			}

			// This subscription is removed in Pause. If Pause has not run since the last InitMap,
			// the handler is attached a second time.
			if (CameraEvent != null) {
				CameraEvent.OnNext += HandleCameraChange;
			}

			// The search bar appears only once a map exists.
			searchView.Visibility = (mapFrag != null && Map != null) ? ViewStates.Visible : ViewStates.Invisible;

			// CheckPosition is not awaited, so currentPos fills in after InitMap has returned.
			CheckPosition();
			
			((MainActivity)Activity).BackEnabled = true;
		}
		
		/// <summary>
		/// Tapping the map closes the keyboard and the search results.
		/// </summary>
		void HandleMapClick (object sender, GoogleMap.MapClickEventArgs e)
		{
			HideKeyboardAfterSearch ();
			searchResultContainer.Visibility = ViewStates.Gone;
		}


		/// <summary>
		/// A zoom below 5 springs back to the default position at zoom 5. That camera change then
		/// arrives with zoom 5 and takes the region branch. Otherwise the visible region is read
		/// and either triggers a marker reload or is stored.
		/// </summary>
		void HandleCameraChange (object sender, GoogleMap.CameraChangeEventArgs e)	 
		{
			if (mapFrag != null && Map != null) {
				if (e.Position.Zoom < 5.0f) {
					this.View.Post (delegate {
						using (var camUpdate = CameraUpdateFactory.NewLatLngZoom ((LatLng)GeoCoordinate.DefPos, 5)) {
							Map.AnimateCamera (camUpdate);
						}
					});
				} else {
					GeoRegion nativeRegion = null;
					using (var projection = Map.Projection) {
						using (var visualRegion = projection.VisibleRegion) {
							nativeRegion = (GeoRegion)visualRegion;
						}
					}
					// The ratio test only compares the top-left corners of the old and new
					// regions. For example, old lat 50.0 and new lat 50.1 give a ratio of about
					// 1.002, which is above 0.7. Any other stored region is passed on, and
					// SetMarkersForRegion makes the finer decision about reloading; it keeps
					// the region of the last load, so small pans add up until they reload.
					if (CurrentRegion == null || Math.Abs (nativeRegion.TopLeft.Lat / CurrentRegion.TopLeft.Lat) > 0.7 || Math.Abs (nativeRegion.TopLeft.Lon / CurrentRegion.TopLeft.Lon) > 0.7) {
						SetMarkersForRegion (false);
					} else {
						CurrentRegion = nativeRegion;
					}
				}		
			}
		}


		#endregion 
		
		#region route fragment
		
		/// <summary>
		/// The search box is made non-focusable while the route input fragment is in place. That
		/// fragment gets this map fragment and the current page name. The destination is copied in
		/// one post and the search box is cleared in a second, so the text is read before it is
		/// erased.
		/// </summary>
		private void ShowRouteView() {
			searchTextView.Focusable = false;
			if (routeFrag == null) {
				routeFrag = new RouteFragment();
			}
			ReplaceFragment (Resource.Id.FragmentRoute, routeFrag);
			routeFrag.LastScreenName = PageName;
			routeFrag.mapFrag = this;
			
			View.Post (() => {
				SetSelectedDestination ();
			});
		}

		void SetSelectedDestination ()
		{
			// Set destination of routeFrag
			routeFrag.routeToEditField.Text = searchTextView.Text;

			View.Post (ClearSearchText);
		}

		private void ClearSearchText ()
		{
			searchTextView.Text = "";
		}
		#endregion

		private void ShowFilterFragment ()
		{
			// The filter fragment is placed only when it is not already added.
			if (!filterFrag.IsAdded) {
				ReplaceFragment (Resource.Id.FragmentFilter, filterFrag);
			}
		}

		// POSITION STUFF
		
		private void HandlePositionError (object sender, PositionErrorEventArgs e)
		{
			// Position errors are only logged, so currentPos keeps its last value.
			Console.WriteLine (e.Error);
		}

		/// <summary>
		/// Last known user position. It is null until CheckPosition or a position update sets it,
		/// and the list route button refuses to route while it is null.
		/// </summary>
		GeoCoordinate currentPos;

		/// <summary>
		/// Disables the filter view while the position is fetched. The map first moves to the
		/// default position at zoom 5, then to the real position at zoom 14. mapFirstCreated is
		/// cleared only on success, so the next InitMap tries again. The local currentPos shadows
		/// the field, so this method leaves the field unchanged.
		/// </summary>
		private async void GetFirstPos ()
		{
			if (View != null) {
				filterFrag.View.Enabled = false;
				// Moves to a default pos first
				GotoPos(GeoCoordinate.DefPos, 5);
				// Requests the current pos
				try {
					var currentPos = await GeoCoordinate.CurrentPosAsync ();
					if (View == null) {
						return;
					}
					if (currentPos != null) {
						this.GotoPos (currentPos, 14);
						mapFirstCreated = false;
					}

					posMenuItem.SetEnabled (true);
				} catch (SystemException) {
					if (!GeoCoordinate.locator.IsGeolocationEnabled) {
						HandleNoGPS();
						if (posMenuItem != null) {
							posMenuItem.SetEnabled(false);
						}
					}

				} catch (Exception e) {
					Console.WriteLine (e.StackTrace);
				} finally {
					// The filter is enabled again on every exit path, as long as its view still
					// exists.
					if (View	!= null && filterFrag != null && filterFrag.View != null) {
						filterFrag.View.Enabled = true;
					}	
				}
				
			}
		}

		/// <summary>
		/// noGPSAlertShown stops the same alert from stacking. The routing message is used when the
		/// route fragment or the list is visible, and the plain no-GPS message otherwise. Accepting
		/// opens the location settings.
		/// </summary>
		public void HandleNoGPS()
		{
			if (!noGPSAlertShown) {
				alert = new AlertFragment(true);
				alertCount++;
				if ((routeFrag != null && routeFrag.IsVisible) || (BarsHotelsListFragment != null && BarsHotelsListFragment.IsVisible)) {
					alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).
						Strings.GetString ("noPosToRouteText");
				} else {
					alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).
						Strings.GetString ("noGpsText");
				}
				alert.header = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).
					Strings.GetString ("noGpsHeader");
				alert.cancelButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).
					Strings.GetString ("noGpsButton");
				alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).
					Strings.GetString ("noGPSSettings");
				alert.Accepted += HandleGoToSettings;
				alert.Show ();
				noGPSAlertShown = true;
			}
		}

		/// <summary>
		/// The flag is reset on any answer, so the alert can appear again later.
		/// </summary>
		void HandleGoToSettings (bool accepted)
		{
			if (accepted) {
				Intent intent = new Intent (Android.Provider.Settings.ActionLocationSourceSettings);
				this.StartActivity (intent);
				this.View.Post (() => {});
			}
			noGPSAlertShown = false;
		}

		/// <summary>
		/// Refreshes the position and looks up its address. The zoom is 14 when a street or a city
		/// is known and 10 otherwise, so a result with no street name but a known city gets 14, and
		/// a result with neither gets 10.
		/// </summary>
		private async void centerMapOnCurrentLocation() 
		{
			await CheckPosition();
			
			if (currentPos != null) {
				var loc = await currentPos.QueryLocationAsync();
				int zoomLevel = (loc.Streetname != null) ? 14 : ((loc.City != null) ? 14 : 10); 
				GotoPos(currentPos, zoomLevel);
			}
		}

		/// <summary>
		/// When the locator is idle, the last stored position is used, or a fresh one is requested,
		/// falling back to LastPos if that request returns null. A SystemException disables the
		/// position menu item instead.
		/// </summary>
		private async System.Threading.Tasks.Task CheckPosition() 
		{
			try {
				GeoCoordinate pos = currentPos;
				// When the locator is already listening, the known currentPos is kept and later
				// updates come through HandlePositionChange.
				if (!GeoCoordinate.IsGeolocationListening) {
					if (GeoCoordinate.LastPos == null) {
						pos = await GeoCoordinate.CurrentPosAsync ();
						pos = pos == null ? GeoCoordinate.LastPos : pos;
					} else {
						pos = GeoCoordinate.LastPos;
					}

					posMenuItem.SetEnabled (true);
				}

				currentPos = pos;

			} catch (SystemException) {
				if (posMenuItem != null) {
					posMenuItem.SetEnabled (false);
				}
			} catch (Exception e) {
				Console.WriteLine (e.StackTrace);
			}

		}

		/// <summary>
		/// Starts flashing the position item and animates the camera. cancelableCallback stops the
		/// flashing when the animation finishes. The camera is also read immediately. If it already
		/// sits on the target to four decimals and at the same zoom, the flashing is stopped after
		/// one second. For example, 48.13712 and 48.13709 both round to 48.1371.
		/// </summary>
		private void GotoPos (GeoCoordinate pos, int zoomLevel)
		{
			if (View != null && pos != null) {
				alphaFadeAnimation = Raldano.Common.UI.UIUtils.StartFlashing (posMenuItem, View.Context);

				if (mapFrag != null && Map != null && pos != null) {
					using (var camPos = (LatLng)pos) {
						using (var camUpdate = CameraUpdateFactory.NewLatLngZoom (camPos, zoomLevel)) {
							Map.AnimateCamera (camUpdate, cancelableCallback);
						}
					}
				}

				GeoCoordinate currentCameraTarget = null;
				float zoom;
				using (var cameraPos = Map.CameraPosition) {
					using (var target = cameraPos.Target) {
						currentCameraTarget = (GeoCoordinate)target;
					}
					zoom = cameraPos.Zoom;
				}
											
				if (Math.Round (currentCameraTarget.Lat, 4) == Math.Round (pos.Lat, 4) && Math.Round (currentCameraTarget.Lon, 4) == Math.Round (pos.Lon, 4) && zoomLevel == zoom) {
					View.PostDelayed (() => {
						Raldano.Common.UI.UIUtils.CancelFlashing (posMenuItem, alphaFadeAnimation);
					}, 1000);
				}
			}
		}

		/// <summary>
		/// posMenuItem and alphaFadeAnimation are static, which lets this field initializer and the
		/// nested class reach them. As a result, one animation and one position item are shared by
		/// every instance.
		/// </summary>
		CancelableCallback cancelableCallback = new CancelableCallback (delegate {
			Raldano.Common.UI.UIUtils.CancelFlashing (posMenuItem, alphaFadeAnimation);
		});

		/// <summary>
		/// Implements the map's cancelable camera callback as a Java-bridged object. OnFinish runs
		/// the finish delegate. OnCancel stops the flashing directly from the static fields.
		/// </summary>
		private class CancelableCallback : Java.Lang.Object, GoogleMap.ICancelableCallback {
			private Action finish;
			private Action cancel;
			public void OnCancel() {
				if (alphaFadeAnimation != null && posMenuItem != null) {
					Raldano.Common.UI.UIUtils.CancelFlashing (posMenuItem, alphaFadeAnimation);
				}
			}

			public CancelableCallback(Action finish, Action cancel = null) {
				this.finish = finish;
				this.cancel = cancel;
			}

			public void OnFinish ()
			{
				if (finish != null) {
					finish ();
				}
			}
		}

		/// <summary>
		/// Moves the map center to the coordinate while keeping the current zoom.
		/// </summary>
		private void CenterOnCoordinate(GeoCoordinate coord)
		{
			if (mapFrag != null && Map != null && coord != null) {
				using (var ll = (LatLng)coord) {
					using (var camUpdate = CameraUpdateFactory.NewLatLng (ll)) {
						Map.AnimateCamera (camUpdate);
					}
				}
			}
		}
		
		/// <summary>
		/// Compares the two sequences as multisets using the default equality of T. Items of list1
		/// are counted up and items of list2 counted down, and the result is true only when every
		/// count ends at zero. For example, [a,a,b] and [a,b,a] give true, while [a,b] and [a,a]
		/// leave a at -1 and give false. A null item makes the dictionary throw.
		/// </summary>
		public static bool EqualPois<T>(IEnumerable<T> list1, IEnumerable<T> list2) {
			var cnt = new Dictionary<T, int>();
			foreach (T s in list1) {
				if (cnt.ContainsKey(s)) {
					cnt[s]++;
				} else {
					cnt.Add(s, 1);
				}
			}
			foreach (T s in list2) {
				if (cnt.ContainsKey(s)) {
					cnt[s]--;
				} else {
					return false;
				}
			}
			return cnt.Values.All(c => c == 0);
		}
		
		/// <summary>
		/// Picks the inactive icon by type and favourite status. Any other type returns 0, which
		/// HandleIncomingPois treats as the default marker and SelectMarker and DeselectMarker
		/// treat as leaving the marker unchanged.
		/// </summary>
		private int getInactiveMarkerId(POI poi) {
			if(poi.PioType == POI.TYPE.BAR && !poi.IsFavourite) {	
				return Resource.Drawable.ImageMarkerPubInactive;
			} else if(poi.PioType == POI.TYPE.BAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerPubFavoriteInactive;
			} else if(poi.PioType == POI.TYPE.HOTEL && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerHotelInactive;
			} else if(poi.PioType == POI.TYPE.HOTEL && poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerHotelFavoriteInactive;
			} else if(poi.PioType == POI.TYPE.HOTELBAR && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dPubInactive;
			} else if(poi.PioType == POI.TYPE.HOTELBAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dPubFavoriteInactive;
			} else if(poi.PioType == POI.TYPE.THREE_D_BAR && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dInactive;
			} else if(poi.PioType == POI.TYPE.THREE_D_BAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dFavoriteInactive;
			}
			return 0;
		}

		/// <summary>
		/// Active counterpart of getInactiveMarkerId, with the same rule of returning 0 for
		/// unlisted types.
		/// </summary>
		private int getActiveMarkerId(POI poi) {
			if (poi.PioType == POI.TYPE.BAR && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerPubActive;
			} else if (poi.PioType == POI.TYPE.BAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerPubFavoriteActive;
			} else if (poi.PioType == POI.TYPE.HOTEL && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerHotelActive;
			} else if (poi.PioType == POI.TYPE.HOTEL && poi.IsFavourite) {
				return Resource.Drawable.ImageMarkerHotelFavoriteActive;
			} else if (poi.PioType == POI.TYPE.HOTELBAR && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dPubActive;
			} else if (poi.PioType == POI.TYPE.HOTELBAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dPubFavoriteActive;
			} else if(poi.PioType == POI.TYPE.THREE_D_BAR && !poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dActive;
			} else if(poi.PioType == POI.TYPE.THREE_D_BAR && poi.IsFavourite) {
				return Resource.Drawable.ImageMarker3dFavoriteActive;
			}
			return 0;
		}
		
		/// <summary>
		/// The new filter differs from oldFilter, so SetMarkersForRegion skips its small-move check
		/// and reloads.
		/// </summary>
		private void HandleFilterSelected (POI.TYPE types)
		{
			selectedFilter = types;
			SetMarkersForRegion(false);
		}
				
		/// <summary>
		/// Deselects the previous marker, then looks up the clicked marker's POI by matching its
		/// Snippet against the IDs in CurrentPOIs. A match is selected, remembered in
		/// lastSelectedId and centered. A marker without a match clears the selection.
		/// </summary>
		private void HandleMarkerClick(object sender, GoogleMap.MarkerClickEventArgs e)
		{
			HideKeyboardAfterSearch ();
			searchResultContainer.Visibility = ViewStates.Gone;
			if (SelectedPOI != null) {
				foreach (var marker in Markers) {
					if (marker.Snippet.Equals (SelectedPOI.ID.ToString ()) && marker != null) {
						DeselectMarker (marker, SelectedPOI);
						break;
					}
				}				
			}
			var poi = CurrentPOIs.FirstOrDefault(p => String.Equals(p.ID, e.Marker.Snippet));
			if (poi != null) {
				SelectMarker(e.Marker, poi);
				lastSelectedId = e.Marker.Snippet;
				CenterOnCoordinate(poi.Coordinate);
				SelectedPOI = poi;
			} else {
				SelectedPOI = null;
			}
		}
		
		/// <summary>
		/// Redraws the marker of each POI whose favourite status changed. The last clicked marker
		/// gets the active icon and the others the inactive one. The break is needed because select
		/// and deselect change Markers, and a foreach over a modified List throws. The list
		/// fragment's changed set is cleared afterwards, so the changes are not applied twice.
		/// </summary>
		private void UpdateMarkerImages (List<POI> poiList)
		{
			foreach (var changedPoi in poiList) {
				foreach (var marker in Markers) {
					if (marker.Snippet.ToString().Equals(changedPoi.ID)) {
						if (marker.Snippet.Equals (lastSelectedId)) {
							SelectMarker (marker, changedPoi);
							break;
						} else {
							DeselectMarker (marker, changedPoi);
							break;
						}
					}
				}
			}
			if (SelectedPOI != null) {
				ShowQuickinfoView (SelectedPOI);
			}

			BarsHotelsListFragment.changedFavPois.Clear();
		}
		
		/// <summary>
		/// Single-POI variant. It requires SelectedPOI to be set and returns after the first match,
		/// because the marker list has just been changed.
		/// </summary>
		private void UpdateMarkerImages (POI poi)
		{
			foreach (var marker in Markers) {
				if (marker.Snippet.Equals(poi.ID.ToString())) {
					if (marker.Snippet.Equals(SelectedPOI.ID.ToString())) {
						SelectMarker (marker, poi);
					} else {
						DeselectMarker (marker, poi);
					}
					return;
				}
			}
		}
		
		/// <summary>
		/// The marker is removed and replaced by a new one carrying the active icon, the same
		/// position and the same ID snippet, so the object passed in leaves Markers. An error while
		/// removing is logged and ignored. The quick info panel is posted for the new selection.
		/// </summary>
		private void SelectMarker(Marker marker, POI poi)
		{
			var iconID = getActiveMarkerId(poi);
			if (iconID != 0) {
				// update on map
				try {
					marker.Remove();		
				} catch (Exception e) {
					Console.WriteLine (e.StackTrace);
				}
				Markers.Remove (marker);
				
				using (MarkerOptions options = new MarkerOptions ()) {
					options.SetPosition ((LatLng)poi.Coordinate);
					if (iconID != 0) {
						using (var icon = BitmapDescriptorFactory.FromResource (iconID)) {
							options.InvokeIcon (icon);
						}
					}
					options.SetSnippet (poi.ID.ToString ());
				
					if (mapFrag == null) {
						return;
					}
				
					Markers.Add (Map.AddMarker (options));
				}
				
				SelectedPOI = poi;
				View.Post (() => {
					if (SelectedPOI != null) {
						ShowQuickinfoView (SelectedPOI);
					}
				});

			}
		}
				
		/// <summary>
		/// Works like SelectMarker but uses the inactive icon and then clears SelectedPOI. The
		/// list's selected index is reset to -1 while the list is not shown. Any exception during
		/// the swap is swallowed.
		/// </summary>
		private void DeselectMarker(Marker marker, POI poi)
		{
			if (marker != null && poi != null) {
				try {
					var iconID = getInactiveMarkerId(poi);
					if (iconID != 0) {
						// update on map
						try {
							marker.Remove();
						} catch (Exception e) {
							Console.WriteLine (e.StackTrace);
						}
						Markers.Remove (marker);
						
						using (MarkerOptions options = new MarkerOptions ()) {
							options.SetPosition ((LatLng)poi.Coordinate);
							if (iconID != 0) {
								using (var icon = BitmapDescriptorFactory.FromResource (iconID)) {
									options.InvokeIcon (icon);
								}
							}
							options.SetSnippet(poi.ID.ToString());
							
							if (mapFrag == null) {
								return;
							}
							
							Markers.Add (Map.AddMarker (options));
						}

						SelectedPOI = null;

						if (!BarsHotelsListFragment.IsShown) {
							BarsHotelsListFragment.CurrentSelectedIndex = -1;
						}
					}
				} catch (Exception) {
				}
			}
		}
		
		#region POI detail info
		
		/// <summary>
		/// Does nothing while the list is shown. The fragment's view is moved into the container,
		/// and the panel stays invisible while any overlay or the keyboard is present unless force
		/// is set. The distance is formatted to two decimals, so 2.346 km shows as 2.35 with the
		/// current culture's separator.
		/// </summary>
		private void ShowQuickinfoView(POI selectedPoi, bool force = false)
		{
			if (selectedPoi != null && !BarsHotelsListFragment.IsShown) {
				ReplaceFragment(Resource.Id.MapViewQuickInfo, quickInfoFrag);				

				quickInfoContainer.RemoveAllViews ();
				if (quickInfoFrag.View != null) {
					quickInfoContainer.AddView (quickInfoFrag.View);
					quickInfoFrag.View.Visibility = (BarsHotelsListFragment.IsAdded || keyboardShown || FanClubFilterFragment.IsAdded || routeFrag.IsVisible) && !force ? ViewStates.Invisible : ViewStates.Visible;
				}
				quickInfoFrag.poi = selectedPoi;
				quickInfoFrag.distanceToLocation = GeoCoordinate.LastPos != null ? string.Format ("Entfernung: {0:N2} km", GeoCoordinate.LastPos.Distance(selectedPoi.Coordinate, GeoCoordinate.UNIT.KM)) : "";
				quickInfoFrag.poi = selectedPoi;
				
				quickInfoFrag.Refresh ();
				quickInfoContainer.Visibility = (BarsHotelsListFragment.IsAdded || keyboardShown || FanClubFilterFragment.IsAdded || routeFrag.IsVisible) && !force ? ViewStates.Invisible : ViewStates.Visible;
			}
		}
		
		/// <summary>
		/// Deselects the marker of the selected POI, hides the panel and clears all selection
		/// state. Each marker checked before that match, or every marker when none matches, queues
		/// a remove transaction for the quick info fragment.
		/// </summary>
		void HandleQuickInfoClosed(bool closed)
		{
			foreach (var marker in Markers) {
				if (SelectedPOI != null && marker.Snippet == SelectedPOI.ID.ToString()) {
					DeselectMarker (marker, SelectedPOI);
					quickInfoContainer.Visibility = ViewStates.Gone;
					SelectedPOI = null;
					lastSelectedId = null;
					NextItemToBeSelected = null;
					break;
				} else {
					RemoveFragment(quickInfoFrag);
				}
			}
		}

		private void getViewForQuickinfo() {
			
			if (View != null) {
				// The panel is made invisible rather than gone while the list, the club filter,
				// the keyboard or the route fragment is present.
				quickInfoContainer.Visibility = (BarsHotelsListFragment.IsAdded || keyboardShown || FanClubFilterFragment.IsAdded || routeFrag.IsVisible) ? ViewStates.Invisible : ViewStates.Visible;
			}
		}
		#endregion

		#region Menu

		public IMenuItem fanFilterMenuItem { get;set; }
		private IMenuItem listMapMenuItem { get;set; }
		/// <summary>
		/// Static, so it is shared by every instance. HandleMenuCreate sets it and OnDestroyView
		/// clears it.
		/// </summary>
		private static IMenuItem posMenuItem { get;set; }

		/// <summary>
		/// Re-inflates the menu each time it is built and fetches the items again. The list and map
		/// toggle shows the map icon while the list is shown. The position item uses posLayout as
		/// its action view, so taps arrive through posLayout.Click.
		/// </summary>
		IMenu HandleMenuCreate (IMenu menu)
		{
			if (Activity != null) {
				menu.Clear ();
				Activity.MenuInflater.Inflate (Resource.Menu.app_bar_menu2, menu);

				fanFilterMenuItem = menu.FindItem (Resource.Id.FanClubFilterActionItem);
				SetFanFilterMenuItem();

				listMapMenuItem = menu.FindItem (Resource.Id.listMapActionItem);
				if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsShown) {
					listMapMenuItem.SetIcon(Resource.Drawable.Map);
					listMapMenuItem.SetTitle ("Kartenansicht");
				} else {
					listMapMenuItem.SetIcon(Resource.Drawable.ListView);
					listMapMenuItem.SetTitle("Listenansicht");
				}

				posMenuItem = menu.FindItem (Resource.Id.positionActionItem);
				posMenuItem.SetActionView (posLayout);
				posMenuItem.SetVisible (true);
			}
			return menu;
		}

		void HandlePositionMenuItemClick (object sender, EventArgs e)
		{
			HandleCurrentLocation ();
		}

		/// <summary>
		/// Sets the same menu callbacks as Resume, but with back navigation already enabled.
		/// </summary>
		public void ShowMenuItems() {
			((MainActivity)Activity).CreateMenu = HandleMenuCreate;
			((MainActivity)Activity).MenuOptionClick = HandleMenuOptionClick;
			((MainActivity)Activity).BackButtonShown = true;
			((MainActivity)Activity).BackEnabled = true;
			Activity.InvalidateOptionsMenu();
		}

		/// <summary>
		/// A non-forced call is skipped when the club and filter are unchanged, the estimated zoom
		/// is the same and the top-left corner moved less than a quarter of the view width on
		/// screen. For example, a 1080 px view gives 270 px, so a 200 px pan is skipped and
		/// CurrentRegion is left as it was.
		/// </summary>
		private async void SetMarkersForRegion (bool force = false)
		{
			if (View != null && mapFrag != null && Map != null) {
				GeoRegion region = null;
				using (var projection = Map.Projection) {
					using (var mapRegion = projection.VisibleRegion) {
						region = (GeoRegion)mapRegion;					
					}
				}
				if (!force) {
					Console.WriteLine ("======> Filter {0} OLD Filter {1}", selectedFilter, oldFilter);
					if (CurrentRegion != null && selectedClub == oldClub && selectedFilter == oldFilter) {
						var oldDiag = CurrentRegion.Radius (GeoCoordinate.UNIT.MILES);
						var newDiag = region.Radius (GeoCoordinate.UNIT.MILES);

						var oldZ = GeoCoordinate.RadiusToZoom (oldDiag);
						var newZ = GeoCoordinate.RadiusToZoom (newDiag);

						// Distance to last region center
						if (oldZ == newZ && CurrentRegion != null) {
							using (var projection = Map.Projection) {
								var newTopLeftP = projection.ToScreenLocation ((LatLng)region.TopLeft);
								var oldTopLeftP = projection.ToScreenLocation ((LatLng)CurrentRegion.TopLeft);
								var points = Math.Abs (Raldano.Common.UI.UIUtils.Distance (oldTopLeftP, newTopLeftP));
								var minShift = View.Width / 4f;
								if (points < minShift) {
									return;
								}
							}
						}
					}
				}

				// Region, filter and club are recorded before the request, so calls arriving
				// during the search already compare against them.
				CurrentRegion = region;
				oldFilter = selectedFilter;
				oldClub = selectedClub;

				IList<POI> poiList = null;

				var activity = (MainActivity)Activity;
				activity.StartNavBarAnimation ();
				// Partial updates from the search callback are drawn with addOnly set. The awaited
				// final list is drawn as a full result. Favourite flags are added to both before
				// drawing.
				poiList = await RenteTorAPI.Instance.SearchAsync (region, selectedFilter, 
				                                                  (selectedClub != null && selectedClub.Length > 0) ? selectedClub : null,
				                                                  (updatePois) => { 
					                                             		HandleIncomingPois(updatePois == null ? updatePois : RenteTor.Favourites.Instance.EnrichFavsPois(updatePois), region, selectedFilter, true); 
				                                                 });

				if (View != null) {
					poiList = poiList == null ? poiList : RenteTor.Favourites.Instance.EnrichFavsPois (poiList);
					HandleIncomingPois(poiList, region, selectedFilter);
				}
				// The animation also stops when the map was left during the search.
				if (!activity.IsDestroyed) {
					activity.StopNavBarAnimation ();
				}
			}
		}

		/// <summary>
		/// Stores the new POIs. Markers are redrawn when there was no earlier list, when the list's
		/// contents changed, or when this is a full result. The posted redraw reads CurrentPOIs
		/// when it runs, so it draws the newest list. A POI without an ID gets the snippet "0".
		/// </summary>
		private void HandleIncomingPois(IList<POI> newCurrentPois, GeoRegion nativeRegion, POI.TYPE filter, bool addOnly = false) {
			if (View != null && mapFrag != null && Map != null) {
				if (newCurrentPois != null) {
					
					CurrentPOIs = newCurrentPois;
					
					if (OldPOIs == null || !EqualPois(CurrentPOIs, OldPOIs) || !addOnly) {
						View.Post (delegate {
							if (View != null && mapFrag != null) {
								
								Raldano.Common.UI.UIUtils.ClearAndDispose (Markers);

								// Only full results clear the map itself before the markers are
								// rebuilt.
								if (!addOnly) {
									Map.Clear ();
									Raldano.Common.UI.UIUtils.ClearAndDispose (Markers);
								}
								
								// Adds markers for favourites and current pois
								int i = 0;
								while(i < CurrentPOIs.Count) {
									var poi = CurrentPOIs[i];
									var pos = poi.Coordinate;
									
									using (var options = new MarkerOptions ()) {
										options.SetPosition ((LatLng)pos);
										
										var iconID = getInactiveMarkerId(poi);
										if (iconID != 0) {
											using (var bmpDesc = BitmapDescriptorFactory.FromResource(iconID)) {
												options.InvokeIcon (bmpDesc);
											}
										}
										
										options.SetSnippet (poi.ID != null ? poi.ID.ToString() : "0");
										
										if (mapFrag == null) {
											return;
										}
										
										Markers.Add (Map.AddMarker (options));
										
										// The selected POI gets its active icon again as soon as
										// its new marker exists.
										if (SelectedPOI != null && String.Equals(SelectedPOI.ID, poi.ID)) {
											UpdateSelectedPoi (poi);
										}
									}
									i++;
								}
								if (!addOnly) {
									UpdateSelectedPoi (SelectedPOI);
								}
							}
						});	
					}
					
					OldPOIs = CurrentPOIs;
				}
				
				if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsShown) {
					View.Post(UpdateListFragment);
				}
			}
		}

		/// <summary>
		/// Pushes the position, the current POIs and the selection into the list fragment.
		/// </summary>
		void UpdateListFragment ()
		{
			if (BarsHotelsListFragment != null) {
				BarsHotelsListFragment.CurrentPosition = currentPos;
				BarsHotelsListFragment.HandleListChanged (CurrentPOIs);
				BarsHotelsListFragment.UpdateSelectedIndex (SelectedPOI);
			}
		}

		/// <summary>
		/// Returns true for every item id, including unknown ones. The fan filter item is disabled
		/// until HandleFanFilter's posted update enables it again.
		/// </summary>
		private bool HandleMenuOptionClick (int itemId)
		{
			switch (itemId) {
			case Resource.Id.positionActionItem:
				HandleCurrentLocation();
				break;
			case Resource.Id.listMapActionItem:
				HandleListView();
				break;
			case Resource.Id.FanClubFilterActionItem:
				HandleFanFilter();
				fanFilterMenuItem.SetEnabled(false);
				break;
			default:
				break;
			}
			return true;

		}

		/// <summary>
		/// While the list is shown, CheckPosition is not awaited, so the list receives the position
		/// known before this refresh. Otherwise the overlays are closed and the map is centered.
		/// The flashing started here is cancelled before returning, and GotoPos later starts its
		/// own.
		/// </summary>
		void HandleCurrentLocation ()
		{
			alphaFadeAnimation = Raldano.Common.UI.UIUtils.StartFlashing (posMenuItem, View.Context);

			if (BarsHotelsListFragment != null && BarsHotelsListFragment.IsShown)  {
				CheckPosition();
				BarsHotelsListFragment.CurrentLocationToString(currentPos);
			} else {
				centerMapOnCurrentLocation ();
				if (BarsHotelsListFragment != null) {
					RemoveFragment(BarsHotelsListFragment);
				}
				if (FanClubFilterFragment != null) {
					RemoveFragment(FanClubFilterFragment);
					View.Post (SetFanFilterMenuItem);
				}
				ShowMapStandardUI();
			}

			Raldano.Common.UI.UIUtils.CancelFlashing (posMenuItem, alphaFadeAnimation);
		}

		/// <summary>
		/// Toggles the list over the map. Opening it tries Add and falls back to Replace if
		/// IllegalStateException is thrown. The map route button then stands in for the list's own
		/// button, which is hidden after a post. Closing it unlinks the list, applies favourite
		/// changes to the markers and forces the quick info panel back.
		/// </summary>
		void HandleListView ()
		{
			SearchBarClearFocus ();
			searchResultContainer.Visibility = ViewStates.Gone;

			if (FanClubFilterFragment != null) {
				RemoveFragment(FanClubFilterFragment);
				View.Post (SetFanFilterMenuItem);
			}

			ShowMapStandardUI();
			
			if (quickInfoFrag != null && quickInfoContainer != null) {
				quickInfoContainer.Visibility = ViewStates.Invisible;
			}
			
			UpdateListFragment();
			
			if (!BarsHotelsListFragment.IsShown) {
				var transaction = FragmentManager.BeginTransaction ();
				try {
					transaction.Add (Resource.Id.BarsHotelsFragmentContainer, BarsHotelsListFragment, BarsHotelsListFragment.BARS_HOTELS_LIST_FRAGMENT_TAG);
				} catch (Java.Lang.IllegalStateException) {
					transaction.Replace (Resource.Id.BarsHotelsFragmentContainer, BarsHotelsListFragment, BarsHotelsListFragment.BARS_HOTELS_LIST_FRAGMENT_TAG);
				}
				transaction.CommitAllowingStateLoss ();

				BarsHotelsListFragment.LastScreenName = PageName;
				BarsHotelsListFragment.IsShown = true;
				BarsHotelsListFragment.MapFrag = this;
				listMapMenuItem.SetIcon(Resource.Drawable.Map);
				listMapMenuItem.SetTitle ("Kartenansicht");
				routeButton.Visibility = ViewStates.Visible;
				routeButton.Click -= HandleMapRouteButtonClick;
				routeButton.Click += HandleMapRouteButtonClick;

				View.Post (() => {
					if (BarsHotelsListFragment.RouteButton != null) {
						BarsHotelsListFragment.RouteButton.Visibility = ViewStates.Invisible;
						BarsHotelsListFragment.RouteButton.Clickable = false;
						BarsHotelsListFragment.routeButtonVisible = false;
					}
				});
			} else {
				BarsHotelsListFragment.MapFrag = null;
				RemoveFragment (BarsHotelsListFragment);
				BarsHotelsListFragment.IsShown = false;
				BarsHotelsListFragment.routeButtonVisible = true;
				listMapMenuItem.SetIcon(Resource.Drawable.ListView);
				listMapMenuItem.SetTitle ("Listenansicht");
				if (routeButton != null && !routeButtonShown) {
					routeButton.Visibility = ViewStates.Gone;
					routeButton.Click -= HandleMapRouteButtonClick;
				} 

				// If user has added/removed pois from favourites
				if (BarsHotelsListFragment.changedFavPois != null && BarsHotelsListFragment.changedFavPois.Count > 0) {
					UpdateMarkerImages(BarsHotelsListFragment.changedFavPois);
				}

				if (quickInfoFrag != null && quickInfoContainer != null && SelectedPOI != null && !keyboardShown && !routeFrag.IsVisible && !clubListShown) {
					ShowQuickinfoView (SelectedPOI, true);
				}
			}
		}

		/// <summary>
		/// Toggles the club filter overlay. Its handlers are removed before being added, so each is
		/// attached once. Opening it hides the list, quick info, the route button, the search bar
		/// and the filter. Closing it asks the overlay to close, and HandleclubFilterClosed
		/// restores the map UI. The menu item is enabled again after a post.
		/// </summary>
		private void HandleFanFilter() {
			SearchBarClearFocus ();
			searchResultContainer.Visibility = ViewStates.Gone;
			if (FanClubFilterFragment != null && !FanClubFilterFragment.IsVisible) {
				// Close fragment first
				if (BarsHotelsListFragment != null) {
					RemoveFragment(BarsHotelsListFragment);
				}
				if (quickInfoFrag != null && quickInfoContainer != null && quickInfoContainer.IsShown) {
					quickInfoContainer.Visibility = ViewStates.Invisible;
				}
				if (routeButton != null) {
					routeButton.Visibility = ViewStates.Gone;
				}

				if (FanClubFilterFragment != null) {
					FanClubFilterFragment.selectedClubIcon -= HandleselectedClubImage;
					FanClubFilterFragment.selectedClubFilter -= HandleselectedClubFilter;
					FanClubFilterFragment.selectedClubIcon += HandleselectedClubImage;
					FanClubFilterFragment.selectedClubFilter += HandleselectedClubFilter;
					FanClubFilterFragment.mapFrag = this;
					FanClubFilterFragment.LastPageName = PageName;
				}

				if (!FanClubFilterFragment.IsAdded) {
					var transaction = FragmentManager.BeginTransaction ();		
					transaction.Add (Resource.Id.FragmentMapLayout, FanClubFilterFragment, FanClubFilterFragment.FAN_CLUB_FRAGMENT_TAG);
					transaction.CommitAllowingStateLoss ();
				}

				searchView.Visibility = ViewStates.Gone;
				filterContainer.Visibility = ViewStates.Gone;
				
			} else {
				if (FanClubFilterFragment != null && FanClubFilterFragment.IsVisible) {					
					FanClubFilterFragment.CloseFanClubFragment();
				}

				if (routeButton != null && routeButtonShown) {
					routeButton.Visibility = ViewStates.Visible;
				}
				
				if (quickInfoFrag != null && quickInfoContainer != null && SelectedPOI != null && !keyboardShown && !BarsHotelsListFragment.IsVisible && !routeFrag.IsVisible) {	
					quickInfoContainer.Visibility = ViewStates.Visible;
				}
			}

			View.Post (() => {
				SetFanFilterMenuItem();
				fanFilterMenuItem.SetEnabled(true);
			});
		}

		/// <summary>
		/// With a club selected, the item shows its logo or the generic enabled icon. Without one,
		/// it shows the enabled-inactive icon while the overlay is visible and the default icon
		/// otherwise. An empty club string counts as selected here.
		/// </summary>
		public void SetFanFilterMenuItem() 
		{
			if (FanClubFilterFragment != null) {
				if (selectedClub != null)
			    {
					if (selectedClubLogo != null) {
						fanFilterMenuItem.SetIcon (selectedClubLogo);
					} else {
						fanFilterMenuItem.SetIcon (Resource.Drawable.FanClubFilterEnabledInactive);
					}
				}
				else
				{
					fanFilterMenuItem.SetIcon (FanClubFilterFragment.IsVisible ? Resource.Drawable.FanClubFilterEnabledInactive : Resource.Drawable.FanClubFilter);
				}
			}
		}

		/// <summary>
		/// Restores the search bar, the filter, quick info and the route button wherever their own
		/// flags allow.
		/// </summary>
		void HandleclubFilterClosed (bool closed)
		{
			ShowMapStandardUI();
			if (quickInfoFrag != null && quickInfoContainer != null && quickInfoContainer.Visibility == ViewStates.Invisible && !keyboardShown && !routeFrag.IsVisible) {	
				quickInfoContainer.Visibility = ViewStates.Visible;
			}
			if (routeButton != null && routeButtonShown) {
				routeButton.Visibility = ViewStates.Visible;
			}

			View.Post (SetFanFilterMenuItem);
		}

		private void ShowMapStandardUI() {
			searchView.Visibility = ViewStates.Visible;
			filterContainer.Visibility = ViewStates.Visible;
		}

		#endregion
		
		#region Transaction Helper
		/// <summary>
		/// All of these helpers commit with state loss allowed, so they can run after the activity
		/// has saved its state.
		/// </summary>
		private void RemoveFragment(Fragment fragment) {
			var transaction = FragmentManager.BeginTransaction ();
			transaction.Remove(fragment);
			transaction.CommitAllowingStateLoss();
		}
		
		private void AddFragment(int containerID, Fragment fragment) {
			var transaction = FragmentManager.BeginTransaction ();
			transaction.Add(containerID, fragment);
			transaction.CommitAllowingStateLoss ();
		}
		
		private void ReplaceFragment(int containerID, Fragment fragment) {
			var transaction = FragmentManager.BeginTransaction ();
			transaction.Replace(containerID, fragment);
			transaction.CommitAllowingStateLoss ();
		}

		private void ReplaceQuickInfoFrag () {
			var transaction = FragmentManager.BeginTransaction ();
			transaction.Remove(quickInfoFrag);
			transaction.Add(quickInfoContainer.Id, quickInfoFrag);
			transaction.Commit();
		}
		#endregion

		/// <summary>
		/// Releases the keyboard listener before the base class disposes the fragment.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			// Free memory for gc
			Raldano.Common.UI.UIUtils.ClearAndDispose(keyboardListener);
			keyboardListener = null;

			base.Dispose (disposing);
		}

		/// <summary>
		/// Removes the map fragment and the child fragments only while the activity is alive,
		/// logging any commit error. It then disposes the view wrappers and nulls the fields, so
		/// the next OnCreateView starts clean. The static position item is cleared as well.
		/// </summary>
		public override void OnDestroyView ()
		{
			if (mapFrag != null) {
				try {
					if (Activity != null && !Activity.IsDestroyed) {
						FragmentManager.BeginTransaction ().Remove (mapFrag).CommitAllowingStateLoss ();
					}
				} catch (Exception e) {
					Console.WriteLine (e.StackTrace);
				}
				if (Map != null) {
					this.Map.Dispose ();
				}
				this.Map = null;
			}

			if (Activity != null && !Activity.IsDestroyed) {
				var transaction = FragmentManager.BeginTransaction ();
				transaction.Remove (filterFrag);
				transaction.Remove (BarsHotelsListFragment);
				transaction.Remove (quickInfoFrag);
				if (routeFrag != null) {
					transaction.Remove (routeFrag);
				}
				if (RoutingFragment != null) {
					transaction.Remove (RoutingFragment);
				}
				try {
					transaction.CommitAllowingStateLoss ();
				} catch (Exception e) {
					Console.WriteLine (e.StackTrace);
				}
			}

			base.OnDestroyView ();

			Raldano.Common.UI.UIUtils.ClearAndDispose (Markers);

			CameraEvent = null;
			SearchTextChangedEvent = null;

			Raldano.Common.UI.UIUtils.ClearAndDispose (view, searchButton, routeButton, searchTextView, autocompleteList, searchResultList, searchView, searchResultContainer, autocompleteAdapter, searchResultAdapter, filterContainer, quickInfoContainer, posLayout, selectedClubLogo, posMenuItem);

			view = null;
			FilterSelectEvent = null;

			selectedClubLogo = null;
			selectedClub = null;

			filterContainer = quickInfoContainer = null;
			searchView = null;
			searchResultContainer = null;
			posLayout = null;
			routeButton = null;
			searchTextView = null;
			autocompleteList = null;
			searchResultList = null;
			autocompleteAdapter = null;
			searchResultAdapter = null;
			searchButton = null;
			CurrentRegion = null;
			lastSelectedId = null;
			SelectedPOI = null;
			posMenuItem = null;
		}

		public bool clubListShown;
		/// <summary>
		/// Set when Resume adds the map fragment and reset in OnCreateView.
		/// </summary>
		private bool mapsFragmentAdded;
		/// <summary>
		/// True until GetFirstPos gets a position, and InitMap uses it to choose between fetching a
		/// position and restoring the camera.
		/// </summary>
		private bool mapFirstCreated;
		/// <summary>
		/// True while the search box is in use, which lets autocomplete results become visible.
		/// </summary>
		private bool searchStarted;
		private bool keyboardShown;
		private bool noGPSAlertShown;

		private SupportMapFragment mapFrag;
		
		private FilterFragment filterFrag;
		/// <summary>
		/// Counts the alerts shown, and HandleShowMenu restores the menu only when this is at most
		/// one.
		/// </summary>
		private int alertCount = 0;
		
		private QuickInfoFragment quickInfoFrag;
		
		private RoutingFragment RoutingFragment;
		
		private RouteFragment routeFrag;
		
		private FrameLayout quickInfoContainer;
		private FrameLayout filterContainer;
		
		private RelativeLayout searchView;
		private LinearLayout  searchResultContainer;
		public Button routeButton;
		public ClearableAutocompleteTextView searchTextView;
		private ListView autocompleteList;
		private ListView searchResultList;

		/// <summary>
		/// Selected POI. It can be set before its marker exists and is cleared by DeselectMarker
		/// and OnDestroyView.
		/// </summary>
		private POI SelectedPOI;

		public Android.Graphics.Drawables.Drawable selectedClubLogo = null;
		
		private IList<POI> CurrentPOIs {
			get; set;
		}

		/// <summary>
		/// POI result of the last autocomplete round. LoadResult uses it once for a single-hit
		/// match and then clears it.
		/// </summary>
		private IList<POI> LastSimpleSearch {
			get; set;
		}

		public string selectedClub = null;
		
		/// <summary>
		/// POI list drawn last, which HandleIncomingPois compares new partial results against.
		/// </summary>
		private IList<POI> OldPOIs {
			get; set;
		}
		
		/// <summary>
		/// Region of the last marker load, which the camera and region checks compare against.
		/// </summary>
		private GeoRegion CurrentRegion {
			get; set;
		}

		public string PageName { get; set; }

		/// <summary>
		/// ID snippet of the last clicked marker, which UpdateMarkerImages uses to keep that marker
		/// active.
		/// </summary>
		private string lastSelectedId = "";
		private POI NextItemToBeSelected = null;
		/// <summary>
		/// Camera saved in Pause, holding only the target and the zoom, for InitMap to restore.
		/// </summary>
		private CameraPosition rememberedCamPosition = null;
		public bool routeButtonShown = false;
		public POI.TYPE selectedFilter { get; set; }

		/// <summary>
		/// Filter and club of the last load. A change in either forces the next non-forced reload.
		/// </summary>
		private POI.TYPE oldFilter;
		private string oldClub = null;

		private	ImageButton searchButton { get;set; }

		private LocationsAdapter<string> autocompleteAdapter { get; set; }
		private LocationsAdapter<Location> searchResultAdapter { get; set; }
		public List<POI> changedFavPois { get; set; }

		private AlertFragment alert;
		private FrameLayout posLayout;

		private GoogleMap _Map;

		/// <summary>
		/// Caches mapFrag.Map when it is first asked for and returns null while there is no map
		/// fragment or no map yet. Setting null drops the cache.
		/// </summary>
		private GoogleMap Map {
			get {
				return _Map ?? (_Map = mapFrag != null ? mapFrag.Map : null);
			}
			set {
				_Map = value;
			}
		}

		private IEventSource<POI.TYPE> FilterSelectEvent { get; set; }
		private IEventPatternSource<GoogleMap.CameraChangeEventArgs> CameraEvent { get; set; }
		private IEventPatternSource<TextChangedEventArgs> SearchTextChangedEvent { get; set; }

		/// <summary>
		/// Static flashing animation of the position item, which GotoPos and HandleCurrentLocation
		/// replace and Pause cancels.
		/// </summary>
		private static ObjectAnimator alphaFadeAnimation;

		private bool IsForceUpdate { get; set; }

		public BarsHotelsListFragment BarsHotelsListFragment { get; set; }
		private FanClubFilterFragment FanClubFilterFragment { get; set; }
		private IEventSource<bool> KeyboardEvent { get; set; }
		private KeyboardLayoutListener keyboardListener { get; set; }
	}
}

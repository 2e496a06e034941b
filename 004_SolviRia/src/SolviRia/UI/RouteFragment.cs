/*
 * Collects a start and a destination for a route, suggests places while the user types and hands
 * the geocoded pair to the routing screen. Typing in either field passes through a throttled Rx
 * pipeline built in OnCreateView. Its handlers call LoadAutocompleteStrings, which fills one
 * adapter shared by both result lists; that adapter belongs to whichever list a field click last
 * attached it to. Picking a suggestion writes it into its field and hides the list and keyboard.
 * The route button geocodes both fields in turn, navigates to RoutingFragment and removes this
 * panel through Close, which expects mapFrag to be set. Handlers are attached in Resume and
 * detached in Pause.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Content;
using Raldano.Common.Control;
using Raldano.Common.UI;
using Android.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using RenteTor;
using Android.Util;
using Android.Locations;
using System.Linq;
using System.Reactive.Linq;
using Android.App;
using System.Reactive;
using Android.Views.InputMethods;
using System.Collections.Generic;
using Android.Text;

namespace SolviRia.UI
{
    public class RouteFragment : ResumableFragment
    {

		View view;

		TextView fromLabel;
		TextView toLabel;
		TextView headerLabel;
		TextView text1;

	    Button routeButton;
	    public ImageButton closeButton;
	    ImageButton posButton;

		public AutoCompleteTextView routeToEditField;
		public AutoCompleteTextView routeFromEditField;
		private ListView routeFromResultList;
		private ListView routeToResultList;

		/// <summary>
		/// Used by Close and by the position button's failure path, so it must be assigned before
		/// either runs.
		/// </summary>
		public MapFragment mapFrag {get;set;}

        /// <summary>
        /// Prefix of the tracked page name; see TrackPageVisit.
        /// </summary>
        public string LastScreenName { get; set; }

		private IEventPatternSource<TextChangedEventArgs> FromTextChangedEvent { get; set; }
		private IEventPatternSource<TextChangedEventArgs> ToTextChangedEvent { get; set; }

		public RouteFragment() : base(false)
		{
			base.DoTrack = true;
		}

		/// <summary>
		/// One adapter serves both result lists, so clearing or filling it affects whichever list
		/// it is attached to.
		/// </summary>
		private ArrayAdapter<string> adapter { get; set; }

		private RoutingFragment RoutingFragment { get; set; }

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
			Bundle savedInstanceState)
		{

			view = inflater.Inflate(Resource.Layout.Route, container, false);

			fromLabel = view.FindViewById<TextView>(Resource.Id.txtRouteFrom);
			toLabel = view.FindViewById<TextView>(Resource.Id.txtRouteTo);
			headerLabel = view.FindViewById<TextView>(Resource.Id.txtResultRouteHeader);
			posButton = view.FindViewById<ImageButton>(Resource.Id.btnRouteToPos);
			closeButton = view.FindViewById<ImageButton>(Resource.Id.btnBackFromRoute);
			routeButton = view.FindViewById<Button>(Resource.Id.btnRouteRoute);
			routeFromResultList = view.FindViewById<ListView>(Resource.Id.result_list_from);
			routeToResultList = view.FindViewById<ListView>(Resource.Id.result_list_to);
			routeFromEditField = view.FindViewById<AutoCompleteTextView>(Resource.Id.txtRouteFromEdit);
			routeToEditField = view.FindViewById<AutoCompleteTextView>(Resource.Id.txtRouteToEdit);

			headerLabel.Typeface = routeButton.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
			fromLabel.Typeface = toLabel.Typeface = GlobalConstants.Font.HELVETICA_LIGHT;

			routeFromEditField.Typeface = routeToEditField.Typeface = GlobalConstants.Font.HELVETICA_FONT;

			headerLabel.SetTextSize(ComplexUnitType.Sp, 16);
			routeButton.SetTextSize(ComplexUnitType.Sp, 16);
			toLabel.SetTextSize(ComplexUnitType.Sp, 16);
			fromLabel.SetTextSize(ComplexUnitType.Sp, 16);
			routeFromEditField.SetTextSize(ComplexUnitType.Sp, 17);
			routeToEditField.SetTextSize(ComplexUnitType.Sp, 17);

			// Throttle emits a change only after 1500 ms without another one; e.g. typing three
			// letters within a second yields one event 1.5 s after the last key. The timer fires
			// off the UI thread, so ObserveOn returns to the application's synchronization context
			// before handlers touch views. ToEventPattern turns the stream back into an OnNext
			// event: adding a handler subscribes to TextChanged, and removing it unsubscribes.
			this.FromTextChangedEvent = Observable
				.FromEventPattern<TextChangedEventArgs>(e => this.routeFromEditField.TextChanged += e, e => this.routeFromEditField.TextChanged -= e)
				.DistinctUntilChanged()
				.Throttle(TimeSpan.FromMilliseconds(1500))
				.ObserveOn(Application.SynchronizationContext)
				.ToEventPattern();

			this.ToTextChangedEvent = Observable
				.FromEventPattern<TextChangedEventArgs>(e => this.routeToEditField.TextChanged += e, e => this.routeToEditField.TextChanged -= e)
				.DistinctUntilChanged()
				.Throttle(TimeSpan.FromMilliseconds(1500))
				.ObserveOn(Application.SynchronizationContext)
				.ToEventPattern();

			adapter = new ArrayAdapter<String>(view.Context, Resource.Layout.DropDownAutoComplete, Resource.Id.dropdown_title);

			return view;
		}

		protected override void Resume()
		{

			// These pipelines are created in OnCreateView, so Resume has to follow it.
			this.FromTextChangedEvent.OnNext += HandleFromTextChanged;
			this.ToTextChangedEvent.OnNext += HandleToTextChanged;

			this.routeFromEditField.Click += HandleFromClicked;
			this.routeToEditField.Click += HandleToClicked;

			this.routeFromResultList.ItemClick += HandleFromItemClick;
			this.routeToResultList.ItemClick += HandleToItemClick;

			this.closeButton.Click += HandleCloseButtonClick;
			this.posButton.Click += HandlePositionButtonClick;
			this.routeButton.Click += HandleRouteButtonClick;
		}

        protected override void Pause()
        {
			this.FromTextChangedEvent.OnNext -= HandleFromTextChanged;
			this.ToTextChangedEvent.OnNext -= HandleToTextChanged;

			this.routeFromEditField.Click -= HandleFromClicked;
			this.routeToEditField.Click -= HandleToClicked;

			this.routeFromResultList.ItemClick -= HandleFromItemClick;
			this.routeToResultList.ItemClick -= HandleToItemClick;

			this.closeButton.Click -= HandleCloseButtonClick;
			this.posButton.Click -= HandlePositionButtonClick;
			this.routeButton.Click -= HandleRouteButtonClick;
        }

        #region ResumableFragment interface

        public override void Refresh()
        {

        }

        #endregion

		#region Fragment Tracking

        public override void TrackPageVisit()
        {
            var pagename = "route";
            // With LastScreenName "map" the page is tracked as "map::route"; the parameter list
            // alternates keys and values.
            var fullPageName = this.LastScreenName + "::" + pagename;
			var trackingParameters = new List<string> { "site.pagename", pagename, "section.level1", this.LastScreenName };
            OmnitureHelper.TrackState(fullPageName, trackingParameters.ToArray<object>());
        }

		#endregion
        #region Event handling

        void HandleCloseButtonClick(object sender, EventArgs e)
        {
			this.Close();
        }

		private void Close()
		{

			// The removal may lose state, so closing still works after the activity saved its
			// state.
			var transaction = FragmentManager.BeginTransaction();
			transaction.Remove(this);
			transaction.CommitAllowingStateLoss();
			// Lets the map's search field take focus by touch once this panel is gone.
			mapFrag.searchTextView.FocusableInTouchMode = true;
		}

		void HandleRouteButtonClick(object sender, EventArgs e)
		{
			this.HandleRoute(this.routeFromEditField.Text, this.routeToEditField.Text);
		}

		public async void HandleRoute(String routeFrom, String routeTo)
		{

			// Tracking happens first, so empty submissions are counted as well.
			OmnitureHelper.TrackAction("routing triggered", "route.from", routeFrom,
				"route.to", routeTo);

			var navFrag = this.GetNavigationFragment();
			if (navFrag) {

				if (RoutingFragment != null) {
					RoutingFragment = null;
				}
				// RoutingFragment is taken from RoutingFragment.Instance on each request, before
				// its coordinates are set.
				RoutingFragment = RoutingFragment.Instance;

				// Both fields must hold text; otherwise no lookup runs, and HandleEmptyTextField
				// marks the empty ones.
				if (routeFrom != null && routeFrom != "" && routeTo != null && routeTo != "") {
					// The lookups run one after the other: the destination search starts only
					// after the source result arrives.
					GeoCoordinate srcGeo = await GeoCoordinate.SearchForLocationSingleAsync (routeFrom);
					GeoCoordinate destGeo = await GeoCoordinate.SearchForLocationSingleAsync (routeTo);
					// The panel may have been closed, or the map left, while the addresses were looked up.
					if (this.View == null) {
						return;
					}

					RoutingFragment.DestCoord = destGeo;
					RoutingFragment.SrcCoord = srcGeo;

					navFrag.NavigateToNextFragment(RoutingFragment, SolviRia.RoutingFragment.ROUTING_FRAGMENT_TAG);
					// Close runs after navigation, so this panel is removed once the routing
					// screen has been requested.
					this.Close ();
				} else {
					this.HandleEmptyTextField ();
				}
			}
		}

		private void HandleEmptyTextField()
		{
			// Only fields that are exactly empty get the warning hint; e.g. a filled start and an
			// empty destination marks only the destination.
			if (this.routeFromEditField.Text == "")
			{
				this.routeFromEditField.Hint = "Suchbegriff fehlt...";
				this.routeFromEditField.SetHintTextColor(Color.OrangeRed);
			}

			if (this.routeToEditField.Text == "")
			{
				this.routeToEditField.Hint = "Suchbegriff fehlt...";
				this.routeToEditField.SetHintTextColor(Color.OrangeRed);
			}
		}

		private void HandleFromItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Assumes the tapped row view is a TextView; an empty row leaves the field unchanged.
			var textview = e.View as TextView;

			// Setting Text raises TextChanged, so the throttled pipeline will also request
			// suggestions for the chosen text.
			if (textview.Text.Length > 0)
				this.routeFromEditField.Text = textview.Text;
			
			this.HideKeyboardAfterSearch (this.routeFromResultList, routeFromEditField);
		}

		private void HandleToItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			var textview = e.View as TextView;

			if (textview.Text.Length > 0)
				this.routeToEditField.Text = textview.Text;
			
			this.HideKeyboardAfterSearch (routeToResultList, routeToEditField);
		}

		private void HandleFromClicked(object sender, EventArgs e)
		{
			// Clearing the shared adapter also empties any suggestions shown under the other field
			// before the adapter moves to this field's list.
			this.adapter.Clear ();
			this.routeFromResultList.Adapter = this.adapter;
			this.routeFromResultList.Visibility = ViewStates.Visible;
			this.routeFromEditField.SetCursorVisible (true);
		}

		private void HandleToClicked(object sender, EventArgs e)
		{
			this.adapter.Clear ();
			this.routeToResultList.Adapter = this.adapter;
			this.routeToResultList.Visibility = ViewStates.Visible;
			this.routeToEditField.SetCursorVisible (true);
		}

		private void HideKeyboardAfterSearch(ListView adapterList, TextView textView)
		{
			// Clearing first removes stale suggestions, so they do not reappear when a list is
			// shown again.
			adapter.Clear();

			// remove result list
			if (adapterList != null && adapterList.IsShown)
			{
				adapterList.Visibility = ViewStates.Gone;
			}

			// hide keyboard
			var inputManager = this.Activity.GetSystemService(Context.InputMethodService) as InputMethodManager;
			// The token of the edited field identifies the window whose keyboard is hidden.
			inputManager.HideSoftInputFromWindow(textView.WindowToken, HideSoftInputFlags.None);
		}

		private async void LoadAutocompleteStrings(string search)
		{
			// Runs as async void, so the caller does not wait for it and exceptions are not
			// returned to the caller.
			var locs = await GeoCoordinate.SearchForLocationAutocompleteAsync (search);

			// adapter is null after OnDestroyView, so results that arrive after the view is gone
			// are dropped; a null result keeps the current suggestions.
			if (locs != null && adapter != null) {
				this.adapter.Clear ();
				foreach (var loc in locs) {
					this.adapter.Add (loc);
				}
			}
		}

		private async void HandlePositionButtonClick(object sender, EventArgs e)
		{
			// The last known position fills the field quickly; the current position below
			// overwrites it once it resolves.
			if (GeoCoordinate.LastPos != null) {
				this.routeFromEditField.Text = await GeoCoordinate.LastPos.QueryAddressStringAsync ();
			}
			// A SystemException from the current-position query is treated as location access
			// being refused and is passed to mapFrag.HandleNoGPS.
			try {
				var geo = await GeoCoordinate.CurrentPosAsync (false);
				if (geo != null) {
					this.routeFromEditField.Text = await geo.QueryAddressStringAsync ();
				} 
			} catch (SystemException) {
				//handle gps not allowed
				this.mapFrag.HandleNoGPS();
			}
		}

		private void HandleFromTextChanged(object sender, TextChangedEventArgs e)
		{
			// Non-empty text loads suggestions right away, since the pipeline has already waited
			// out the throttle.
			if (this.routeFromEditField.Text.Length > 0) {
				LoadAutocompleteStrings (this.routeFromEditField.Text);
			} else {
				// When the text is emptied, the list and keyboard are hidden after another 1500
				// ms, but only if the field is still empty and the view still exists; e.g.
				// clearing the field and then typing "B" within that delay keeps the list.
				this.View.PostDelayed (() => {

					if (this.View != null && this.routeFromEditField.Text.Length == 0)
						this.HideKeyboardAfterSearch (this.routeFromResultList, this.routeFromEditField);

				}, 1500);
			}
		}

		private void HandleToTextChanged(object sender, TextChangedEventArgs e)
		{
			if (this.routeToEditField.Text.Length > 0) {
				LoadAutocompleteStrings (this.routeToEditField.Text);
			} else {
				// Same delayed hiding as for the start field, applied to the destination field.
				this.View.PostDelayed (() => {
					if (this.View != null && this.routeToEditField.Text.Length == 0)
						this.HideKeyboardAfterSearch (this.routeToResultList, this.routeToEditField);
					
				}, 1500);
			}
		}

		#endregion

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			// The views are released before the fields below drop their references.
			UIUtils.ClearAndDispose (view, fromLabel, toLabel, headerLabel, text1,
				routeButton, posButton, routeToEditField, routeFromEditField,
				routeFromResultList, routeToResultList);

			fromLabel = toLabel = headerLabel = text1 = null;
			routeButton = null;
			posButton = null;
			routeToEditField = routeFromEditField = null;
			routeFromResultList = routeToResultList = null;
			// Nulling adapter makes a pending LoadAutocompleteStrings discard its results.
			adapter = null;
			view = null;
		}
    }
}

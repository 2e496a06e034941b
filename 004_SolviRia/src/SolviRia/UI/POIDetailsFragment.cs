/*
 * Shows the details of one place (PoiItem) as an expandable list of sections, with a favourite and
 * a share entry in the activity menu. Refresh fetches the sections by the place's ID into
 * HotelDetail and, for a new place, chooses which groups start expanded. The list adapter is built
 * with this fragment, and the fragment calls NotifyDataSetChanged after each change to
 * HotelDetail, FacebookFeed, Tweets or IsSocialFeedLoading. Resume registers the menu callbacks
 * and list listeners and then calls Refresh; Pause removes them again. Social feeds load only when
 * their section is first expanded, and alertCount tracks how many alerts are open.
 */
namespace SolviRia.UI
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text.RegularExpressions;
	using Android.App;
	using Android.Content;
	using Android.Graphics;
	using Android.Net;
	using Android.OS;
	using Android.Runtime;
	using Android.Util;
	using Android.Views;
	using Android.Widget;
	using Com.Quavalia.Fgelv.Lib;
	using Raldano.Common.Control;
	using Raldano.Common.Control.Facebook;
	using Raldano.Common.UI;
	using RenteTor;
	using Squareup.Picasso;
	using FacebookFeed = Raldano.Common.Control.Facebook.FacebookFeed;
	using Uri = Android.Net.Uri;

	/// <summary>
	/// Implements IOnGroupClickListener so that Resume can register the fragment itself as the
	/// list's group click handler.
	/// </summary>
	public class POIDetailsFragment : NavigationFragment, ExpandableListView.IOnGroupClickListener
	{
		public const string POI_DETAIL_FRAGMENT_TAG = "poi_details_fragment";
		View view;
		/// <summary>
		/// BuildFavAlert and the no-position alert in HandleRoutePressed raise this count;
		/// HandleShowMenu and HandleGoToSettings lower it, and HandleShowMenu restores the menu
		/// only while the count is at most 1.
		/// </summary>
		int alertCount;
		/// <summary>
		/// Set on the first successful route navigation so that later presses do not push the
		/// routing screen again; Resume clears it.
		/// </summary>
		bool routebuttonClicked;
		AlertFragment alert;
		 RoutingFragment RoutingFragment;
		IMenuItem favMenuItem;
		IMenuItem shareMenuItem;
		/// <summary>
		/// Backing field for Instance; once created, the same fragment and its state, including
		/// OldPoiId, are reused on every later read.
		/// </summary>
		static POIDetailsFragment _instance;
		/// <summary>
		/// Index of the last group that Refresh expanded as a details, tags, contact or connection
		/// section.
		/// </summary>
		int lastNotExpandableSection;

		/// <summary>
		/// Private, so C# code gets new instances only through Instance.
		/// </summary>
		POIDetailsFragment()
			: base(true)
		{
		}

		public static POIDetailsFragment Instance
		{
			get { return _instance ?? (_instance = new POIDetailsFragment()); }
		}

		/// <summary>
		/// Constructor the Xamarin.Android runtime uses to wrap an existing Java-side instance.
		/// </summary>
		public POIDetailsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public POI PoiItem { get; set; }

		public string LastScreenName { get; set; }

		public string RoomReservationUrl { get; set; }

		Button UpButton { set; get;}

		ProgressBar LoadingView { set; get; }

		ExpandableListView poiDetailsExpandedlistView { set; get; }

		public GeoCoordinate UserCurrentPosition { get; set; }

		string shareUrl { get; set; }

		public List<Raldano.Common.Control.TwitterFeedItem> Tweets { get; set;}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		/// <summary>
		/// Builds the list with a footer holding the go-to-top button and a non-selectable header
		/// holding the progress bar that Refresh shows and hides. The using blocks release the
		/// managed wrappers once their views have been handed to the list.
		/// </summary>
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.PoiDetailsExpanded, container, false);

			poiDetailsExpandedlistView = view.FindViewById<ExpandableListView>(Resource.Id.poiDetailsExpandedX);

			poiDetailsExpandedlistView.PersistentDrawingCache = PersistentDrawingCaches.NoCache;

			using (View listViewFooter = inflater.Inflate(Resource.Layout.ExpandableListViewFooter, null))
			{
				UpButton = listViewFooter.FindViewById<Button>(Resource.Id.buttonUp);
	            // The button label comes from the global config strings under the key
	            // labelGotoTop.
	            UpButton.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelGotoTop");
				UpButton.Typeface = Raldano.Common.UI.GlobalConstants.Font.HELVETICA_BOLD;
				UpButton.SetTextSize(ComplexUnitType.Sp, 16f);

				poiDetailsExpandedlistView.AddFooterView(listViewFooter);
			}

			// The wrapper is kept as the list's adapter because OnDestroyView reads its
			// WrappedAdapter to dispose the inner adapter.
			var adapter = new WrapperExpandableListAdapter(new POIDetailsExpandedListAdapter(this));

			poiDetailsExpandedlistView.DrawingCacheEnabled = poiDetailsExpandedlistView.ScrollingCacheEnabled = poiDetailsExpandedlistView.AlwaysDrawnWithCacheEnabled = false;

			poiDetailsExpandedlistView.SetAdapter(adapter);
			using (LinearLayout linearLayout = new LinearLayout(inflater.Context))
			using (AbsListView.LayoutParams listLayoutParams = new AbsListView.LayoutParams(AbsListView.LayoutParams.MatchParent, AbsListView.LayoutParams.WrapContent))
			{
				linearLayout.LayoutParameters = listLayoutParams;
				linearLayout.Orientation = Orientation.Vertical;
				// The header row is 30 high with an 8 top margin, both converted through
				// UIUtils.ToDip against the activity.
				using (LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, UIUtils.ToDip(30f, Activity)))
				{
					ProgressBar loadingView = new ProgressBar(inflater.Context);
					loadingView.Indeterminate = true;
					LoadingView = loadingView;
					layoutParams.TopMargin = UIUtils.ToDip(8f, Activity);
					linearLayout.AddView(loadingView, layoutParams);
				}
				// Passing false makes the header unselectable; it does not count as a group, so
				// group positions still match indexes into HotelDetail.Details.
				poiDetailsExpandedlistView.AddHeaderView(linearLayout, null, false);
			}

			return view;
		}

		public FacebookFeed FacebookFeed { get; set; }

		public bool IsSocialFeedLoading { get; set; }

		/// <summary>
		/// Group positions index straight into HotelDetail.Details. Returning false lets the list
		/// run its own expand or collapse after the work below.
		/// </summary>
		public bool OnGroupClick(ExpandableListView parent, View clickedView, int groupPosition, long id)
		{
			RenteTor.SECTION_TYPE sectionType = HotelDetail.Details [groupPosition].section_type;
			// Only section types whose value has no bits outside ICONLESS_SECTION (0xFF0) can expand
			// or collapse. For example, 0x010 passes and 0x011 does not. Returning true consumes the
			// click, so the group stays as it is.
			if (((int) RenteTor.SECTION_TYPE.ICONLESS_SECTION & (int) sectionType) != (int) sectionType) {
				return true;
			}

			if (!poiDetailsExpandedlistView.IsGroupExpanded (groupPosition)) {
			
				// Feeds load only on expand and only while both are null. A new place resets both,
				// so its first expand loads them.
				if (HotelDetail.Details.Count > groupPosition && sectionType == RenteTor.SECTION_TYPE.SOCIALMEDIA && FacebookFeed == null && Tweets == null) {
					LoadSocialMedia ();
				}

				if (HotelDetail.Details.Count >= groupPosition && sectionType == RenteTor.SECTION_TYPE.PROGRAM) {
					// Tracking failures are swallowed so that a failed call cannot stop the group
					// from expanding.
					try{	
						Raldano.Common.Control.OmnitureHelper.TrackAction ("raldano program clicked", "location.type", this.LastScreenName);
					}catch(Exception){
					}
				}
				//last item do scrolldown
				if (HotelDetail.Details.Count - 1 == groupPosition) {
					// Posted so that the selection runs after the list has expanded the group.
					// Selecting the first child scrolls the newly opened content of the last
					// section into view; for example, with 5 sections this happens on a click on
					// group 4.
					this.View.Post (() => {
						poiDetailsExpandedlistView.SetSelectedChild (groupPosition, 0, false);
					});
				}
			}
			return false;
		}

		/// <summary>
		/// ShowMenuItems installs this as MainActivity.CreateMenu. It rebuilds details_menu each
		/// time and picks the favourite icon and title from PoiItem.IsFavourite, so PoiItem must be
		/// set whenever an activity is attached.
		/// </summary>
		private IMenu HandleMenuCreate(IMenu menu)
		{
			if (Activity != null)
			{
				menu.Clear();
				this.Activity.MenuInflater.Inflate(Resource.Menu.details_menu, menu);
				favMenuItem = menu.FindItem(Resource.Id.menu_fav);
				shareMenuItem = menu.FindItem(Resource.Id.menu_share);
				shareMenuItem.SetTitle("Location teilen");
				if (PoiItem.IsFavourite)
				{
					favMenuItem.SetIcon(Resource.Drawable.ic_favs);
					favMenuItem.SetTitle("Von Merkliste löschen");
				}
				else
				{
					favMenuItem.SetIcon(Resource.Drawable.ic_favorites);
					favMenuItem.SetTitle("Auf Merkliste setzen");
				}
			}
			return menu;
		}

		/// <summary>
		/// Installed as MainActivity.MenuOptionClick. Any item other than the favourite item is
		/// treated as share, nothing happens before HandleMenuCreate has found the favourite item,
		/// and the click is always reported as handled.
		/// </summary>
		private bool HandleMenuOptionClick(int itemId)
		{
			if (this.favMenuItem != null)
			{
				if (this.favMenuItem.ItemId == itemId)
				{
					HandleMenuOptionFavClick();
				}
				else
				{
					HandleMenuOptionShareClick();
				}
			}
			return true;
		}
		
		void HandleMenuOptionFavClick()
		{
			if (alert != null) {
				alert = null;
			}
			// A current favourite gets a two-button confirmation before removal; otherwise a
			// one-button alert is shown, and closing it adds the place.
			if (PoiItem.IsFavourite)
			{
				BuildFavAlert(true);
			}
			else
			{
				BuildFavAlert(false);
			}
		}

		/// <summary>
		/// Each call builds a new alert, counts it in alertCount and wires Accepted to removal when
		/// twobuttons is true or to adding otherwise.
		/// </summary>
		void BuildFavAlert(bool twobuttons)
		{
			alert = new AlertFragment(twobuttons);
			alertCount++;
			alert.header = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("alertStandardHeader");
			if (twobuttons)
			{
				alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertDescription");
				alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelDeleteFavouriteAlertYes");
				alert.Accepted += HandleRemoveFavAccepted;
			}
			else
			{
				alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAddFavouriteAlertDescription");
				alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("labelAlertClose");
				alert.Accepted += HandleAddFav;
			}
			alert.Show();
		}

		private void HandleShowMenu()
		{
			// Example: with two alerts counted, the menu is left alone and the count drops to 1;
			// the next call restores the menu and drops it to 0.
			if (alertCount <= 1) {
				ShowMenuItems();
			}
			alertCount--;
		}

		/// <summary>
		/// Hands the menu callbacks to the host and invalidates the options menu so that
		/// HandleMenuCreate runs again. The host activity must be a MainActivity, otherwise the
		/// as-casts give null.
		/// </summary>
		private void ShowMenuItems()
		{
			(Activity as MainActivity).CreateMenu = HandleMenuCreate;
			(Activity as MainActivity).MenuOptionClick = HandleMenuOptionClick;
			(Activity as MainActivity).BackButtonShown = true;
			(Activity as MainActivity).BackEnabled = true;
			this.Activity.InvalidateOptionsMenu ();
		}

		/// <summary>
		/// The menu item is updated only after the stored favourites have changed. favMenuItem must
		/// already exist from HandleMenuCreate.
		/// </summary>
		async void HandleAddFav(bool accepted)
		{
			if (accepted && PoiItem != null)
			{
				await Favourites.Instance.AddToFavAsync(PoiItem);
				favMenuItem.SetIcon(Resource.Drawable.ic_favs);
				favMenuItem.SetTitle("Von Merkliste löschen");
			}
		}

		async void HandleRemoveFavAccepted(bool accepted)
		{
			if (accepted && PoiItem != null)
			{
				await Favourites.Instance.RemoveFromFavAsync(PoiItem);
				favMenuItem.SetIcon(Resource.Drawable.ic_favorites);
				favMenuItem.SetTitle("Auf Merkliste setzen");
			}
		}

		/// <summary>
		/// Asks for the position only when none is cached; if a SystemException occurs, it is only
		/// logged and the position stays null. After the await, the fragment may be gone, so the
		/// rest runs only while its view exists and it is visible.
		/// </summary>
		public async void HandleRoutePressed(object sender, EventArgs e)
		{
			if (UserCurrentPosition == null)
			{
				try
				{
					UserCurrentPosition = await GeoCoordinate.CurrentPosAsync(false);
				}
				catch (SystemException ex)
				{
					System.Console.WriteLine(ex.Message);
				}
			}
			if (this.View != null && this.IsVisible)
			{
				if (alert != null)
				{
					alert = null;
				}
				if (UserCurrentPosition == null)
				{
					//show alert  
					alert = new AlertFragment(true);
					alertCount++;
					alert.message = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("noPosToRouteText");
					alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("noGPSSettings");
					alert.cancelButtonText = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString("noGpsButton");
					alert.Accepted += HandleGoToSettings;
					alert.Show();
				}
				else
				{
					// The shared RoutingFragment gets this place as destination and the cached
					// position as source before navigation.
					RoutingFragment = SolviRia.RoutingFragment.Instance;
					RoutingFragment.DestCoord = PoiItem.Coordinate;
					RoutingFragment.SrcCoord = UserCurrentPosition;
					if(!routebuttonClicked){
						routebuttonClicked = true;
						this.NavigateToNextFragment(RoutingFragment, SolviRia.RoutingFragment.ROUTING_FRAGMENT_TAG);
					}
					if (alert != null && alert.IsAdded) {
						alert.ForceClose();
						alert = null;
					}
				}
			}
		}

		/// <summary>
		/// Opens the system location source settings on accept. The count drops whichever button
		/// was chosen.
		/// </summary>
		private void HandleGoToSettings(bool accepted)
		{
			if (accepted)
			{
				Intent intent = new Intent(Android.Provider.Settings.ActionLocationSourceSettings);
				StartActivity(intent);
			}
			alertCount--;
		}

		public void HandleReservePressed(object sender, EventArgs e)
		{
			if (RoomReservationUrl != null && RoomReservationUrl.Length > 0)
			{	
				if(!(RoomReservationUrl.StartsWith("http://") || RoomReservationUrl.StartsWith("https://")))
				{
					RoomReservationUrl = "http://" + RoomReservationUrl;
				}

				Intent reservationIntent = new Intent(Intent.ActionView, Uri.Parse(RoomReservationUrl));
				Activity.StartActivity(reservationIntent);
			}
		}

		/// <summary>
		/// Disables back while the share link is being built; Resume turns it on again. The view is
		/// checked again after the awaits because the fragment may have been torn down meanwhile.
		/// </summary>
		private async void HandleMenuOptionShareClick()
		{
			if(this.View != null){
				(Activity as MainActivity).BackEnabled = false;
				Intent sharingIntent = new Intent(Intent.ActionSend);
				sharingIntent.AddFlags(ActivityFlags.ClearWhenTaskReset);
				sharingIntent.SetType("text/plain");
				RenteTor.RenteTorAPI.Urls urls = await RenteTorAPI.Instance.GetUrlAsync();
				await System.Threading.Tasks.Task.Delay(500);
				if(this.View != null){
					// The place ID and the country code are passed as format arguments 0 and 1
					// into the server's share redirect template.
					var url = string.Format(urls.ShareRedirectUrl, PoiItem.ID, AppLogic.Instance.CountryCode);
					sharingIntent.PutExtra(Intent.ExtraText, string.Format("{0}\n{1}", PoiItem.Name, url));
					StartActivity(Intent.CreateChooser(sharingIntent, "Diesen Event teilen:"));
					Raldano.Common.Control.OmnitureHelper.TrackAction("share", "share.title", PoiItem.Name, "share.url", url);
				}
			}
		}

		/// <summary>
		/// Runs on the UI thread and walks the list's current child views, loading an image with
		/// Picasso (fit and center-crop) into each image row or social row whose holder does not
		/// record its current URL as already loaded.
		/// </summary>
		public void LoadImagesDelayed()
		{
			if (Activity != null) {
				Activity.RunOnUiThread (() => {
					
					if(poiDetailsExpandedlistView == null)
					{
						return;
					}
					int childCount = poiDetailsExpandedlistView.ChildCount;

					for (int i = 0; i <= childCount; i ++) {

						if (poiDetailsExpandedlistView == null) {
							return;
						}
						var child = poiDetailsExpandedlistView.GetChildAt (i);
						if (child != null && child.Tag != null) {
							var obj = child.Tag;

							if (obj is POIDetailsExpandedListAdapter.DefaultTwoTextViewImageCellViewHolder) {
								var c = obj as POIDetailsExpandedListAdapter.DefaultTwoTextViewImageCellViewHolder;
								if (c.ImageUrlLoaded == null || !c.ImageUrlLoaded.Equals(c.ImageUrl))
								{
									PicExt.Default().Load(c.ImageUrl).Fit().CenterCrop().Into(c.POICellImageView);
									c.POICellImageView.Visibility = ViewStates.Visible;
								}
							}

							else if (obj is POIDetailsExpandedListAdapter.SocialViewHolder) {
								var c = obj as POIDetailsExpandedListAdapter.SocialViewHolder;
								if (c.IconUrlLoaded == null || !c.IconUrlLoaded.Equals(c.IconUrl))
								{
									PicExt.Default().Load(c.IconUrl).Fit().CenterCrop().Into(c.ImageView);
									c.ImageView.Visibility = ViewStates.Visible;
								}
							}
						}
					}
				});
			}
		}

		/// <summary>
		/// Returns null for a missing bitmap, otherwise a copy resized to the given size with its
		/// height cropped.
		/// </summary>
		Bitmap HandleLiveImageMod(Bitmap img, int width, int height)
		{
			if (img != null)
			{
				return UIUtils.ResizeImageCropHeight(img, width, height);
			}
			return null;
		}

		/// <summary>
		/// Only two-text rows in the contact section act, chosen by a case-insensitive match on the
		/// row title: "tel" dials, "mail" opens a send-to chooser and "web" opens the address.
		/// </summary>
		private void HandleItemClick(object sender, ExpandableListView.ChildClickEventArgs e)
		{
			Java.Lang.Object obj = e.ClickedView.Tag;
			int groupPosition = e.GroupPosition;
			int childPosition = e.ChildPosition;

			if (HotelDetail != null && obj is POIDetailsExpandedListAdapter.DefaultTwoTextViewCellViewHolder)
			{
				var objHolderTwoTextViewNoImg = obj as POIDetailsExpandedListAdapter.DefaultTwoTextViewCellViewHolder;

				if (HotelDetail.Details[groupPosition].section_type == SECTION_TYPE.CONTACT)
				{
					var title = objHolderTwoTextViewNoImg.POIHorTitleTextView.Text;
					var description = objHolderTwoTextViewNoImg.POIHorDescriptionTextView.Text;

					if (title != null && Tools.ContainsIgnoreCase(title, "tel"))
					{
						// Removes whitespace, turns + into 00, then drops a (0) trunk prefix.
						// Example: "+41 (0) 44 123" becomes "+41(0)44123", then "0041(0)44123",
						// then "004144123".
						var number = Regex.Replace(Regex.Replace(Regex.Replace(description, "\\s+", ""), "\\+", "00"), "\\s*\\(\\s*0\\s*\\)\\s*", "");
						var phoneCallIntent = new Intent(Intent.ActionDial, Uri.Parse("tel:" + number));
						Activity.StartActivity(phoneCallIntent);
					}
					else if (title != null && Tools.ContainsIgnoreCase(title, "mail"))
					{
						var emailIntent = new Intent(Intent.ActionSendto, Uri.FromParts("mailto", description, null));
						emailIntent.PutExtra(Intent.ExtraSubject, "EXTRA_SUBJECT");
						Activity.StartActivity(Intent.CreateChooser(emailIntent, "Sende Email..."));
					}
					else if (title != null && Tools.ContainsIgnoreCase(title,"web"))
					{
						if(!(description.StartsWith("http://") || description.StartsWith("https://")))
						{
							description = "http://" + description;
						}

						var urlIntent = new Intent(Intent.ActionView, Uri.Parse(description));
						Activity.StartActivity(urlIntent);
					}
				}
			}

			// After any child click, the list's checked state is cleared 200 ms later and the list
			// is laid out again.
			this.poiDetailsExpandedlistView.PostDelayed(() => {
				this.poiDetailsExpandedlistView.ClearChoices ();
				this.poiDetailsExpandedlistView.RequestLayout ();
			}, 200);
		}

		/// <summary>
		/// Every handler added here is removed in Pause; the += subscriptions would double up if
		/// Resume ran twice without a Pause. Clearing routebuttonClicked lets routing be opened
		/// again after coming back.
		/// </summary>
		protected override void Resume()
		{
			ShowMenuItems();
			(Activity as MainActivity).BackEnabled = true;
			routebuttonClicked = false;
			poiDetailsExpandedlistView.SetOnGroupClickListener(this);
			poiDetailsExpandedlistView.ChildClick += HandleItemClick;
			UpButton.Click += HandleUpButtonPressed;
			Refresh();
		}

		/// <summary>
		/// Drops the menu callback and force-closes any alert that is still added before unhooking
		/// the list and the button.
		/// </summary>
		protected override void Pause()
		{
			(Activity as MainActivity).CreateMenu = null;
			if (alert != null && alert.IsAdded)
			{
				alert.ForceClose();
				alert = null;
			}
			poiDetailsExpandedlistView.SetOnGroupClickListener(null);
			poiDetailsExpandedlistView.ChildClick -= HandleItemClick;
			UpButton.Click -= HandleUpButtonPressed;
		}

		/// <summary>
		/// Example: LastScreenName "home::hotels" gives state "home::hotels::details", split into
		/// three parts; section.level1 is home and section.level2 is hotels, and the last part is
		/// never added as a level. A null LastScreenName gives "::details", a single part and no
		/// levels.
		/// </summary>
		public override void TrackPageVisit() {
			var pagename = "details";
			var currentState = LastScreenName + "::" + pagename;
			var states = currentState.Split(new[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
			var data = new List<string> { "site.pagename", pagename };

			for (int i = 1, l = states.Length; i < l; i++) {
				data.Add ("section.level" + i);
				data.Add (states [i - 1]);
			}

			if (PoiItem != null) {
				data.Add ("location.name");
				data.Add (PoiItem.ID + "::" + PoiItem.Name);
				data.Add ("location.type");
				data.Add (PoiItem.PioType.ToString());
			}

			Raldano.Common.Control.OmnitureHelper.TrackState (currentState, data.ToArray());
		}

		/// <summary>
		/// Selecting position 0 scrolls the list back to its header.
		/// </summary>
		private void HandleUpButtonPressed(object sender, EventArgs e)
		{
			if (this.View != null && this.poiDetailsExpandedlistView != null)
			{
				poiDetailsExpandedlistView.SetSelection(0);
			}
		}

		/// <summary>
		/// Set by Refresh and cleared to null while a different place loads; its Details order
		/// defines the group positions of the list.
		/// </summary>
		public RenteTor.HotelDetails HotelDetail { get; set; }

		/// <summary>
		/// Uses the first SOCIALMEDIA section and does nothing without one. Tags are read in order
		/// and each feed is awaited in turn: facebookId asks for a limit of 5 posts, and twitterId
		/// keeps the first 3 tweets.
		/// </summary>
		public async void LoadSocialMedia()
		{
			Detail social = HotelDetail.Details.FirstOrDefault (detail => {
				return detail.section_type == SECTION_TYPE.SOCIALMEDIA;
			});
			if (social != null) {
				IsSocialFeedLoading = true;
				(poiDetailsExpandedlistView.ExpandableListAdapter as BaseExpandableListAdapter).NotifyDataSetChanged ();
				foreach (KeyValuePair<string, object> social_item in social.Tags) {
					if (social_item.Key.Equals ("facebookId")) {
						//get from facebook API
						FacebookFeed = await	 new FacebookFeedParser (AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetFacebookToken ()).GetFeedAsync (social_item.Value as string, new KeyValuePair<string, string> ("limit", "5"));
						if (FacebookFeed != null) {
							// Posts with neither a message nor a story are dropped.
							FacebookFeed.data.RemoveAll(new Predicate<Raldano.Common.Control.Facebook.Item>((item) => {
								return item.message == null && item.story == null;
							}));
						}
					}
					
					if (social_item.Key.Equals ("twitterId")) {
						var feed = (from item in (await Twitter.RequestTwitterStreamAsync(social_item.Value as string)) select item).Take (3);
						Tweets = feed.ToList ();
					}
				}
				IsSocialFeedLoading = false;
				// The view may have been destroyed while the feeds loaded; then there is no list
				// left to update.
				if (View == null) {
					return;
				}
				// The check runs before the data change. If the last visible row belongs to the
				// last group, its first child is selected again after the change so that the newly
				// loaded feed stays in view.
				int selected = poiDetailsExpandedlistView.LastVisiblePosition;
				long packedPosition = poiDetailsExpandedlistView.GetExpandableListPosition (selected);
				int groupPosition = ExpandableListView.GetPackedPositionGroup (packedPosition);
				bool updateNeeded = groupPosition == poiDetailsExpandedlistView.ExpandableListAdapter.GroupCount - 1;
				(poiDetailsExpandedlistView.ExpandableListAdapter as BaseExpandableListAdapter).NotifyDataSetChanged();
				if(updateNeeded)
				{
					View.Post (() => {
						if (poiDetailsExpandedlistView != null) {
							poiDetailsExpandedlistView.SetSelectedChild (groupPosition, 0, false);
						}
					});
				}
			}
		}

		string OldPoiId { get; set; }

		/// <summary>
		/// Does nothing until OnCreateView has created LoadingView. For a new place, the list
		/// starts with the details, tags, contact and connection groups expanded, plus the group
		/// right after the connection group; all other groups are collapsed. Example: [DETAILS,
		/// CONNECTION, PROGRAM, SOCIALMEDIA] expands 0, 1 and 2 and collapses 3.
		/// </summary>
		public async override void Refresh ()
		{
			if (LoadingView != null) {
				LoadingView.Visibility = ViewStates.Visible;

				if (PoiItem != null && PoiItem.ID != null) {

					// The old sections and feeds are cleared only when the place changes. This keeps the
					// previous place's data off screen while loading, while a reload of the same
					// place keeps its content visible.
					if (OldPoiId != PoiItem.ID) {
						HotelDetail = null;
						FacebookFeed = null;
						Tweets = null;
						(poiDetailsExpandedlistView.ExpandableListAdapter as BaseExpandableListAdapter).NotifyDataSetChanged ();
					}

					HotelDetail = await RenteTorAPI.Instance.DetailsAsync (PoiItem.ID); 

					if (View != null) {
						(poiDetailsExpandedlistView.ExpandableListAdapter as BaseExpandableListAdapter).NotifyDataSetChanged ();

						if (HotelDetail != null && OldPoiId != PoiItem.ID) {
							// OldPoiId is set only inside this posted block, so until the block
							// runs, another Refresh still treats the place as new.
							View.Post (() => {
								if (View == null) {
									return;
								}
								for (int i = 0; i < HotelDetail.Details.Count; i ++) {
									Detail detail = HotelDetail.Details [i];
									if (detail.section_type == SECTION_TYPE.DETAILS || detail.section_type == SECTION_TYPE.TAGS || detail.section_type == SECTION_TYPE.CONTACT || detail.section_type == SECTION_TYPE.CONNECTION) {
										poiDetailsExpandedlistView.ExpandGroup (i);
										lastNotExpandableSection = i;
									} else {
										int indexOfConnectionSection = HotelDetail.Details.FindIndex (section => {
											return section.section_type == SECTION_TYPE.CONNECTION;
										});
										if (indexOfConnectionSection >= 0 && i == indexOfConnectionSection + 1) {
											poiDetailsExpandedlistView.ExpandGroup (i);
										} else {
											poiDetailsExpandedlistView.CollapseGroup (i);
										}
									}
								}
								OldPoiId = PoiItem.ID;
							});
						}
					}
				}
				// Checked again because OnDestroyView may have cleared LoadingView during the
				// await.
				if (LoadingView != null) {
					LoadingView.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Disposes the inner and outer adapters, the list, the views and the menu items, then
		/// clears the fields. Because Instance reuses this fragment, clearing OldPoiId makes the
		/// next Refresh treat the place as new and set the group expansion again.
		/// </summary>
		public override void OnDestroyView()
		{
			base.OnDestroyView();
			Raldano.Common.UI.UIUtils.ClearAndDispose((poiDetailsExpandedlistView.ExpandableListAdapter as WrapperExpandableListAdapter).WrappedAdapter, poiDetailsExpandedlistView.Adapter, poiDetailsExpandedlistView.ExpandableListAdapter, poiDetailsExpandedlistView, UpButton, LoadingView, favMenuItem, shareMenuItem,
				view);
			view = null;
			LoadingView = null;
			poiDetailsExpandedlistView = null;
			UpButton = null;
			OldPoiId = null;
			favMenuItem = shareMenuItem = null;
		}
	}
}

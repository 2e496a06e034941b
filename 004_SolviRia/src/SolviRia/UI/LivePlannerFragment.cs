/*
 * Shows live events as a sectioned list, either every event or only favourites, with a category
 * filter, pull-to-refresh and lazy image loading. OnCreateView builds the list with a header row
 * holding a spinner and an empty-state label. Resume attaches the event handlers and Pause removes
 * them, so the two must stay paired. Every refresh path ends in RefreshAsync, which loads channels
 * and sections and hands them to the adapter. The chosen filter is kept in CurrentCatFilter, and
 * tapping a row opens the shared details fragment.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Reactive;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Timers;
using System.Text;
using System.Collections.ObjectModel;

using Android.App;
using Android.Content;
using Android.Views;
using Android.OS;
using Android.Widget;
using Android.Support.V4.App;
using Android.Graphics;
using Android.Util;

using Squareup.Picasso;
using Com.FortySevenDeg.SwipeListView;
using PullToRefresharp.Android.Widget;
using RenteTor;



using Raldano.Common.Control;
using Raldano.Common.UI;

namespace SolviRia.UI
{
	public class LivePlannerFragment : NavigationFragment
	{
		View view;
		TextView dialogTitleTextView;
		string pageName;
		IMenuItem filterActionButton; 

		public const string LIVE_DETAILS_FRAGMENT = "live_details_fragment";

		bool detailSelected = false;
		TextView EmptyTextView;

		const string LIVE_FILTER_FRAGMENT_TAG = "LiveFilterFragment";

		private readonly SizeF IMAGE_OFFSET = new SizeF(-2f, -2f);

		public ToggleButton ExpandButton { get; set; }
		public Action<bool> CheckedChange { get; set; }

		private FilterCategory CurrentCatFilter { get; set; }

		public View ProgressView { get; set;}

		private LiveFilterFragment LiveFilterFragment { get; set; }

		public LiveEvent ItemToBeDisplayed { get; set; }

		public RefreshSwipeListView ListView { get; private set; }

		public IList<LiveEventChannel> Channels { get; set;}

		public bool IsFav { get; private set;}

		private OpenCloseHidingListener SwipeListHandler { get; set;}

		public LivePlannerFragment() : base (true) 
		{
			IsFav = false;
			pageName = "liveplaner";
		}

		/// <summary>
		/// In favourites mode the base class gets false and the page is tracked as "favs";
		/// otherwise it behaves like the parameterless constructor.
		/// </summary>
		public LivePlannerFragment(bool favMode = false) : base (!favMode)
		{   
			IsFav = favMode;
			pageName = favMode ? "favs" : "liveplaner";
		}

		IEventPatternSource<AbsListView.ScrollEventArgs> ScrollEvent { get; set;}



		public override void OnCreate(Bundle savedInstanceState) 
		{			
			base.OnCreate(savedInstanceState); 	
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate(Resource.Layout.nonationalflight_list, container, false);

			detailSelected = false;

			ExpandButton = view.FindViewById<ToggleButton>(Resource.Id.btnExpand);
			ExpandButton.Visibility = IsFav ? ViewStates.Visible : ViewStates.Gone;

			dialogTitleTextView = view.FindViewById<TextView>(Resource.Id.dialog_title_textview);
			dialogTitleTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonLive");
			dialogTitleTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
			dialogTitleTextView.SetTextSize(ComplexUnitType.Sp, 17);

			// A single header row is added below, so list position 0 is the header and adapter
			// index = list position - 1 (see OnItemClicked).
			ListView = view.FindViewById<RefreshSwipeListView>(Resource.Id.listView);

			using (LinearLayout header = new LinearLayout(inflater.Context))
			using (var headerParams = new AbsListView.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent) )
			{
				header.LayoutParameters = headerParams;
				header.Orientation = Orientation.Vertical;

				using (var progressParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, UIUtils.ToDip(30f, Activity)))
				{
					progressParams.TopMargin = UIUtils.ToDip(8f, Activity);
					ProgressView = new ProgressBar(inflater.Context) { Indeterminate = true };
					header.AddView(ProgressView, progressParams);
				}

				EmptyTextView = new TextView(inflater.Context);
				using (var emptyTextParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent))
				{
					emptyTextParams.LeftMargin = emptyTextParams.RightMargin = emptyTextParams.TopMargin = UIUtils.ToDip(6f, Activity);
					EmptyTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
					EmptyTextView.SetTextSize(ComplexUnitType.Sp, 14f);
					EmptyTextView.Text = IsFav ? AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelNoLiveFavsDescription") : "" ;
					header.AddView(EmptyTextView, emptyTextParams);
				}

				ListView.AddHeaderView(header, null, false);
			}

			ListView.SwipeAdapter = new LivePlanerAdapter(this);
			// Swiping is turned off for the full planner; only favourites mode gets a swipe
			// listener, whose front clicks replace ItemClick.
			if (!IsFav)
			{
				ListView.setSwipeMode(SwipeListView.SWIPE_MODE_NONE);
			}
			else 
			{
				SwipeListHandler = new OpenCloseHidingListener(ListView, Resource.Id.back);
				ListView.setSwipeListViewListener(SwipeListHandler);
			}

			// Throttle only passes a scroll event after 300 ms with no further scrolling, so
			// images load once the list settles rather than on every frame.
			ScrollEvent = Observable.FromEventPattern<AbsListView.ScrollEventArgs>(
				e => ListView.Scroll += e, 
				e => ListView.Scroll -= e).Throttle (TimeSpan.FromMilliseconds(300)).ToEventPattern();

			return view;
		}

		/// <summary>
		/// Attaches this fragment's menu and back handling to the host activity; Resume does this
		/// only outside favourites mode.
		/// </summary>
		public void ShowMenu ()
		{
			(this.Activity as MainActivity).CreateMenu = HandleMenuCreate;
			(this.Activity as MainActivity).MenuOptionClick = HandleMenuOptionClick;
			(this.Activity as MainActivity).BackButtonShown = true;
			(this.Activity as MainActivity).BackEnabled = true;
			this.Activity.InvalidateOptionsMenu();
		}

		public override void TrackPageVisit ()
		{
			if(!IsFav)
			{
				OmnitureHelper.TrackState(pageName, "site.pagename", pageName);
			}
		}

		protected override void Resume()
		{
			detailSelected = false;

			ImageCache.INSTANCE.SetStopCacheSize(10);

			// Favourites mode does not take over the activity menu here, and Pause does not clear
			// it.
			if (!IsFav) 
			{
				(this.Activity as MainActivity).CreateMenu = HandleMenuCreate;
				(this.Activity as MainActivity).MenuOptionClick = HandleMenuOptionClick;
				this.Activity.InvalidateOptionsMenu();

				(this.Activity as MainActivity).BackButtonShown = true;
			}

			// Each handler added here is removed in Pause.
			Favourites.Instance.Changed += HandleFavsChanged;
			ScrollEvent.OnNext += HandleListScrolled;

			if (!IsFav) 
			{
				ListView.ItemClick += HandleItemClick;
			}
			else 
			{
				SwipeListHandler.FrontClicked += HandleItemClick;
			}

			ListView.RefreshActivated += HandleRefreshActivated;
			ExpandButton.CheckedChange += HandleCheckedChange;  
			// The pending item is opened after 500 ms and then cleared, so it is shown only once.
			if (this.ItemToBeDisplayed != null) 
			{
				this.View.PostDelayed(() => {
					OnSelected(this.ItemToBeDisplayed);
					this.ItemToBeDisplayed = null;
				}, 500L);
			}
			this.View.PostDelayed(Refresh, 500L);
		}

		private void HandleFavsChanged ()
		{
			this.Refresh ();
		}

		/// <summary>
		/// Forwards the toggle state to CheckedChange, then sets the title to full white when
		/// checked and 50% white when unchecked.
		/// </summary>
		private void HandleCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			if (CheckedChange != null)
			{
				CheckedChange(e.IsChecked);
			}

			dialogTitleTextView.SetTextColor(e.IsChecked ? global::Android.Graphics.Color.White : UIUtils.WithAlpha(global::Android.Graphics.Color.White, 0.5f));
		}

		private void HandleRefreshActivated(object sender, EventArgs e)
		{
			// Posted to the view's queue, so the forced reload starts after the pull gesture's
			// callback has returned.
			this.View.Post(RefreshForcedUserTriggered);
		}

		private void RefreshForcedUserTriggered()
		{
			this.RefreshForced(true);
		}

		void HandleItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			OnItemClicked(e.Position);
		}

		/// <summary>
		/// The swipe listener passes a bare position; posting defers the selection until after that
		/// listener callback has returned.
		/// </summary>
		void HandleItemClick(int pos)
		{
			ListView.Post(() => {
				OnItemClicked(pos);
			});
		}

		/// <summary>
		/// Subtract one for the header row: tapping the first event gives position 1, which is
		/// adapter index 0. Rows that are not LiveEvent, such as section headers, are ignored.
		/// </summary>
		void OnItemClicked(int pos)
		{
			var item = ((ListView.Adapter as HeaderViewListAdapter).WrappedAdapter as LivePlanerAdapter)[pos - 1];

			if (item is LiveEvent)
			{
				var liveEvent = item as LiveEvent;
				this.OnSelected(liveEvent);
			}
		}

		void HandleListScrolled(object sender, AbsListView.ScrollEventArgs e)
		{
			LoadImagesVisible();
		}

		protected override void Pause()
		{
			Favourites.Instance.Changed -= HandleFavsChanged;
			ScrollEvent.OnNext -= HandleListScrolled;

			if (!IsFav) 
			{
				ListView.ItemClick -= HandleItemClick;
			}
			else 
			{
				SwipeListHandler.FrontClicked -= HandleItemClick;
			}

			ListView.RefreshActivated -= HandleRefreshActivated;
			ExpandButton.CheckedChange -= HandleCheckedChange;  
			if (!IsFav) 
			{
				(this.Activity as MainActivity).CreateMenu = null;
				(this.Activity as MainActivity).MenuOptionClick = null;
			}
		}

		public override void Refresh()
		{
			RefreshAsyncDoNotWait(false, false);
		}

		public void RefreshForced(bool userTriggered = false)
		{
			RefreshAsyncDoNotWait(true, userTriggered);
		}

		/// <summary>
		/// An async void wrapper that lets Refresh and RefreshForced start loading without
		/// returning a task; callers cannot await it or catch its exceptions.
		/// </summary>
		async private void RefreshAsyncDoNotWait(bool force = false, bool userTriggered = false)
		{
			await this.RefreshAsync(force, userTriggered);
		}

		/// <summary>
		/// force is passed to both loader calls. userTriggered hides the header spinner, since the
		/// pull-to-refresh gesture already gives feedback.
		/// </summary>
		public async virtual Task RefreshAsync(bool force = false, bool userTriggered = false)
		{
			// View and ListView are checked because OnDestroyView can run while the loader awaits,
			// which nulls these fields.
			if (View != null)
			{
				ProgressView.Visibility = userTriggered ? ViewStates.Gone : ViewStates.Visible ;

				IList<LiveEventSection> sections = null;

				var liveLoader = AppLogic.Instance.GetModule<LiveLoader>(AppLogic.MODULE.LIVE_LOADER);

				Channels = await liveLoader.GetLiveEventChannelsAsync(force);

				var tempSections = await liveLoader.GetSectionedEventsAsync(force, LiveEventSection.TYPE.ALL, CurrentCatFilter);

				if (this.ListView != null)
				{
					// If loading returns null, the adapter keeps its old sections, but sections
					// stays null, so the empty label is still shown below.
					if (tempSections != null)
					{
						// Favourites mode first narrows the sections to favourites and then
						// enriches them; the full planner only enriches.
						if (IsFav)
						{
							sections = Favourites.Instance.EnrichFavs<IList<LiveEventSection>>(Favourites.Instance.FilterFavs<ReadOnlyCollection<LiveEventSection>>(tempSections));
						}
						else
						{
							sections = Favourites.Instance.EnrichFavs<ReadOnlyCollection<LiveEventSection>>(tempSections);
						}

						((this.ListView.Adapter as HeaderViewListAdapter).WrappedAdapter as LivePlanerAdapter).Sections = sections;
						((this.ListView.Adapter as HeaderViewListAdapter).WrappedAdapter as LivePlanerAdapter).NotifyDataSetChanged();
					}

					this.ListView.OnRefreshCompleted();

					EmptyTextView.Visibility = ((sections == null) || (sections.Count == 0))  ? ViewStates.Visible : ViewStates.Gone;

					ProgressView.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Toggles the filter panel. It is created once, with one FilterSelected subscription. If
		/// it is not showing it is added to the back stack; if it is showing, the back stack is
		/// popped to close it.
		/// </summary>
		void HandleFilterPressed()
		{
			if (this.LiveFilterFragment == null)
			{
				this.LiveFilterFragment = new LiveFilterFragment();
				this.LiveFilterFragment.FilterSelected += HandleFilterSelected;
			}

			if (!this.LiveFilterFragment.IsAdded)
			{
				var trans = this.FragmentManager.BeginTransaction();
				trans.AddToBackStack(LIVE_FILTER_FRAGMENT_TAG);
				trans.Add(Resource.Id.main_frame, this.LiveFilterFragment, LIVE_FILTER_FRAGMENT_TAG);
				trans.CommitAllowingStateLoss();
			}
			else
			{
				this.FragmentManager.PopBackStack();
			}			
		}

		/// <summary>
		/// Closes and resets the filter panel if it exists, then clears the category. refresh
		/// decides whether the list reloads as well.
		/// </summary>
		public void Reset(bool refresh = false)
		{
			if (this.LiveFilterFragment != null)
			{
				if (this.LiveFilterFragment.IsAdded)
				{
					this.FragmentManager.PopBackStack();
				}

				this.LiveFilterFragment.Reset();
			}

			if (refresh)
			{	
				HandleFilterSelected(null);
			}
			else
			{
				HandleFilterSelected(null, false);
			}
		}

		private Bitmap HandleLiveImageMod(Bitmap img, int width, int height)
		{
			if (img != null)
			{
				return UIUtils.ResizeImage(img, width, height);
			}
			else
			{
				return null;
			}
		}

		private Bitmap HandleLiveCatImageMod(Bitmap img, float channelImgHeight)
		{
			if (img != null)
			{
				var scale = channelImgHeight / img.Height;
				var width = (int)(img.Width * scale);
				var height = (int)channelImgHeight;

				return UIUtils.ResizeImage(img, width, height);
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Walks the list's current child views on the UI thread and starts image loads only for
		/// rows that need them.
		/// </summary>
		public void LoadImagesVisible()
		{
			if (this.Activity == null)
			{
				return;
			}

			this.Activity.RunOnUiThread(() => {
				if (ListView == null)
				{
					return;
				}

				int childcount = ListView.ChildCount;
				for (int i = 0;  i <= childcount; ++i)
				{
					// ListView is checked again on each pass, since OnDestroyView sets it to null.
					if (ListView == null)
					{
						return;
					}

					View view = ListView.GetChildAt(i);
					if(view != null && view.Tag != null)
					{
						var tag = view.Tag;
						if (tag is LivePlanerAdapter.CellViewHolder)
						{
							var holder = tag as LivePlanerAdapter.CellViewHolder;
							// A row reloads when its recycled holder last loaded a different
							// AssetID, or when its channel image is still invisible. Storing
							// LoadedId afterwards makes the next scroll skip rows that are already
							// loaded.
							if (holder.LiveEvent.AssetID != holder.LoadedId || holder.ChannelImageView.Visibility == ViewStates.Invisible)
							{
								holder.CatImageView.Visibility = ViewStates.Visible;
								holder.ImageView.Visibility = ViewStates.Visible;
								holder.ChannelImageView.Visibility = ViewStates.Visible;

								var channelImgHeight = UIUtils.ToDip(15, View);

								var picLoader = PicExt.Default().Load(holder.ImageUrl);
								picLoader.Fit().CenterCrop().Into(holder.ImageView);

								var picLoaderChannel = PicExt.Default().Load(holder.ChannelIconUrl);
								picLoaderChannel.ScaleHeight(channelImgHeight).Into(holder.ChannelImageView);

								var picLoaderCat = PicExt.Default().Load(holder.LiveEvent.IsSport ? Resource.Drawable.icon_sport : Resource.Drawable.icon_entertainment);
								picLoaderCat.Into(holder.CatImageView);

								holder.LoadedId = holder.LiveEvent.AssetID;
							}
						}
					}
				}
			});
		}

		/// <summary>
		/// A null category, or one with a null Id, counts as "no filter": the plain icon, no
		/// CurrentCatFilter, and a title with only the live label. Otherwise the title is formatted
		/// as "label: name".
		/// </summary>
		private void HandleFilterSelected(FilterCategory category, bool refresh)
		{
			if (filterActionButton != null)
			{
				filterActionButton.SetIcon(category == null || category.Id == null ? Resource.Drawable.action_filter : Resource.Drawable.action_filter_applied);
			}

			CurrentCatFilter = category == null || category.Id == null ? null : category;

			if (dialogTitleTextView != null)
			{
				dialogTitleTextView.Text = string.Format(category == null || category.Id == null ? "{0}" : "{0}: {1}",
					AppLogic.Instance.GetModule <ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("buttonLive"),
					(category != null ? category.Name : ""));
			}

			if (refresh)
			{	
				this.Refresh();
			}
			// Tracking checks Name rather than Id, so a category with a null Id but a set Name is
			// reported by its name, not as "default".
			OmnitureHelper.TrackAction("live filter selected", "live.filter", category == null || category.Name == null ? "default" : category.Name);
		}

		private void HandleFilterSelected(FilterCategory category)
		{
			HandleFilterSelected(category, true);
		}

		/// <summary>
		/// LiveDetailsFragment.Instance is shared. If it is already on screen it just refreshes
		/// with the new event. Otherwise detailSelected makes sure quick repeated taps navigate
		/// only once, until Resume or OnCreateView clears the flag.
		/// </summary>
		public void OnSelected(LiveEvent liveEvent)
		{
			var liveDetailsFragment = LiveDetailsFragment.Instance;
			liveDetailsFragment.LastScreenName = pageName;
			liveDetailsFragment.LiveEvent = liveEvent;

			if (liveDetailsFragment.IsAdded)
			{
				liveDetailsFragment.Refresh();
			}
			else if (!detailSelected)
			{
				detailSelected = true;
				this.NavigateToNextFragment(LiveDetailsFragment.Instance, LIVE_DETAILS_FRAGMENT);
			}
		}
		/// <summary>
		/// Keeps the filter menu item so HandleFilterSelected can switch its icon between the plain
		/// and applied states.
		/// </summary>
		private IMenu HandleMenuCreate(IMenu menu)
		{

			this.Activity.MenuInflater.Inflate(Resource.Menu.menu_filter, menu);
			filterActionButton = menu.FindItem(Resource.Id.menu_item_filter);

			return menu;
		}

		/// <summary>
		/// Returns true for every item id, including ones that are not the filter item.
		/// </summary>
		private bool HandleMenuOptionClick (int itemId)
		{
			if (itemId == Resource.Id.menu_item_filter) 
			{
				HandleFilterPressed();
			}
			return true;
		}

		/// <summary>
		/// Total height is the title bar's parent plus either twice the empty label's height, when
		/// the adapter has no items, or the summed row heights from CalcCellsHeight.
		/// </summary>
		public int GetOverallHeight()
		{
			return ((dialogTitleTextView.Parent as View).Height
				+  (((ListView.Adapter as HeaderViewListAdapter).WrappedAdapter).Count == 0 ? (EmptyTextView.Height * 2) : CalcCellsHeight()));
		}

		/// <summary>
		/// Estimates the height from fixed row sizes: items of view type 1 count as 88 dip day
		/// headers and all others as 38 dip cells. For example, one header and three events give 88
		/// + 3 × 38 = 202 dip, converted by ToDip.
		/// </summary>
		int CalcCellsHeight()
		{
			var result = 0;

			var headerDayLayoutHeight = UIUtils.ToDip(88, this.View);

			var cellLayoutHeight = UIUtils.ToDip(38, this.View);

			var adapter = (ListView.Adapter as HeaderViewListAdapter).WrappedAdapter; 

			for (int i = 0; i < adapter.Count; i++)
			{
				if (adapter.GetItemViewType(i) == 1)
					result = result + headerDayLayoutHeight;
				else
					result = result + cellLayoutHeight;
			}

			return result;
		}

		/// <summary>
		/// Views are disposed and then nulled. The null checks in RefreshAsync and
		/// LoadImagesVisible depend on these fields being null once the view is gone.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView();

			UIUtils.ClearAndDispose(
				ListView.Adapter,
				ListView,
				dialogTitleTextView,
				ExpandButton,
				EmptyTextView,
				ProgressView,
				view,
				filterActionButton
			);

			ScrollEvent = null;
			view = null;
			filterActionButton = null;
			ExpandButton = null;
			dialogTitleTextView = null;
			ListView = null;
			EmptyTextView = null;
			ProgressView = null;
		}
	}
}

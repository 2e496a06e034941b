/*
 * Shows a pickable list of fan clubs for one of two regions and reports the choice to subscribers
 * through three events. OnCreateView builds the views and adapter, Resume attaches click, scroll
 * and image-load handlers and starts ListRefresh, and Pause detaches the same handlers.
 * ListRefresh fetches the club groups and tells the adapter to redraw. Clubs is shared by the
 * fragment and its adapter, and DEorAT picks which group both read. Picking a row raises
 * selectedClubFilter with the club name, loads its image into this fragment as a Picasso target to
 * raise selectedClubIcon, and removes the fragment; a click on the sticky header clears the filter
 * instead, and scrolling feeds a throttled stream that loads icons for rows on screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using MoreLinq;
using Raldano.Common;
using Raldano.Common.Control;
using Raldano.Common.UI;
using RenteTor;
using com.refractored.components.stickylistheaders;
using com.refractored.components.stickylistheaders.Interfaces;

using Squareup.Picasso;
using System.Threading;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive;

namespace SolviRia.UI
{
    public class FanClubFilterFragment : ResumableFragment, ITarget
    {
        /// <summary>
        /// The numeric value of each member is used as the index into Clubs: AT is 0 and DE is 1,
        /// so reordering these members swaps which group of clubs each button shows.
        /// </summary>
        public enum LANG
        {
            AT,
            DE
        }

        public const string FAN_CLUB_FRAGMENT_TAG="fan_club_fragment";

        View view;
        public string LastPageName { get; set; }

        private StickyListHeadersListView FanClubListView { get; set; }

        /// <summary>
        /// Groups of clubs returned by ClubsAsync, indexed by (int)DEorAT; it stays null until the
        /// first ListRefresh completes.
        /// </summary>
        private IList<Clubs> Clubs { get; set; }

        private Button DEButton { get; set; }

        private Button ATButton { get; set; }

        private ImageButton FilterCloseButton { get; set; }

        public MapFragment mapFrag { get; set; }

        /// <summary>
        /// Selects the club group shown; it is set to DE in OnCreateView and changed by the DE and
        /// AT buttons, each of which refetches the list.
        /// </summary>
        public LANG DEorAT { get; set; }

        public event Action<string> selectedClubFilter;

        public event Action<Bitmap> selectedClubIcon;

        public event Action<bool> clubFilterClosed;

        public void OnClubFilterClosed()
        { 
        }

        /// <summary>
        /// Observer captured by the Observable.Create callback in OnCreateView once a handler is
        /// added to ImageLoadEvent; until then it is null, and HandleScroll pushes into it.
        /// </summary>
        IObserver<Unit> TriggerImageLoad { get; set; }
        IEventSource<Unit> ImageLoadEvent { get; set; }
        
        public FanClubFilterFragment() : base(false)
        {
            DoTrack = true;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Holds one list row's views and is stored in the row's Tag, so recycled rows reuse their
        /// looked-up children; ImgUrl carries the row's image address from GetView to
        /// LoadImagesTimed.
        /// </summary>
        public class FanClubListViewWrapper : Java.Lang.Object {
            View outer;
			TextView fanClubNameTextView;
            ImageView fanClubIcon;
            public string ImgUrl { get; set; }
            public bool IsInitialized { get; set; }
            public ImageView ClubLogo { get; set; }
            public CancellationTokenSource CancelSource { get; set; }

			public FanClubListViewWrapper(View outer) : base() {
				this.outer = outer;
			}

            /// <summary>
            /// Disposes the cached child views and drops the row reference along with them.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                base.Dispose (disposing);
                UIUtils.ClearAndDispose(fanClubNameTextView, fanClubIcon);
                fanClubNameTextView = null;
                fanClubIcon = null;
                outer = null;
            }
			/// <summary>
			/// Looks the text view up and styles it on first access only; later calls return the
			/// cached view, so the font, the 16 sp size and the white color are applied once per
			/// row.
			/// </summary>
			public TextView FanClubNameTextView { get { 
					if (fanClubNameTextView == null) {
						fanClubNameTextView = outer.FindViewById (Resource.Id.textViewFanClub) as TextView;
                        fanClubNameTextView.SetTypeface(GlobalConstants.Font.RALDANO_TEXT_MEDIUM, TypefaceStyle.Normal);
                        fanClubNameTextView.SetTextSize(ComplexUnitType.Sp,16);
                        fanClubNameTextView.SetTextColor(Color.White);
					}
					return fanClubNameTextView;
				}
			}

            public ImageView FanClubIcon
            {
                get
                {
                    if (fanClubIcon == null)
                    {
                        fanClubIcon = outer.FindViewById(Resource.Id.fanclub_icon) as ImageView;
                    }
                    return fanClubIcon;
                }
            }
        }

		/// <summary>
		/// Reads rows straight from the fragment's Clubs and DEorAT on every call, so after either
		/// changes only NotifyDataSetChanged is needed; it also supplies the single header row and
		/// handles clicks on it.
		/// </summary>
		public class FanClubAdapter : BaseAdapter<string>, com.refractored.components.stickylistheaders.IStickyListHeadersAdapter, com.refractored.components.stickylistheaders.Interfaces.IOnHeaderListClickListener
        {
			FanClubFilterFragment fanClubFilterFragment;

			public FanClubAdapter (FanClubFilterFragment _fanClubFilterFragment) : base () {
				fanClubFilterFragment = _fanClubFilterFragment;
			}

			/// <summary>
			/// Posted to the fragment view's message queue, so the events fire and the fragment is
			/// removed after the click handling returns; null for both name and icon tells
			/// subscribers that no club filter is active.
			/// </summary>
			public void OnHeaderClick (com.refractored.components.stickylistheaders.StickyListHeadersListView listView, View header, int itemPosition, long headerId, bool currentlySticky)
            {
                fanClubFilterFragment.View.Post( new Action(() => {
                    fanClubFilterFragment.OnFanClubSelected(null);
                    fanClubFilterFragment.OnSelectedClubIcon(null);
                    fanClubFilterFragment.CloseFanClubFragment();
                }));
            }

			#region IStickyListHeadersAdapter implementation

			/// <summary>
			/// Text and ticket icon are set only when the header is inflated; a recycled header
			/// view is returned unchanged.
			/// </summary>
			public View GetHeaderView (int position, View convertView, ViewGroup parent)
			{
				FanClubListViewWrapper view = null;
				if (convertView == null) {
					convertView = fanClubFilterFragment.Activity.LayoutInflater.Inflate (Resource.Layout.FanClubListItemView, parent, false);
					view = new FanClubListViewWrapper(convertView);
					convertView.Tag = view;
                    convertView.SetBackgroundColor(Color.Rgb(35,42,49));
					view.FanClubNameTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("fanFilterInactive");
                    view.FanClubIcon.SetImageResource(Resource.Drawable.fanclub_list_ticket);
				} else {
					view = convertView.Tag as FanClubListViewWrapper;
				}


				return convertView;
			}

			/// <summary>
			/// The same id for every position puts all clubs under one header.
			/// </summary>
			public long GetHeaderId (int position)
			{
				return 1;
			}

			#endregion

			#region implemented abstract members of BaseAdapter

			/// <summary>
			/// The id comes from the club object's hash code, not from its position in the list.
			/// </summary>
			public override long GetItemId (int position)
			{
				return fanClubFilterFragment.Clubs [(int)fanClubFilterFragment.DEorAT].clubs [position].GetHashCode ();
			}

			public override string this [int position] { get { return fanClubFilterFragment.Clubs [(int)fanClubFilterFragment.DEorAT].clubs [position].ToString (); } }

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				View view = convertView;
				FanClubListViewWrapper viewWrapper = null;
				if (view == null) {
					view = fanClubFilterFragment.Activity.LayoutInflater.Inflate (Resource.Layout.FanClubListItemView, parent, false);
					viewWrapper = new FanClubListViewWrapper(view);
					view.Tag = viewWrapper;
				} else {
					viewWrapper = view.Tag as FanClubListViewWrapper;
				}

				// Odd positions get the dark stripe and even ones stay transparent, e.g. positions
				// 1 and 3 are dark while 0 and 2 are not.
				view.SetBackgroundColor(position%2==1? Color.Rgb(35,42,49): Color.Transparent);

				if (fanClubFilterFragment != null && fanClubFilterFragment.Clubs != null) {
					// A position past the end of the current group yields null and leaves the
					// row's earlier text and url in place, e.g. after Clubs is replaced by a
					// shorter list and before the adapter is notified.
					Club clubJson = fanClubFilterFragment.Clubs [(int)fanClubFilterFragment.DEorAT].clubs.Count > position ? fanClubFilterFragment.Clubs [(int)fanClubFilterFragment.DEorAT].clubs [position] : null;

					if (clubJson != null) {                        
                        viewWrapper.ImgUrl = (fanClubFilterFragment.Clubs != null) ? clubJson.img : null;

                        if (fanClubFilterFragment.Clubs != null)
                        {
                            viewWrapper.FanClubNameTextView.Text = clubJson.name;
                        }
                        // The ticket drawable is shown on every bind; the club image itself is
                        // loaded later by LoadImagesTimed from ImgUrl.
                        viewWrapper.FanClubIcon.SetImageResource(Resource.Drawable.fanclub_list_ticket);
					}
				}
				return view;
			}

			#endregion

			#region implemented abstract members of BaseAdapter

			public override int Count {
				// Reports 0 while Clubs is still null, so the list has no rows and no item clicks
				// until the first fetch completes.
				get { return fanClubFilterFragment.Clubs == null ? 0 : fanClubFilterFragment.Clubs [(int)fanClubFilterFragment.DEorAT].clubs.Count; }
			}

			#endregion

			#region IDisposable implementation

			protected override void Dispose (bool disposing)
			{
				base.Dispose (disposing);

				// Drops the fragment reference so the adapter no longer keeps the fragment
				// reachable.
				fanClubFilterFragment = null;
			}

			#endregion
		}

        /// <summary>
        /// Builds and styles the views, sets the adapter as both data source and header click
        /// listener, and creates the throttled image-load event; the handlers themselves are
        /// attached later in Resume.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.FanClubFilterRight, container, false);

			TextView fanClubTextView = view.FindViewById<Button>(Resource.Id.FanClubFilterText);
            DEButton = view.FindViewById<Button>(Resource.Id.FanClubFilterDE);
            ATButton = view.FindViewById<Button>(Resource.Id.FanClubFilterAT);
            FilterCloseButton = view.FindViewById<ImageButton>(Resource.Id.FanClubCloseFilter);

			StringsSettings strings=AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings();
			
			fanClubTextView.Text = strings.GetString("buttonFanBars");
            DEButton.Text = strings.GetString("buttonFanClubDE");
            ATButton.Text = strings.GetString("buttonFanClubAT");

            fanClubTextView.SetTypeface(Raldano.Common.UI.GlobalConstants.Font.RALDANO_TEXT_REGULAR, TypefaceStyle.Normal);
            fanClubTextView.SetTextSize(ComplexUnitType.Sp, 14);
            fanClubTextView.SetTextColor(Color.White);

            DEButton.SetTypeface(Raldano.Common.UI.GlobalConstants.Font.RALDANO_TEXT_REGULAR, TypefaceStyle.Normal);
            DEButton.SetTextSize(ComplexUnitType.Sp, 14);
            DEButton.SetTextColor(Color.White);

            ATButton.SetTypeface(Raldano.Common.UI.GlobalConstants.Font.RALDANO_TEXT_REGULAR, TypefaceStyle.Normal);
            ATButton.SetTextSize(ComplexUnitType.Sp, 14);
            ATButton.SetTextColor(Color.White);

            // DE is the group shown first; the two buttons' background colors are set only by the
            // press handlers, not here.
            DEorAT = LANG.DE;

            FanClubListView = view.FindViewById<StickyListHeadersListView>(Resource.Id.list);

			var adapter = new FanClubAdapter(this);

			FanClubListView.Adapter = adapter;

			FanClubListView.OnHeaderListClickListener = adapter;

            // Throttle drops each scroll signal that is followed by another within 100 ms, so a
            // fling yields one LoadImagesTimed call 100 ms after the last scroll event, delivered
            // on the application's synchronization context where view calls are allowed.
            ImageLoadEvent = Observable.Create<Unit>(observer => {
                TriggerImageLoad = observer;
                return Disposable.Empty;
            })
            .Throttle(TimeSpan.FromMilliseconds(100))
            .ObserveOn(Application.SynchronizationContext)
            .ToEvent();

            view.BringToFront();

            return view;
        }


        private void FanClubSelected(object sender, AdapterView.ItemClickEventArgs e)
        {
			var selIndex = e.Position;

			// Reads from the group shown at click time; Clubs is loaded here because the list has
			// no rows before it is.
			var selectedClub = Clubs [(int)DEorAT].clubs [selIndex];

			OnFanClubSelected (selectedClub.name);

			// The icon arrives later through OnBitmapLoaded, after the next step has already
			// removed the fragment.
			LoadFilterImage (selectedClub);

			CloseFanClubFragment ();
        }

        public void OnFanClubSelected(string fanClub)
        {
            if(selectedClubFilter!=null)
                selectedClubFilter(fanClub);
        }

        public void OnSelectedClubIcon(Bitmap img)
        {
            if(selectedClubIcon!=null)
                selectedClubIcon(img);
        }

        /// <summary>
        /// Starts a load only when selectedClubIcon has subscribers. On the UI thread it picks a
        /// height of 32 dip on API levels below 17 and 80 dip from 17 on, and hands the scaled
        /// image to this fragment's ITarget callbacks.
        /// </summary>
        public void LoadFilterImage(Club club)
        {
            if (selectedClubIcon != null)
            {
                Activity.RunOnUiThread(() => {
                    int filterHeight = 0;
                    // below 4.2 jelly bean the icon gets a smaller height
                    if ((int)Build.VERSION.SdkInt < 17) {
                        filterHeight = Raldano.Common.UI.UIUtils.ToDip(32f, Activity);
                    } else {
                        filterHeight = Raldano.Common.UI.UIUtils.ToDip(80f, Activity);
                    }

                    PicExt.Default()
                        .Load(club.img)
                        .ScaleHeight(filterHeight).Into(this);
                });
            }
        }

        /// <summary>
        /// A failed load raises no event, so subscribers keep whatever icon they had.
        /// </summary>
        public void OnBitmapFailed(Drawable errorDrawable)
        { 
        }

        /// <summary>
        /// Raises selectedClubIcon on the current activity's UI thread.
        /// </summary>
        public void OnBitmapLoaded(Bitmap bitmap, Squareup.Picasso.Picasso.LoadedFrom from)
        {
            AppLogic.Instance.CurrentActivity.RunOnUiThread(() => { selectedClubIcon(bitmap); });
        }

        public void OnPrepareLoad(Drawable placeHolderDrawable)
        {
        }

        /// <summary>
        /// Returns null for a null bitmap instead of resizing it.
        /// </summary>
        private Bitmap HandleFanClubIconImageMod(Bitmap img, int width, int height)
        {
            if (img != null)
            {
                return UIUtils.ResizeImage(img, width, height);
            }
            return null;
        }

        /// <summary>
        /// For each index from 0 up to LastVisiblePosition, takes the view that GetWrappedView
        /// returns. Where that view carries a FanClubListViewWrapper, it shows the ticket drawable
        /// when there is no url, or has Picasso load the url fitted and centered into the row's
        /// icon with the ticket as placeholder.
        /// </summary>
        private void LoadImagesTimed(Unit u)
        {
			if (FanClubListView == null) {
				return;
			}

            if (FanClubListView != null)
            {
                for (int i = 0; i <= FanClubListView.LastVisiblePosition; i++)
                {
                    if (FanClubListView != null)
                    {
                        View cell = FanClubListView.GetWrappedView(i);
                        if (cell != null && cell.Tag != null)
                        {
                            Java.Lang.Object tag = cell.Tag;
                            if (tag is FanClubListViewWrapper)
                            {
								FanClubListViewWrapper wrapper = tag as FanClubListViewWrapper;

								if (wrapper.ImgUrl == null) {
									// draw the placeholder on the main thread
									wrapper.FanClubIcon.SetImageResource(Resource.Drawable.fanclub_list_ticket);
								} else {
									PicExt.Default().Load(wrapper.ImgUrl)
										.Fit().CenterInside()
										.Placeholder(Resource.Drawable.fanclub_list_ticket).Into(wrapper.FanClubIcon);
								}
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Highlights DE and dims AT, then refetches the clubs so the list switches to the DE
        /// group; ATButtonClicked mirrors this for AT.
        /// </summary>
        private void DEButtonPressed(object sender, EventArgs e)
        {
            DEButton.SetBackgroundColor(Color.Rgb(51,124,197));
            ATButton.SetBackgroundColor(Color.Rgb(26,58,106));
            DEorAT = LANG.DE;
			ListRefresh ();
        }


        private void ATButtonClicked(object sender, EventArgs e)
        {
            DEButton.SetBackgroundColor(Color.Rgb(26,58,106));
            ATButton.SetBackgroundColor(Color.Rgb(51,124,197));
            DEorAT = LANG.AT;
			ListRefresh ();
        }

        /// <summary>
        /// Removes the fragment only while it still has a view; CommitAllowingStateLoss lets the
        /// removal run even after the activity has saved its state. clubFilterClosed is raised only
        /// when mapFrag is set.
        /// </summary>
        public void CloseFanClubFragment()
        {
			if (View != null) {
	            var ft = FragmentManager.BeginTransaction();
	            ft.Remove(this);
	            ft.CommitAllowingStateLoss();
			}
            if(mapFrag!=null)
                clubFilterClosed(true);
        }

        private void CloseFanClubFilterClicked(object sender, EventArgs e)
        {
            CloseFanClubFragment();
        }

        //OVERRIDE: called from the lifecycle methods to wire up listeners, close resource, etc ...
        protected override void Resume()
        {
            // Attaches each handler that Pause detaches, so a fragment that is paused and resumed
            // holds a single subscription of each.
            DEButton.Click += DEButtonPressed;
            ATButton.Click += ATButtonClicked;
            FilterCloseButton.Click += CloseFanClubFilterClicked;
            FanClubListView.ItemClick += FanClubSelected;

            // ImageLoadEvent gets its handler before Scroll is hooked, so TriggerImageLoad has
            // been captured by the time HandleScroll first runs.
            ImageLoadEvent.OnNext += LoadImagesTimed;
            FanClubListView.Scroll += HandleScroll;

            // Starts a fresh fetch of the clubs on every resume.
            Refresh();
        }

        //OVERRIDE: called from the lifecycle methods to wire up listeners, close resource, etc ...
        protected override void Pause()
        {
            FanClubListView.Scroll -= HandleScroll;
            ImageLoadEvent.OnNext -= LoadImagesTimed;

            DEButton.Click -= DEButtonPressed;
            ATButton.Click -= ATButtonClicked;
            FilterCloseButton.Click -= CloseFanClubFilterClicked;
            FanClubListView.ItemClick -= FanClubSelected;
        }

        /// <summary>
        /// A scroll event only signals the throttled stream; the icon loading itself happens in
        /// LoadImagesTimed.
        /// </summary>
        private void HandleScroll(object sender, AbsListView.ScrollEventArgs e)
        {
            TriggerImageLoad.OnNext(Unit.Default);
        }

        //OVERRIDE
        public override void Refresh()
        {
			ListRefresh ();
        }

        //OVERRIDE
        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // The adapter is detached before the list is disposed, so the list no longer holds the
            // adapter and, through it, this fragment.
            FanClubListView.Adapter = null; // to avoid memory leak
            // The view field is disposed here but keeps its reference.
            UIUtils.ClearAndDispose(view, ATButton, DEButton, FilterCloseButton, FanClubListView);
            ATButton = DEButton = null;
            FanClubListView = null;
            FilterCloseButton = null;
        }

        //OVERRIDE
        public override void TrackPageVisit()
        {
            // Builds the page state from the last page name plus "::details", e.g. a LastPageName
            // of "map" gives "map::details"; the previous page is also passed as the section
            // value.
            String previous = LastPageName;
            String page = "details";
            OmnitureHelper.TrackState(previous + "::" + page, "site.pagename", page, "section.level1", previous);
        }

		/// <summary>
		/// Callers get no task to wait on. Clubs is replaced when ClubsAsync completes, and the
		/// redraw is posted to the view's queue only if the fragment still has a view at that
		/// moment.
		/// </summary>
		private async void ListRefresh() {
            Clubs = await RenteTorAPI.Instance.ClubsAsync();
			if (View != null) {
				View.Post (() => {
					if (Clubs != null) {
                        // Logs the total club count summed over all groups, e.g. 12 DE clubs and 5
                        // AT clubs print 17.
                        Console.WriteLine("Number of clubs #{0}", Clubs.SelectMany((clubs) => clubs.clubs).Count());

						if (FanClubListView != null && Clubs != null)
                        {
                            (FanClubListView.Adapter as BaseAdapter).NotifyDataSetChanged();
                        }
                        
                    }
                });
			}
		}
    }
}

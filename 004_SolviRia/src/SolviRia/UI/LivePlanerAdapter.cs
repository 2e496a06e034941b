/*
 * Feeds a sectioned list of live events into an Android list view by flattening the sections into
 * one list, where each section object is followed by its events. GetView inflates and styles a
 * header or event row only when no recycled view is passed in. It keeps the child-view lookups in
 * a holder stored in the view's Tag, then binds texts, times, progress, the separator and the
 * favourite icon on every call. A favourite tap opens an alert, and accepting it adds or removes
 * the event. In favourites mode the swipe delete button removes the event directly and closes the
 * swiped rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Raldano.Common.Control;
using Raldano.Common.UI;
using Android.Graphics;
using Android.Support.V4.App;
using Android.Views.Animations;
using Com.FortySevenDeg.SwipeListView;
using Raldano.Common;
using Java.Lang;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Exception = System.Exception;
using System.Threading;
using Android.App;
using Android.Runtime;
using Android.Telephony;
using SolviRia.UI;
using Math = System.Math;


namespace SolviRia.UI {
	/// <summary>
	/// The item type is object because a position holds either a LiveEventSection (header) or a
	/// LiveEvent (cell).
	/// </summary>
	public class LivePlanerAdapter : BaseAdapter<object> {
		public enum VIEW_TYPES {
			HEADER = 0,
			CELL = 1
		}

		LivePlannerFragment fragment;

		public int ChannelLogoHeight;

		AlertFragment alert;
		private int alertCount = 0;
		/// <summary>
		/// The event the open alert refers to; it is set on each favourite tap and read when the
		/// alert is accepted, so a later tap replaces it.
		/// </summary>
		LiveEvent favChangedLiveEvent;

		/// <summary>
		/// Snapshot taken whenever Sections is assigned; progress bars are measured against it, so
		/// they only move when the sections are set again.
		/// </summary>
		private DateTime CurrentDateTime { get; set; }

		IList<LiveEventSection> _sections;
		public IList<LiveEventSection> Sections {
			get { return _sections; }
			// Rebuilds the flat list; for example, section A with 2 events and section B with 1
			// give [A, a1, a2, B, b1] and Count 5, while null leaves it empty.
			set {
				CurrentDateTime = DateTime.Now;
				_sections = value;
				_flattenedList.Clear ();
				if (_sections != null) {
					foreach (var section in _sections) {
						_flattenedList.Add (section);
						_flattenedList.AddRange (section.Events);
					}
				}
			}
		}

		List<object> _flattenedList = new List<object> ();

		public LivePlanerAdapter(LivePlannerFragment fragment) : base ()
		{
			this.fragment = fragment;
			// Reads fragment.Activity, so the fragment must already be attached to an activity
			// when the adapter is built.
			this.ChannelLogoHeight = UIUtils.ToDip (15, fragment.Activity);
		}

		/// <summary>
		/// Must match the two values GetItemViewType returns (0 and 1) so the list keeps separate
		/// recycle pools for headers and cells.
		/// </summary>
		public override int ViewTypeCount {
			get { return 2; }
		}

		public override int GetItemViewType (int position)
		{
			if (_flattenedList [position] is LiveEvent) return (int)VIEW_TYPES.CELL;
			else return (int)VIEW_TYPES.HEADER;
		}

		/// <summary>
		/// Events use their AssetID and headers their section type number, so a header and an event
		/// can report the same id.
		/// </summary>
		public override long GetItemId (int position)
		{
			var e = this [position];
			if (e is LiveEvent) return (e as LiveEvent).AssetID;
			else return (int)(e as LiveEventSection).SectionType;
		}

		public override View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
		{
			var elem = this[position];
			var viewType = (VIEW_TYPES)GetItemViewType (position);
			var isCell = viewType == VIEW_TYPES.CELL;

			// Styling and click wiring happen only for freshly inflated views; recycled views keep
			// them along with the holder in Tag.
			if (convertView == null) {
				convertView = fragment.Activity.LayoutInflater.Inflate (isCell 
					? Resource.Layout.cell_event 
					: Resource.Layout.cell_section, parent, false);

				if (viewType == VIEW_TYPES.CELL) {
					var holder = new CellViewHolder (convertView);
					convertView.Tag = holder;
					holder.Title.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
					holder.SubTitle.Typeface = GlobalConstants.Font.HELVETICA_FONT;
					holder.Title.SetTextSize (Android.Util.ComplexUnitType.Dip, 12);
					holder.SubTitle.SetTextSize (Android.Util.ComplexUnitType.Dip, 12);
					holder.LongTimeLabel.Typeface = holder.Start.Typeface = holder.Stop.Typeface = GlobalConstants.Font.HELVETICA_FONT;
					holder.LongTimeLabel.SetTextSize (Android.Util.ComplexUnitType.Dip, 12);
					holder.Start.SetTextSize (Android.Util.ComplexUnitType.Dip, 12);
					holder.Stop.SetTextSize (Android.Util.ComplexUnitType.Dip, 12);
					// Removing before adding keeps exactly one handler subscribed even if this
					// code runs again for the same button.
					holder.FavButton.Click -= HandleFavClick;
					holder.FavButton.Click += HandleFavClick;


					// The delete button is styled and wired only in favourites mode, and IsFav is
					// read at inflate time, not on every bind.
					if (this.fragment.IsFav) {
						holder.DeleteButton.SetTypeface (GlobalConstants.Font.RALDANO_TEXT_MEDIUM, TypefaceStyle.Normal);
						holder.DeleteButton.SetTextSize (Android.Util.ComplexUnitType.Dip, 28);
						holder.DeleteButton.SetBackgroundColor (Android.Graphics.Color.Rgb (147, 0, 0));
						holder.DeleteButton.Click -= HandleDeletePressed;
						holder.DeleteButton.Click += HandleDeletePressed;
					}

				} else {
					var holder = new HeaderViewHolder (convertView);
					convertView.Tag = holder;
					holder.Title.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
					holder.Title.SetTextSize (Android.Util.ComplexUnitType.Dip, 14);
					// Needed to keep focus onitem for delete etc
					convertView.SetOnClickListener (null);
				}
			}

			if (viewType == VIEW_TYPES.CELL) {
				var holder = convertView.Tag as CellViewHolder;
				var el = elem as LiveEvent;
				holder.LiveEvent = el;

				// Events starting today show only the time, while other days also show the weekday
				// and date.
				var startTime = el.StartDate.ToString (el.StartDate.Date == DateTime.Today ? "HH:mm" : "ddd dd.MM.yyyy, HH:mm");
				var stopTime = el.EndDate.ToString ("HH:mm");
				var totalDuration = el.EndDate - el.StartDate;
				var passed = CurrentDateTime - el.StartDate;
				// Scales elapsed time to the bar's Max: with Max 100, a 60-minute event and 15
				// minutes passed give 100/3600000*900000 = 25; negative values become 0.
				var progress = Math.Max (0, (holder.ProgressBar.Max / totalDuration.TotalMilliseconds) * passed.TotalMilliseconds);

				// Events that have not started yet (passed <= 0) show one "start - stop" label in
				// place of the bar and the two time labels.
				if(passed.TotalMilliseconds<=0)
				{
				holder.ProgressBar.Visibility = holder.Start.Visibility = holder.Stop.Visibility = Android.Views.ViewStates.Gone;
				holder.LongTimeLabel.Visibility = Android.Views.ViewStates.Visible;
				holder.LongTimeLabel.Text = string.Format ("{0} - {1}", startTime, stopTime);
				}else
					{
					holder.ProgressBar.Visibility = holder.Start.Visibility = holder.Stop.Visibility = Android.Views.ViewStates.Visible;
					holder.LongTimeLabel.Visibility = Android.Views.ViewStates.Gone;
					holder.ProgressBar.Progress = (int)progress;
					holder.Start.Text = startTime;
					holder.Stop.Text = stopTime;

			}

				// The separator is hidden on the last row and before a section header; the Count
				// check comes first so position+1 is never read past the end.
				holder.SeparatorImage.Visibility = position == this.Count - 1 || this [position+1] is LiveEventSection
					? Android.Views.ViewStates.Gone : Android.Views.ViewStates.Visible;


				holder.Title.Text = el.Title;
				holder.SubTitle.Text = el.SubTitle;
				holder.ImageUrl = el.Pictures.Count > 0 ? el.Pictures [0].ImageURL : null;
				// Channels are matched by code; SingleOrDefault gives null when none matches and
				// throws if two channels share the code.
				holder.ChannelIconUrl = fragment.Channels != null ? ChannelImageOrNull (fragment.Channels.SingleOrDefault (x => x.Code.Equals (el.ChannelCode))) : null;
				checkListenerEnabled = false;
				// The icon reflects IsFavourit, the same flag HandleFavClick uses to choose
				// between the remove and add alerts.
				if (el.IsFavourit) {
					holder.FavButton.SetImageResource (Resource.Drawable.downloads_in_progress_button);
				} else {
					holder.FavButton.SetImageResource (Resource.Drawable.download_fav);
				}
				checkListenerEnabled = true;
				
				// When the holder last showed a different asset, the three images are hidden so a
				// recycled row does not show old pictures; LoadedId is not updated here.
				if (holder.LoadedId != holder.LiveEvent.AssetID) {
					holder.ImageView.Visibility = ViewStates.Invisible;
					holder.ChannelImageView.Visibility = ViewStates.Invisible;
					holder.CatImageView.Visibility = ViewStates.Invisible;
				}
			} else {
				var holder = convertView.Tag as HeaderViewHolder;
				var section = elem as LiveEventSection;
				holder.Title.Text = section.Name;
			}
			return convertView;
		}

		bool checkListenerEnabled; 

		/// <summary>
		/// Climbs two parents from the button to the row view whose Tag holds the CellViewHolder,
		/// so this depends on the button's nesting in cell_event.
		/// </summary>
		void HandleFavClick (object sender, EventArgs e)
		{
			var holder = (sender as ImageButton).Parent.Parent as View;
			var oldmodel = (holder.Tag as CellViewHolder).LiveEvent;
			favChangedLiveEvent = oldmodel;
			if (alert != null) {
				alert = null;
			}

			// A favourite gets the two-button alert whose acceptance removes it; otherwise a
			// one-button alert whose acceptance adds it.
			if (favChangedLiveEvent.IsFavourit) {
				BuildFavAlert (true);
			} else {
				BuildFavAlert (false);
			}

		}

		/// <summary>
		/// Removes the row's event without confirmation, then dismisses the selected swipe item and
		/// closes opened ones; the fragment's ListView must be a SwipeListView.
		/// </summary>
		async void HandleDeletePressed (object sender, EventArgs e)
		{
			var holder = ((sender as View).Parent.Parent as View);
			var deleteHolder = holder.Tag as CellViewHolder;

			if (deleteHolder != null) {
				var liveEvent = deleteHolder.LiveEvent;
				await RenteTor.Favourites.Instance.RemoveFromFavAsync (liveEvent);
				var listView = fragment.ListView as SwipeListView;
				listView.dismissSelected ();
				listView.closeOpenedItems ();
			}
		}



		/// <summary>
		/// Each call builds a new AlertFragment and subscribes one Accepted handler, so handlers do
		/// not pile up on a shared alert.
		/// </summary>
		void BuildFavAlert(bool twoButtons)
		{

			alert = new AlertFragment (twoButtons);
			this.alertCount++;

			
			//adjust texts
			alert.header = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("alertStandardHeader");
			
			if (twoButtons) {
				alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("labelDeleteFavouriteAlertDescription");
				alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("labelDeleteFavouriteAlertYes");
				alert.Accepted += HandleRemoveFavAccepted;
			} else {
				alert.message = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("labelAddFavouriteAlertDescription");
				alert.okButtonText = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings.GetString ("labelAlertClose");
				alert.Accepted += HandleAddFav;
			}

			alert.Show ();
		}
		
		void HandleShowMenu ()
		{
			this.fragment.ShowMenu ();
		}



		/// <summary>
		/// Acts only when the alert was accepted and an event was stored by the last favourite tap.
		/// </summary>
		async void HandleRemoveFavAccepted (bool accepted)
		{
			if (accepted && favChangedLiveEvent != null) {
				await RenteTor.Favourites.Instance.RemoveFromFavAsync (favChangedLiveEvent);
			}
		}

		/// <summary>
		/// Same guard as removal; the event comes from favChangedLiveEvent, so it is the one tapped
		/// most recently.
		/// </summary>
		async void HandleAddFav (bool accepted)
		{
			if (accepted && favChangedLiveEvent != null) {
				await RenteTor.Favourites.Instance.AddToFavAsync (favChangedLiveEvent);
			}
		}

		/// <summary>
		/// Lets GetView pass a missing channel through as a null icon URL instead of dereferencing
		/// it.
		/// </summary>
		static string ChannelImageOrNull (LiveEventChannel channel)
		{
			if (channel == null)
				return null;
			return channel.ImageUrl;
		}


		public override int Count {
			get { return _flattenedList.Count; }
		}
		public override object this[int index] {
			get { return _flattenedList [index]; }
		}

		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored in the Android view's Tag.
		/// </summary>
		private class HeaderViewHolder : Java.Lang.Object {
			View view;

			public HeaderViewHolder (View view)
			{
				this.view = view;
			}

			public View View
			{
				get  {
					return view;
				}
			}

			private TextView _title;
			public TextView Title {
				get {
					// The view lookup runs on first access and is cached, so later binds skip
					// FindViewById.
					return _title ?? (_title = view.FindViewById<TextView> (Resource.Id.sectionTitle));
				}
			}
		}

		/// <summary>
		/// Cell holder using the same lazy lookup pattern; beyond the views, it carries the bound
		/// event, image URLs and cancellation sources for other code to use.
		/// </summary>
		public class CellViewHolder : Java.Lang.Object {
			View view;

			public CellViewHolder (View view)
			{
				this.view = view;
			}

			public View View
			{
				get {
					return view;
				}
			}

			TextView _title;
			public TextView Title {
				get {
					return _title ?? (_title = view.FindViewById<TextView> (Resource.Id.EventTitle));
				}
			}

			TextView _subtitle;
			public TextView SubTitle {
				get {
					return _subtitle ?? (_subtitle = view.FindViewById<TextView> (Resource.Id.EventSubTitle));
				}
			}

			ImageView _catImageView;
			public ImageView CatImageView {
				get {
					return _catImageView ?? (_catImageView = view.FindViewById<ImageView> (Resource.Id.catImageView));
				}
			}

			ImageView _imageView;
			public ImageView ImageView {
				get {
					return _imageView ?? (_imageView = view.FindViewById<ImageView> (Resource.Id.ContentImageView));
				}
			}

			ImageView _channelImageView;
			public ImageView ChannelImageView {
				get {
					return _channelImageView ?? (_channelImageView = view.FindViewById<ImageView> (Resource.Id.EventChannelImageView));
				}
			}

			/// <summary>
			/// Set on every bind in GetView and read back by the click handlers to find the tapped
			/// event.
			/// </summary>
			public LiveEvent LiveEvent { get; set; }

			public string ImageUrl { get; set; }

			public string ChannelIconUrl { get; set; }

			/// <summary>
			/// Asset id whose images the row currently shows; GetView compares it with the bound
			/// event to decide whether to hide the images.
			/// </summary>
			public int LoadedId { get; set; }

			public CancellationTokenSource CancelSource { get; set; }
			public CancellationTokenSource CatCancelSource { get; set; }

			ImageButton _favButton;
			public ImageButton FavButton {
				get {
					return _favButton ?? (_favButton = view.FindViewById<ImageButton> (Resource.Id.FavButton));
				}
			}

			ProgressBar _progressBar;
			public ProgressBar ProgressBar {
				get {
					return _progressBar ?? (_progressBar = view.FindViewById<ProgressBar> (Resource.Id.timerBar));
				}
			}

			TextView _start;
			public TextView Start {
				get {
					return _start ?? (_start = view.FindViewById<TextView> (Resource.Id.startLabel));
				}
			}

			TextView _stop;
			public TextView Stop {
				get {
					return _stop ?? (_stop = view.FindViewById<TextView> (Resource.Id.stopLabel));
				}
			}

			TextView _longTimeLabel;
			public TextView LongTimeLabel {
				get {
					return _longTimeLabel ?? (_longTimeLabel = view.FindViewById<TextView> (Resource.Id.LongTimelabel));
				}
			}

			ImageView _separatorImage;
			public ImageView SeparatorImage {
				get {
					return _separatorImage ?? (_separatorImage = view.FindViewById<ImageView> (Resource.Id.SeperatorImage));
				}
			}

			Button _deleteButton;
			public Button DeleteButton {
				get {
					return _deleteButton ?? (_deleteButton = view.FindViewById<Button> (Resource.Id.backDeleteButton));
				}
			}
		}
	}
}

/*
 * Binds a point of interest's detail sections to an expandable list. Each entry of the fragment's
 * HotelDetail.Details is one group, and a group's children come from its Tags or HotelBarTags,
 * from the fragment's FacebookFeed and Tweets, or from extra rows appended for an address, a route
 * button or a reservation button. GetChildType picks one of six cell kinds per child, and
 * GetChildView inflates that kind's layout only when no recycled view is offered, keeping a holder
 * in the view's Tag, then fills the holder from the fragment on every call. Floating header
 * requests reuse one cached header holder per group position, and Dispose releases these holders.
 * Counts, types and binding all read the fragment's current state, so they must agree at each
 * call; binding a reservation row also writes the reservation URL back to the fragment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;

using RenteTor;
using Com.Quavalia.Fgelv.Lib;

using Raldano.Common.UI;
using Android.Graphics;
using Squareup.Picasso;
using System.Threading;

using Android.Content.PM;
using Android.Net;
using Raldano.Common.Control;

namespace SolviRia.UI
{
	/// <summary>
	/// Holds no section data of its own: every count and every bound value is read from the
	/// fragment on demand, so the list shows whatever the fragment holds at the moment each method
	/// runs.
	/// </summary>
	class POIDetailsExpandedListAdapter : FloatingBaseExpandableListAdapter
	{
		/// <summary>
		/// The members' numeric values 0 to 5 are the child view type numbers returned by
		/// GetChildType; ChildTypeCount counts the names, which keeps every returned value below
		/// the count as the adapter contract requires.
		/// </summary>
		private enum VIEW_TYPES
		{
			SOCIAL_CELL_EMPTY_LOADING,
			DEFAULT_TWO_TEXTVIEW_CELL,
			PICTURE_CELL,
			DEFAULT_TWO_TEXTVIEW_IMAGE_CELL,
			DEFAULT_BUTTON_TEXTVIEW_CELL,
			SOCIAL_CELL
		}

		/// <summary>
		/// Base for every cell holder. Deriving from Java.Lang.Object lets an instance be stored in
		/// a View's Tag, and View gives SetHolderBackground the root view to colour without knowing
		/// the concrete holder.
		/// </summary>
		public abstract class AHolder :Java.Lang.Object
		{	
			public abstract View View{ get; }
		}
		
		/// <summary>
		/// Caches lookups in the group header layout: each property finds its view on first access
		/// and returns the same instance afterwards.
		/// </summary>
		private class HeaderViewHolder : AHolder
		{
			private View view;
			private ImageView _poiIconOneImageView = null;
			private ImageView _poiIconTwoImageView = null;
			private TextView _poiHeaderTitleTextView = null;
			private ImageView _poiHeaderTitleDividerImageView = null;
			private ImageView _star1 = null;
			private ImageView _star2 = null;
			private ImageView _star3 = null;
			private ImageView _star4 = null;
			private ImageView _star5 = null;
			private LinearLayout _starslayout = null;
			private RelativeLayout _headerlayout = null;
			private ToggleButton _ArrowButton = null;
			
			
			
			public HeaderViewHolder(View view)
			{
				this.view = view;
			}

			public override View View
			{
				get{ return this.view; }
			}

			public ImageView POIIconOneImageView 
			{
				get 
				{
					// The ?? assignment runs FindViewById only while the field is null, so an id
					// that is not found is searched again on each access.
					return _poiIconOneImageView ?? (_poiIconOneImageView = view.FindViewById<ImageView>(Resource.Id.POIIconOneImageView));
				}	
			}
			
			public ImageView POIIconTwoImageView 
			{
				get 
				{
					return _poiIconTwoImageView ?? (_poiIconTwoImageView = view.FindViewById<ImageView>(Resource.Id.POIIconTwoImageView));
				}
			}
			
			public TextView POIHeaderTitleTextView 
			{
				get 
				{
					return _poiHeaderTitleTextView ?? (_poiHeaderTitleTextView = view.FindViewById<TextView>(Resource.Id.POIHeaderTitleTextView));
				}
			}

			public ImageView POIHeaderTitleDividerImageView 
			{
				get 
				{
					return _poiHeaderTitleDividerImageView ?? (_poiHeaderTitleDividerImageView = view.FindViewById<ImageView>(Resource.Id.POIHeaderTitleDividerImageView));
				}
			}
			
			public LinearLayout Starslayout 
			{
				get 
				{
					return _starslayout ?? (_starslayout = view.FindViewById<LinearLayout>(Resource.Id.starslayout));
				}	
			}

			public RelativeLayout Headerlayout 
			{
				get 
				{
					return _headerlayout ?? (_headerlayout = view.FindViewById<RelativeLayout>(Resource.Id.headerlayout));
				}	
			}

			public ImageView Star1 
			{
				get 
				{
					return _star1 ?? (_star1 = view.FindViewById<ImageView>(Resource.Id.star1));
				}
			}

			public ImageView Star2 
			{
				get 
				{
					return _star2 ?? (_star2 = view.FindViewById<ImageView>(Resource.Id.star2));
				}
			}

			public ImageView Star3 
			{
				get 
				{
					return _star3 ?? (_star3 = view.FindViewById<ImageView>(Resource.Id.star3));
				}
			}
			public ImageView Star4 
			{
				get 
				{
					return _star4 ?? (_star4 = view.FindViewById<ImageView>(Resource.Id.star4));
				}
			}
			public ImageView Star5 
			{
				get 
				{
					return _star5 ?? (_star5 = view.FindViewById<ImageView>(Resource.Id.star5));
				}
			}
			
			public ToggleButton ArrowButton
			{
				get 
				{
					return _ArrowButton ?? (_ArrowButton = view.FindViewById<ToggleButton>(Resource.Id.ArrowButton));
				}	
			}

			

			/// <summary>
			/// Passes every cached child view and the root view to UIUtils.ClearAndDispose before
			/// the base disposal; the adapter's Dispose reaches this through the using on each
			/// cached header holder.
			/// </summary>
			protected override void Dispose(bool disposing)
			{	
				UIUtils.ClearAndDispose(
					_poiIconOneImageView,
					_poiIconTwoImageView,
					_poiHeaderTitleTextView,
					_poiHeaderTitleDividerImageView,
					_star1,
					_star2,
					_star3,
					_star4,
					_star5,
					_starslayout,
					_headerlayout,
					_ArrowButton,
					view
				);

				base.Dispose(disposing);
			
				// Clearing the fields drops the managed references to the wrappers just handed to
				// ClearAndDispose.
				_poiIconOneImageView = null;
				_poiIconTwoImageView = null;
				_poiHeaderTitleTextView = null;
				_poiHeaderTitleDividerImageView = null;
				_star1 = null;
				_star2 = null;
				_star3 = null;
				_star4 = null;
				_star5 = null;
				_starslayout = null;
				_headerlayout = null;
				_ArrowButton = null;
				view = null;

			}

		}

		/// <summary>
		/// Holder for the plain title and description row used by the default child type, which
		/// covers CONTACT rows, CONNECTION rows other than the last one, and every section type not
		/// given another cell kind.
		/// </summary>
		public class DefaultTwoTextViewCellViewHolder : AHolder
		{
			private View view;
			private TextView _poiHorTitleTextView = null;
			private TextView _poiHorDescriptionTextView = null;
			
			
			public DefaultTwoTextViewCellViewHolder(View view)
			{
				this.view = view;
			}
			
			public override View View
			{
				get{ return this.view; }
			}

			public TextView POIHorTitleTextView 
			{
				get 
				{
					return _poiHorTitleTextView ?? (_poiHorTitleTextView = view.FindViewById<TextView>(Resource.Id.POIHorTitleTextView));
				}
			}

			public TextView POIHorDescriptionTextView 
			{ 
				get 
				{
					return _poiHorDescriptionTextView ?? (_poiHorDescriptionTextView = view.FindViewById<TextView>(Resource.Id.POIHorDescriptionTextView));
				}
			}

			 
		}

		/// <summary>
		/// Holder for a single picture row in the DETAILS section; ImageUrl records the URL bound
		/// last.
		/// </summary>
		public class PictureCellViewHolder : AHolder
		{
			private View view;
			private ImageView _pictureImageView = null;
			
			public PictureCellViewHolder(View view)
			{
				this.view = view;
			}

			public override View View
			{
				get{ return this.view; }
			}

			public ImageView PictureImageView 
			{
				get 
				{
					return _pictureImageView ?? (_pictureImageView = view.FindViewById<ImageView>(Resource.Id.POIImageImageView));
				}
			}

			public string ImageUrl { get; set; }
			public System.Threading.CancellationTokenSource CancelSource { get;set; }


		}

		/// <summary>
		/// Holder for rows with a bold title, a description and an optional picture, shared by the
		/// DESC, DESC_HB, PROGRAM and OFFERS sections. Which parts are visible is decided each time
		/// the row is bound, since one recycled holder can serve any of the four.
		/// </summary>
		public class DefaultTwoTextViewImageCellViewHolder : AHolder
		{
			private View view;
			private ImageView _imageView = null;
			private TextView _poiVerTitleTextView = null;
			private TextView _poiVerDescriptionTextView = null;
			private ViewGroup _POICellImageViewContainer = null;
			
			public DefaultTwoTextViewImageCellViewHolder(View view)
			{
				this.view = view;
			}

			public override View View
			{
				get{ return this.view; }
			}

			public ViewGroup POICellImageViewContainer 
			{
				get 
				{
					return _POICellImageViewContainer ?? (_POICellImageViewContainer = view.FindViewById<ViewGroup>(Resource.Id.POICellImageViewContainer));
				}
			}

			public ImageView POICellImageView 
			{
				get 
				{
					return _imageView ?? (_imageView = view.FindViewById<ImageView>(Resource.Id.POICellImageView));
				}
			}

			public TextView POIVerTitleTextView 
			{
				get 
				{
					return _poiVerTitleTextView ?? (_poiVerTitleTextView = view.FindViewById<TextView>(Resource.Id.POIVerTitleTextView));
				}
			}
			
			public TextView POIVerDescriptionTextView 
			{ 
				get 
				{
					return _poiVerDescriptionTextView ?? (_poiVerDescriptionTextView = view.FindViewById<TextView>(Resource.Id.POIVerDescriptionTextView));
				}
			}

			public string ImageUrl 
			{ 
				get;
				set;
			}
			public string ImageUrlLoaded 
			{ 
				get;
				set;
			}

			public System.Threading.CancellationTokenSource CancelSource { get;set; }
			protected override void Dispose(bool disposing)
			{
				base.Dispose (disposing);
			}
		}

		/// <summary>
		/// Holder for the row with an info icon and text, a title and one button. The same layout
		/// serves the reservation row and the route row, which differ only in their texts, the
		/// title's visibility and the click handler.
		/// </summary>
		public class DefaultButtonTextViewCellViewHolder : AHolder
		{
			private View view;
			private ImageView _infoimageView = null;
			private TextView _infoTextView = null;
			private TextView _routeReserveTitleTextView = null;
			private Button _routeReserveButton = null;
			
			
			public DefaultButtonTextViewCellViewHolder(View view)
			{
				this.view = view;
			}

			public override View View
			{
				get{ return this.view; }
			}

			public ImageView InfoImageView
			{
				get 
				{
					return _infoimageView ?? (_infoimageView = view.FindViewById<ImageView>(Resource.Id.InfoImageView));
				}
			}
			
			public TextView InfoTextView
			{ 
				get 
				{
					return _infoTextView ?? (_infoTextView = view.FindViewById<TextView>(Resource.Id.InfoTextView));
				}
			}
			
			public TextView RouteReserveTitleTextView
			{
				get 
				{
					// This property and RouteReserveButton look up the room reservation ids, which
					// the route row uses as well.
					return _routeReserveTitleTextView ?? (_routeReserveTitleTextView = view.FindViewById<TextView>(Resource.Id.RoomReservationTitleTextView));
				}
			}

			public Button RouteReserveButton
			{ 
				get 
				{
					return _routeReserveButton ?? (_routeReserveButton = view.FindViewById<Button>(Resource.Id.RoomReservationButton));
				}
			}

			 
		}

		/// <summary>
		/// Holder for one social feed entry, used both for FacebookFeed posts and for Tweets; its
		/// ids share names with the image cell layout but are looked up in the separate social cell
		/// layout.
		/// </summary>
		public class SocialViewHolder : AHolder
		{
			private View view;
			private ImageView _img;
			private TextView _title,_desc,_date;
			
			public SocialViewHolder(View view)
			{
				this.view = view;
			}
			
			public override View View
			{
				get{ return this.view; }
			}
			
			public ImageView ImageView 
			{ 
				get 
				{
					return _img ?? (_img = view.FindViewById<ImageView>(Resource.Id.POICellImageView));
				}
			}
			
			public TextView TitleTextView 
			{
				get 
				{
					return _title ?? (_title = view.FindViewById<TextView>(Resource.Id.POIVerTitleTextView));
				}
			}
			
			public TextView DescTextView 
			{ 
				get 
				{
					return _desc ?? (_desc = view.FindViewById<TextView>(Resource.Id.POIVerDescriptionTextView));
				}
			}

			public TextView DateTextView 
			{ 
				get 
				{
					return _date ?? (_date = view.FindViewById<TextView>(Resource.Id.POISocialDateTextView));
				}
			}

			public string IconUrl 
			{ 
				get;
				set;
			}
			public object IconUrlLoaded 
			{ 
				get;
				set;
			}
			

			public System.Threading.CancellationTokenSource CancelSource { get;set; }
			
			
		}

		/// <summary>
		/// Holder for the single placeholder row of the social section, which shows either a
		/// progress bar while the feed loads or a "no feed" text.
		/// </summary>
		public class SocialEmptyLoadingViewHolder : AHolder
		{
			private View view;
			private ProgressBar _progress = null;
			private TextView _title = null;
			
			public SocialEmptyLoadingViewHolder(View view)
			{
				this.view = view;
			}
			
			public override View View
			{
				get{ return this.view; }
			}
			
			public TextView TitleTextView 
			{
				get 
				{
					// Reads the title id of the plain two-text layout, so the placeholder layout
					// must contain a view with that id for its text to be set at inflation.
					return _title ?? (_title = view.FindViewById<TextView>(Resource.Id.POIHorTitleTextView));
				}
			}
			
			public ProgressBar ProgressView 
			{
				
				get 
				{
					return _progress ?? (_progress = view.FindViewById<ProgressBar>(Resource.Id.progress));
				}
			}
		}

		/// <summary>
		/// Supplies the data (HotelDetail, PoiItem, the feeds and the loading flag), the layout
		/// inflater through its Activity, and the click handlers wired to the button rows.
		/// </summary>
		POIDetailsFragment fragment;
		/// <summary>
		/// Maps a group position to the header holder built for the floating header, so repeated
		/// floating-header requests for the same group rebind one view instead of inflating a new
		/// one.
		/// </summary>
		Raldano.Common.Control.GenericHashTable<int,HeaderViewHolder> cachedGroupViews = new Raldano.Common.Control.GenericHashTable<int, HeaderViewHolder>();

		public POIDetailsExpandedListAdapter(POIDetailsFragment fragment) : base()
		{
			this.fragment = fragment;	
		}

		/// <summary>
		/// Evaluates to 6, one per VIEW_TYPES member; Android keeps a recycling pool per type, and
		/// every value GetChildType returns lies between 0 and 5.
		/// </summary>
		public override int ChildTypeCount
		{
			get { return System.Enum.GetNames(typeof(VIEW_TYPES)).Length; }
		}

		/// <summary>
		/// Binds the floating header through GetGroupView and passes the cached holder's view as
		/// the view to reuse. On the first request for a position the lookup yields null, so
		/// GetGroupView inflates a fresh header; its holder is then taken back from the view's Tag
		/// and stored. Later calls rebind that same view with the current expansion state, and the
		/// convertView the caller offers is not used.
		/// </summary>
		public override View GetGroupViewFloatingHeader(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			HeaderViewHolder holder = cachedGroupViews[groupPosition];

			View viewToBeReturned = GetGroupView (groupPosition, isExpanded, holder?.View, parent);

			if (holder == null)
			{
				cachedGroupViews[groupPosition] = viewToBeReturned.Tag as HeaderViewHolder;
			}

			return viewToBeReturned;
		}

		/// <summary>
		/// Every call first resets the title to the regular font at 16 sp and the layout to left
		/// gravity, because a recycled header may still carry the centred bold title set for
		/// DETAILS. Each section type then adjusts the stars, divider and icons.
		/// </summary>
		public override View GetGroupView (int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			HeaderViewHolder viewHolder = null;
			
			// A fresh header is inflated without attaching it to parent, as list adapters require,
			// and its holder is kept in Tag so a recycled header skips the lookups.
			if (convertView == null)
			{
				convertView = fragment.Activity.LayoutInflater.Inflate(
					Resource.Layout.POI_DETAILS_HEADER_CELL, 
					parent, 
					false);

				viewHolder = new HeaderViewHolder(convertView);
				convertView.Tag = viewHolder;
			}
			else
			{
				// A recycled header carries the holder stored in its Tag when it was inflated.
				if (viewHolder == null)
					viewHolder = convertView.Tag as HeaderViewHolder;
			}

			
			// Groups map one to one onto Details entries, matching GroupCount, so groupPosition
			// indexes that list directly.
			var item = fragment.HotelDetail.Details[groupPosition];
			
			viewHolder.POIHeaderTitleTextView.Text = item.Name;
			viewHolder.POIHeaderTitleTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
			viewHolder.POIHeaderTitleTextView.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);
			viewHolder.Headerlayout.SetGravity (GravityFlags.Left);
			
			
			// For TAGS sections the header shows stars and a divider for HOTEL and HOTELBAR and
			// hides them for BAR and THREE_D_BAR. It then picks one or two type icons: BAR shows
			// ic_h_b alone, THREE_D_BAR adds ic_3d, HOTEL shows ic_h alone and HOTELBAR adds ic_b.
			if (item.section_type == SECTION_TYPE.TAGS)
			{
				if (fragment.HotelDetail.PioType == POI.TYPE.HOTEL || fragment.HotelDetail.PioType == POI.TYPE.HOTELBAR)
				{
					viewHolder.Starslayout.Visibility = ViewStates.Visible;
					viewHolder.POIHeaderTitleDividerImageView.Visibility = ViewStates.Visible;
					
					ImageView[] stars = {
						viewHolder.Star1,
						viewHolder.Star2,
						viewHolder.Star3,
						viewHolder.Star4,
						viewHolder.Star5
					};

					// The first Rating stars are switched on and the others off.
					for (int i=0; i < stars.Length; i++)
					{
						// A recycled header keeps no stars lit by an earlier bind.
						stars[i].SetImageResource (i < fragment.PoiItem.Rating ? Resource.Drawable.star_on : 0);
					}

					viewHolder.Starslayout.Visibility = ViewStates.Visible;
					viewHolder.POIHeaderTitleDividerImageView.Visibility = ViewStates.Visible;
					
				}
				else
				{
					viewHolder.Starslayout.Visibility = ViewStates.Gone;
					viewHolder.POIHeaderTitleDividerImageView.Visibility = ViewStates.Gone;
				}
				
				if (item.section_type == SECTION_TYPE.TAGS)
				{
					if (fragment.HotelDetail.PioType == POI.TYPE.BAR || fragment.HotelDetail.PioType == POI.TYPE.THREE_D_BAR)
					{
						viewHolder.POIHeaderTitleDividerImageView.Visibility = ViewStates.Gone;
						viewHolder.Starslayout.Visibility = ViewStates.Gone;
						
						if (fragment.HotelDetail.PioType == POI.TYPE.BAR)
						{
							viewHolder.POIIconTwoImageView.Visibility = ViewStates.Gone;
							viewHolder.POIIconOneImageView.Visibility = ViewStates.Visible;
							
							viewHolder.POIIconOneImageView.SetImageResource(Resource.Drawable.ic_h_b);
						}
						else if (fragment.HotelDetail.PioType == POI.TYPE.THREE_D_BAR)
						{
							viewHolder.POIIconTwoImageView.Visibility = ViewStates.Visible;
							viewHolder.POIIconOneImageView.Visibility = ViewStates.Visible;
						
							viewHolder.POIIconOneImageView.SetImageResource(Resource.Drawable.ic_h_b);
							viewHolder.POIIconTwoImageView.SetImageResource(Resource.Drawable.ic_3d);
						}
					}
				}

				if (item.section_type == SECTION_TYPE.TAGS)
				{
					if (fragment.HotelDetail.PioType == POI.TYPE.HOTEL || fragment.HotelDetail.PioType == POI.TYPE.HOTELBAR)
					{
						
						viewHolder.POIHeaderTitleDividerImageView.Visibility = Android.Views.ViewStates.Visible;
						viewHolder.Starslayout.Visibility = Android.Views.ViewStates.Visible;

						if (fragment.HotelDetail.PioType == POI.TYPE.HOTEL)
						{
							viewHolder.POIIconTwoImageView.Visibility = Android.Views.ViewStates.Gone;
							viewHolder.POIIconOneImageView.Visibility = Android.Views.ViewStates.Visible;

							viewHolder.POIIconOneImageView.SetImageResource(Resource.Drawable.ic_h);
						}
						else if (fragment.HotelDetail.PioType == POI.TYPE.HOTELBAR)
						{
							viewHolder.POIIconTwoImageView.Visibility = Android.Views.ViewStates.Visible;
							viewHolder.POIIconOneImageView.Visibility = Android.Views.ViewStates.Visible;

							viewHolder.POIIconOneImageView.SetImageResource(Resource.Drawable.ic_h);
							viewHolder.POIIconTwoImageView.SetImageResource(Resource.Drawable.ic_b);
						}
					}
				}
			}
			else if (item.section_type == SECTION_TYPE.CONTACT || item.section_type == SECTION_TYPE.CONNECTION)
			{
				// CONTACT and CONNECTION headers show one section icon. The divider and stars are
				// made Invisible, which keeps their space in the layout, unlike the Gone used for
				// other sections.
				viewHolder.POIHeaderTitleDividerImageView.Visibility = Android.Views.ViewStates.Invisible;
				viewHolder.POIIconTwoImageView.Visibility = Android.Views.ViewStates.Gone;

				viewHolder.Starslayout.Visibility = Android.Views.ViewStates.Invisible;
				viewHolder.POIIconOneImageView.Visibility = Android.Views.ViewStates.Visible;
				
				if (item.section_type == SECTION_TYPE.CONTACT)
				{
					viewHolder.POIIconOneImageView.SetImageResource (Resource.Drawable.ic_contacts);
				}
				else if (item.section_type == SECTION_TYPE.CONNECTION)
				{
					viewHolder.POIIconOneImageView.SetImageResource (Resource.Drawable.ic_transportation);
				}
			}
			else
			{
				// Every other section hides both icons and the stars; only DETAILS also centres
				// the title and switches it to the bold font.
				viewHolder.POIHeaderTitleDividerImageView.Visibility = Android.Views.ViewStates.Invisible;
				viewHolder.Starslayout.Visibility = Android.Views.ViewStates.Gone;

				viewHolder.POIIconTwoImageView.Visibility = Android.Views.ViewStates.Gone;
				viewHolder.POIIconOneImageView.Visibility = Android.Views.ViewStates.Gone;

				if (item.section_type == SECTION_TYPE.DETAILS)
				{
					viewHolder.Headerlayout.SetGravity (GravityFlags.Center);
					viewHolder.POIHeaderTitleTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_BOLD;
				}
			}

			// The arrow shows only when every set bit of section_type lies within ICONLESS_SECTION
			// (bits 4 to 11). A value of 16 keeps the arrow, while 20 has bit 2 outside the mask and
			// hides it. Zero also passes the test, so it keeps the arrow.
			viewHolder.ArrowButton.Visibility = (((int)item.section_type & (int)SECTION_TYPE.ICONLESS_SECTION) != (int)item.section_type) ? ViewStates.Gone : ViewStates.Visible;
			// The arrow's checked state mirrors the group's expansion, so a recycled header never
			// keeps the state of the group it showed before.
			viewHolder.ArrowButton.Checked = isExpanded;

			return convertView;
		}

		/// <summary>
		/// Chooses a cell kind from the group's section type and, in one case, the child position.
		/// DETAILS children are pictures, and DESC, DESC_HB, OFFERS and PROGRAM use the image cell.
		/// RESERVE uses the button cell, as does the extra last child of CONNECTION: with 3 tags
		/// GetChildrenCount returns 4, and child 3 becomes the route button. SOCIALMEDIA yields the
		/// placeholder while loading or when there are no entries. Everything else is the plain
		/// two-text cell.
		/// </summary>
		public override int GetChildType (int groupPosition, int childPosition)
		{
			var item = fragment.HotelDetail.Details[groupPosition];
			if (item.section_type == SECTION_TYPE.DETAILS)
			{
				return (int)VIEW_TYPES.PICTURE_CELL;
			}
			else if (item.section_type == SECTION_TYPE.DESC 
			         || item.section_type == SECTION_TYPE.DESC_HB 
			         || item.section_type == SECTION_TYPE.OFFERS
			         || item.section_type == SECTION_TYPE.PROGRAM)
			{
				return (int)VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_IMAGE_CELL;
			}
			else if (item.section_type == SECTION_TYPE.RESERVE
			         || (item.section_type == SECTION_TYPE.CONNECTION && childPosition == GetChildrenCount(groupPosition)-1))
			{
				return (int)VIEW_TYPES.DEFAULT_BUTTON_TEXTVIEW_CELL;
			}
			else if (item.section_type == SECTION_TYPE.SOCIALMEDIA)
			{
				// GetChildView tests the same condition again, so the holder it casts to matches
				// the type chosen here as long as the fragment state does not change between the
				// two calls.
				if (SocialRealCount == 0 || fragment.IsSocialFeedLoading)
				{
					return (int)VIEW_TYPES.SOCIAL_CELL_EMPTY_LOADING;
				}
				return (int)VIEW_TYPES.SOCIAL_CELL;
			}
			
			return (int)VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_CELL;
		}

		
		/// <summary>
		/// Binds one child row. The tag pair comes from HotelBarTags for DESC_HB and
		/// OPENINGTIMES_HB and from Tags otherwise. For the extra rows past the end,
		/// ElementAtOrDefault yields a pair with a null key and value, which later branches use to
		/// recognise the address and route rows. A recycled view already holds the holder for its
		/// type, because Android offers only views whose type matches GetChildType. Otherwise the
		/// layout for the type is inflated and its holder built, with fonts and sizes fixed once at
		/// that point.
		/// </summary>
		public override View GetChildView (int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
			View v = convertView;
			
			VIEW_TYPES type = (VIEW_TYPES)GetChildType (groupPosition, childPosition);

			Detail detail = fragment.HotelDetail.Details[groupPosition];
			KeyValuePair<string,object> tag = (detail.section_type == SECTION_TYPE.DESC_HB ||
			                                   detail.section_type == SECTION_TYPE.OPENINGTIMES_HB )
				? detail.HotelBarTags.ElementAtOrDefault(childPosition)
				: detail.Tags.ElementAtOrDefault (childPosition);


			// one inflate
			if (v == null)
			{
				var inflater = fragment.Activity.LayoutInflater;
				
				int layoutId = 0;
				switch(type)
				{
				
				case VIEW_TYPES.SOCIAL_CELL_EMPTY_LOADING:
					layoutId = Resource.Layout.POI_SOCIAL_EMPTY_LOADING_CELL;
					break;
				case VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_CELL:
					layoutId = Resource.Layout.POI_DEFAULT_TWO_TEXTVIEW_CELL;
					break;
				case VIEW_TYPES.PICTURE_CELL:
					layoutId = Resource.Layout.POI_DETAILS_PICTURE_CELL;
					break;
				case VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_IMAGE_CELL:
					layoutId = Resource.Layout.POI_DETAILS_DEFAULT_TWO_TEXTVIEW_IMAGE_CELL;
					break;
				case VIEW_TYPES.DEFAULT_BUTTON_TEXTVIEW_CELL:
					layoutId = Resource.Layout.POI_DETAILS_DEFAULT_BUTTON_TEXTVIEW_CELL;
					break;
				case VIEW_TYPES.SOCIAL_CELL:
					layoutId = Resource.Layout.POI_DETAILS_SOCIAL_CELL;
					break;
					default:
						layoutId = Resource.Layout.POI_DETAILS_HEADER_CELL;
						break;
				}

				v = inflater.Inflate(layoutId, 
				            parent, 
				            false);

				AHolder vh = null;

				if (type == VIEW_TYPES.PICTURE_CELL)
				{
					vh = new PictureCellViewHolder (v);
				}
				else if (type == VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_IMAGE_CELL)
				{
					var imageCellHolder = new DefaultTwoTextViewImageCellViewHolder (v);
					
					imageCellHolder.POIVerTitleTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_BOLD;
					imageCellHolder.POIVerTitleTextView.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);
					
					imageCellHolder.POIVerDescriptionTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
					imageCellHolder.POIVerDescriptionTextView.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);

					vh = imageCellHolder;
				}
				else if (type == VIEW_TYPES.DEFAULT_BUTTON_TEXTVIEW_CELL)
				{
					var tmpviewholder = new DefaultButtonTextViewCellViewHolder (v);
					
					tmpviewholder.RouteReserveTitleTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
					tmpviewholder.RouteReserveTitleTextView.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);
					
					tmpviewholder.RouteReserveButton.SetTextSize (Android.Util.ComplexUnitType.Sp, 16.0f);	
					tmpviewholder.RouteReserveButton.Typeface = GlobalConstants.Font.HELVETICA_BOLD;	
					
					tmpviewholder.InfoTextView.Typeface = GlobalConstants.Font.HELVETICA_FONT;
					tmpviewholder.InfoTextView.SetTextSize (Android.Util.ComplexUnitType.Sp, 10.0f);

					vh = tmpviewholder;
				}
				else if (type == VIEW_TYPES.SOCIAL_CELL_EMPTY_LOADING)
				{
					// The object initializer sets Text on the view that TitleTextView looks up, so
					// the "no feed found" string from the global config is set once at inflation;
					// binding later only toggles its visibility against the progress bar.
					vh = new SocialEmptyLoadingViewHolder (v) {
						TitleTextView = { Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString(RenteTor.Strings.NO_FEED_FOUND) }
					};

				}
				else if (type == VIEW_TYPES.SOCIAL_CELL)
				{
					// The title, description and date styling is set only here at inflation;
					// binding later changes the texts and the icon only.
					var tmpviewholder = new SocialViewHolder (v) {
						TitleTextView = { Typeface=GlobalConstants.Font.RALDANO_TEXT_BOLD },
					};

					tmpviewholder.TitleTextView.SetTextColor (Android.Graphics.Color.White);
					tmpviewholder.TitleTextView.SetTextSize(Android.Util.ComplexUnitType.Sp,15.0f);

					tmpviewholder.DescTextView.Typeface=GlobalConstants.Font.RALDANO_TEXT_REGULAR;
					tmpviewholder.DescTextView.SetTextColor (Android.Graphics.Color.White);
					tmpviewholder.DescTextView.SetTextSize(Android.Util.ComplexUnitType.Sp, 15.0f);

					tmpviewholder.DateTextView.Typeface=GlobalConstants.Font.RALDANO_TEXT_REGULAR;
					tmpviewholder.DateTextView.SetTextColor(Android.Graphics.Color.White);
					tmpviewholder.DateTextView.SetTextSize(Android.Util.ComplexUnitType.Sp,10.0f);
					
					vh = tmpviewholder;
				}
				else if (type == VIEW_TYPES.DEFAULT_TWO_TEXTVIEW_CELL)
				{
					vh = new DefaultTwoTextViewCellViewHolder(v);
				}
				
				

				// The holder travels with the view, and every later bind of this view, including
				// after recycling, reads it back from Tag.
				v.Tag = vh;
			}
			
			// item specific processing
			if (detail.section_type == SECTION_TYPE.DETAILS && v.Tag is PictureCellViewHolder)
			{
				PictureCellViewHolder tmpviewholder = v.Tag as PictureCellViewHolder;
				// The DETAILS tag's value is the picture URL. The PicExt chain loads it into the
				// picture view, fitted to the view's size and centre-cropped.
				tmpviewholder.ImageUrl = tag.Value.ToString();

				PicExt.Default().Load(tmpviewholder.ImageUrl).Fit().CenterCrop().Into(tmpviewholder.PictureImageView);
			}
			else if (
				detail.section_type == SECTION_TYPE.OFFERS ||
				detail.section_type == SECTION_TYPE.DESC ||
				detail.section_type == SECTION_TYPE.DESC_HB ||
				detail.section_type == SECTION_TYPE.PROGRAM
				)
			{
				if (v.Tag is DefaultTwoTextViewImageCellViewHolder)
				{
					var tmpviewholder = v.Tag as DefaultTwoTextViewImageCellViewHolder;

					// DESC and DESC_HB rows show only the description, PROGRAM rows add the tag
					// key as the title, and OFFERS rows show title, text and picture from the
					// Offer object. Each branch sets every visibility because one recycled holder
					// may have served any of these sections.
					if (detail.section_type == SECTION_TYPE.DESC || detail.section_type == SECTION_TYPE.DESC_HB)
					{

						tmpviewholder.POIVerTitleTextView.Visibility = Android.Views.ViewStates.Gone;
						tmpviewholder.POIVerDescriptionTextView.Visibility = Android.Views.ViewStates.Visible;
						tmpviewholder.POICellImageViewContainer.Visibility = Android.Views.ViewStates.Gone;

						// Every "\x1a" character is removed before the text is shown; PROGRAM and
						// OFFERS text goes through the same removal.
						string desc = tag.Value.ToString ().Replace ("\x1a", string.Empty);
						tmpviewholder.POIVerDescriptionTextView.Text = desc;
					}
					else if (detail.section_type == SECTION_TYPE.PROGRAM)
					{
						tmpviewholder.POIVerTitleTextView.Visibility = Android.Views.ViewStates.Visible;
						tmpviewholder.POIVerDescriptionTextView.Visibility = Android.Views.ViewStates.Visible;
						tmpviewholder.POICellImageViewContainer.Visibility = Android.Views.ViewStates.Gone;

						tmpviewholder.POIVerTitleTextView.Text = tag.Key;

						string desc = tag.Value.ToString ().Replace ("\x1a", string.Empty);
						tmpviewholder.POIVerDescriptionTextView.Text = desc;
					}
					else if (detail.section_type == SECTION_TYPE.OFFERS)
					{
						// The tag value is used as an Offer; its img URL is loaded into the cell
						// image in the same way as the DETAILS picture.
						Offer offer = tag.Value as Offer;

						tmpviewholder.POICellImageViewContainer.Visibility = Android.Views.ViewStates.Visible;
						tmpviewholder.POIVerTitleTextView.Visibility = Android.Views.ViewStates.Visible;
						tmpviewholder.POIVerDescriptionTextView.Visibility = Android.Views.ViewStates.Visible;


						tmpviewholder.POIVerTitleTextView.Text = offer.title;

						string desc = offer.text.Replace("\x1a", string.Empty);
						tmpviewholder.POIVerDescriptionTextView.Text = desc;

						tmpviewholder.ImageUrl = offer.img;
						tmpviewholder.POICellImageView.Visibility = Android.Views.ViewStates.Visible;

						PicExt.Default().Load(tmpviewholder.ImageUrl).Fit().CenterCrop().Into(tmpviewholder.POICellImageView);
					}
					
					SetHolderBackground(tmpviewholder,childPosition);
					
				}
			}
			else if (
				detail.section_type == SECTION_TYPE.RESERVE || 
				(detail.section_type == SECTION_TYPE.CONNECTION && tag.Key == null && tag.Value == null)
				)
			{
				// Reached for RESERVE rows and for the last CONNECTION row, whose pair is empty
				// because that row lies one past the tags.
				if (v.Tag is DefaultButtonTextViewCellViewHolder)
				{
					var vh = v.Tag as DefaultButtonTextViewCellViewHolder;
					
					
					// Both handlers are detached first, because a recycled button may already have
					// served this row or the other kind of row. Removing a handler that was never
					// added has no effect, and without this step a click could run twice or run
					// the wrong action.
					vh.RouteReserveButton.Click -= 
						fragment.HandleRoutePressed;
					vh.RouteReserveButton.Click -= 
						fragment.HandleReservePressed;

					if (detail.section_type == SECTION_TYPE.RESERVE)
					{

						vh.RouteReserveTitleTextView.Visibility = Android.Views.ViewStates.Visible;
						
						// The three labels are looked up by key in the global config strings.
						vh.RouteReserveButton.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelReserveRoomButton");
						vh.RouteReserveTitleTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelReserveRoomTitle");
						vh.InfoTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelReserveInfo");

						// The reservation URL comes from the CONTACT section's "website" tag,
						// matched without regard to case. Without a CONTACT section or its Tags,
						// or when no tag matches, the default pair gives an empty URL.
						var contact = fragment.HotelDetail.Details.FirstOrDefault(dd=> dd.section_type == SECTION_TYPE.CONTACT);
						var website = contact == null || contact.Tags == null ? default(KeyValuePair<string, object>) : contact.Tags.FirstOrDefault(kvp=>Raldano.Common.Control.Tools.EqualsIgnoreCase(kvp.Key.ToString(),"website"));

						fragment.RoomReservationUrl = website.Value!=null? website.Value.ToString() : "";

						
						
						// The URL is stored before the handler is attached, and it is refreshed
						// every time a reservation row is bound.
						vh.RouteReserveButton.Click += 
							fragment.HandleReservePressed;
						

					}
					else if (detail.section_type == SECTION_TYPE.CONNECTION && tag.Key == null && tag.Value == null)
					{
						// The route row hides the title and shows only the button and the info
						// text.
						vh.RouteReserveTitleTextView.Visibility = ViewStates.Gone;
						vh.RouteReserveButton.Text = Raldano.Common.Control.AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelRoute");
						vh.InfoTextView.Text = Raldano.Common.Control.AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelInfo");
						
						vh.RouteReserveButton.Click += 
							fragment.HandleRoutePressed;
						

					}

					SetHolderBackground(vh,childPosition);
				}
				
			}
			else if (detail.section_type == SECTION_TYPE.SOCIALMEDIA)
			{
				// The placeholder shows the progress bar while loading and the "no feed" text
				// otherwise, never both.
				if (SocialRealCount == 0 || fragment.IsSocialFeedLoading)
				{
					var aholder = v.Tag as SocialEmptyLoadingViewHolder;
					aholder.ProgressView.Visibility = fragment.IsSocialFeedLoading ? ViewStates.Visible : ViewStates.Gone;
					aholder.TitleTextView.Visibility = !fragment.IsSocialFeedLoading ? ViewStates.Visible : ViewStates.Gone;
				}
				else
				{
					var tmpviewholder = v.Tag as SocialViewHolder;
					int fbcount = fragment.FacebookFeed != null && fragment.FacebookFeed.data != null ? fragment.FacebookFeed.data.Count : 0;
					
					
					// FacebookFeed posts come first, then Tweets. With 2 posts and 3 tweets, child
					// 1 is post 1 and child 4 is tweet 4 − 2 = 2.
					if (childPosition < fbcount)
					{
						var tmpfbitem = fragment.FacebookFeed.data[childPosition];
						tmpviewholder.TitleTextView.Text = tmpfbitem.from.name;
						// A post without a message falls back to its story.
						tmpviewholder.DescTextView.Text = tmpfbitem.message ?? tmpfbitem.story;
						// Only the part of created_time's text before the first space is shown;
						// tweet rows get an empty date.
						tmpviewholder.DateTextView.Text = tmpfbitem.created_time.ToString().Split (new[] { ' ' })[0];
						
						tmpviewholder.IconUrl = tmpfbitem.picture;
					}
					else
					{
						
						var tmptwitem = fragment.Tweets[childPosition-fbcount];
						tmpviewholder.TitleTextView.Text = tmptwitem.user_name;
						tmpviewholder.DescTextView.Text = tmptwitem.text;
						tmpviewholder.DateTextView.Text = "";
						
						tmpviewholder.IconUrl = tmptwitem.user_image;
					}

					// The icon URL of whichever entry was just bound is loaded into the row image,
					// fitted and centre-cropped.
					PicExt.Default().Load(tmpviewholder.IconUrl).Fit().CenterCrop().Into(tmpviewholder.ImageView);

					SetHolderBackground(tmpviewholder,childPosition);
				}
			}
			else if (
			    detail.section_type != SECTION_TYPE.SOCIALMEDIA 
			)
			{
				// Every section not handled above lands here, including CONTACT rows, CONNECTION
				// rows inside the tag list and any other section type, all using the plain
				// two-text holder.
				var tmpviewholder = v.Tag as DefaultTwoTextViewCellViewHolder;
				
				// Fonts and sizes are reapplied on every bind rather than at inflation; a TextSize
				// of 16 is in scaled pixels, the property's unit.
				tmpviewholder.POIHorTitleTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
				tmpviewholder.POIHorTitleTextView.TextSize = 16;
				
				tmpviewholder.POIHorDescriptionTextView.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
				tmpviewholder.POIHorDescriptionTextView.TextSize = 16;
				
				if (tag.Key != null && tag.Value != null)
				{
					
					tmpviewholder.POIHorTitleTextView.Text = tag.Key;
					tmpviewholder.POIHorDescriptionTextView.Text = tag.Value.ToString();
				}
				else if (tag.Key == null && tag.Value == null)
				{
					// The extra CONTACT row past its tags builds a three-line address from the
					// hotel's name, street and number, and postal code and city. Empty pairs in
					// other sections clear both texts.
					if (detail.section_type == SECTION_TYPE.CONTACT)
					{
						tmpviewholder.POIHorTitleTextView.Text = AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString("labelContactAddress");
						tmpviewholder.POIHorDescriptionTextView.Text = 
							fragment.HotelDetail.Name + "\n"
								+ fragment.HotelDetail.StreetName + " " + fragment.HotelDetail.StreetNumber + "\n" 
								+ fragment.HotelDetail.PostalCode + " " + fragment.HotelDetail.City;
							
					}
					else
					{
						tmpviewholder.POIHorTitleTextView.Text = "";
						tmpviewholder.POIHorDescriptionTextView.Text = "";
					}
				}

				SetHolderBackground(tmpviewholder,childPosition);

			}
			
			
			
			return v;
		}

		
		/// <summary>
		/// Alternates row backgrounds by child position within the group. Even positions (0, 2, …)
		/// get the blue cell drawable, and odd positions get resource 0, which removes any
		/// background a recycled view carried.
		/// </summary>
		private void SetHolderBackground(AHolder holder,int childPosition)
		{
			if (childPosition % 2 == 1)
			{
				holder.View.SetBackgroundResource(0);
			}
			else
			{
				holder.View.SetBackgroundResource(Resource.Drawable.raldano_list_blue_cell);
			}
		}

		/// <summary>
		/// Returns 0 without HotelDetail. A group with Tags counts them, adds one extra row for
		/// CONTACT (the address) and CONNECTION (the route), has exactly one row for RESERVE, and
		/// counts feed entries instead for SOCIALMEDIA. HotelBarTags are counted only when Tags is
		/// null and the section is DESC_HB or OPENINGTIMES_HB; any other group without Tags has no
		/// children.
		/// </summary>
		public override int GetChildrenCount (int groupPosition)
		{

			if (fragment.HotelDetail != null)
			{
				
				var item = fragment.HotelDetail.Details[groupPosition];
				
				if (item.Tags != null)
				{
				
					if (item.section_type == SECTION_TYPE.SOCIALMEDIA)
					{
						
						// (all tw + all fb)
						int fbcount = fragment.FacebookFeed != null && fragment.FacebookFeed.data != null ? fragment.FacebookFeed.data.Count : 0;
						int twcount = fragment.Tweets != null ? fragment.Tweets.Count : 0;

						// 1 if no data to be displayed, or while the feed loads
						return fragment.IsSocialFeedLoading ? 1 : System.Math.Max(fbcount + twcount, 1);
					}
					else if (
						item.section_type == SECTION_TYPE.CONTACT || 
						item.section_type == SECTION_TYPE.CONNECTION
						)
					{
						// The extra row has no tag, and GetChildView binds it from the empty pair:
						// the address for CONTACT and the route button for CONNECTION.
						return item.Tags.Count + 1;
					}
					else if (item.section_type == SECTION_TYPE.RESERVE)
					{

						return 1;
					}
					
					if (item.Tags == null)
						return 0;
					
					return item.Tags.Count;
					
				}
				else if (item.HotelBarTags != null)
				{
					if (
						item.section_type == SECTION_TYPE.DESC_HB 
						|| item.section_type == SECTION_TYPE.OPENINGTIMES_HB)
					{
						if (item.HotelBarTags == null)
							return 0;
						
						return item.HotelBarTags.Count;
					}
				}
				
				return 0;
			}
			
			return 0;
		}

		/// <summary>
		/// One group per Details entry; the count is 0 while the fragment, its HotelDetail or
		/// Details is null.
		/// </summary>
		public override int GroupCount
		{
			get {
				if (this.fragment != null && this.fragment.HotelDetail != null
					&& this.fragment.HotelDetail.Details != null)
					return this.fragment.HotelDetail.Details.Count;
				
				return 0;
			
			}
		}
		
		/// <summary>
		/// Total feed entries, ignoring the loading flag; GetChildType and GetChildView choose the
		/// placeholder when it is 0.
		/// </summary>
		int SocialRealCount
		{
			get
			{
				int fbcount = fragment.FacebookFeed != null && fragment.FacebookFeed.data != null ? fragment.FacebookFeed.data.Count : 0;
				int twcount = fragment.Tweets != null ? fragment.Tweets.Count : 0;
				return fbcount + twcount;
			}
		}
		
		public override void RegisterDataSetObserver (Android.Database.DataSetObserver observer)
		{
			base.RegisterDataSetObserver (observer);
		}


		/// <summary>
		/// No child or group objects are exposed, because binding reads the fragment directly;
		/// these return null and the ids are simply the positions.
		/// </summary>
		public override  Java.Lang.Object  GetChild (int groupPosition, int childPosition)
		{
			return null;
		}

		public override long GetChildId (int groupPosition, int childPosition)
		{
			return childPosition;
		}

		public override  Java.Lang.Object  GetGroup (int groupPosition)
		{
			return null;
		}

		public override long GetGroupId (int groupPosition)
		{
			return groupPosition;
		}

		/// <summary>
		/// Only rows of the CONTACT section can be selected; rows of every other section do not
		/// take part in list selection.
		/// </summary>
		public override bool IsChildSelectable (int groupPosition, int childPosition)
		{
			return fragment.HotelDetail != null && fragment.HotelDetail.Details[groupPosition].section_type == SECTION_TYPE.CONTACT;
		}

		
		/// <summary>
		/// Ids are positions, which shift when the data changes, so they are declared unstable.
		/// </summary>
		public override bool HasStableIds
		{ 
			get 
			{ 
				return false; 
			}
		}

		
		/// <summary>
		/// Disposes every cached floating header holder. The keys are copied to a list first
		/// because entries are reassigned inside the loop. The using captures each holder before
		/// its entry is set to null, and the holder is disposed when the using ends; a null entry
		/// is simply skipped.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			
			cachedGroupViews.Keys.ToList().ForEach(
				(int key) => {
					using (cachedGroupViews[key])
						cachedGroupViews[key] = null;
				}
			);
			

			base.Dispose(disposing);
		}
	}
}

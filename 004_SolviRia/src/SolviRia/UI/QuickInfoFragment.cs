/*
 * Shows a compact card for one point of interest: its type icons, name, address, distance and, for
 * hotel types, a star rating. OnCreateView inflates the layout and sets fonts once. Resume and
 * Refresh both redraw from the current poi, so callers set poi and distanceToLocation before
 * showing or refreshing the card. The close button raises QuickInfoClosed for the host to handle,
 * while the detail and background buttons both open the details screen for the same poi. Click
 * handlers are attached only between Resume and Pause, and OnDestroyView releases every view
 * field.
 */
using System;
using Android.OS;
using Android.Views;
using Raldano.Common.UI;
using RenteTor;
using Android.Widget;
using Android.Support.V4.App;
using Raldano.Common.Control;
using Android.Text;

namespace SolviRia.UI
{
    public class QuickInfoFragment : ResumableFragment
    {

        /// <summary>
        /// Root of the inflated layout; arrangeHeader does nothing while it is null, which is the
        /// case before OnCreateView and after OnDestroyView.
        /// </summary>
        View view;
        ImageButton detailButton;
        ImageButton closeButton;
        Button backgroundButton;
        /// <summary>
        /// Raised with true when the close button is tapped; the fragment does not remove itself
        /// here, so the subscriber decides what closing means.
        /// </summary>
        public event Action<bool> QuickInfoClosed;
		private const string POI_DETAIL_FRAGMENT_TAG = "poi_details_fragment";
        public POI poi { get; set;}

        private POIDetailsFragment POIDetailsFragment { get; set; }

        /// <summary>
        /// Preformatted text that setStrings copies as-is into the distance label; it is not
        /// computed from poi.
        /// </summary>
        public String distanceToLocation { get; set; }

        public QuickInfoFragment() : base(false)
        {
        }

        #region elements
        private ImageView firstImage;
        private ImageView secondImage;
        private ImageView thirdImage;

        private ImageView firstStar;
        private ImageView secondStar;
        private ImageView thirdStar;
        private ImageView fourthStar;
        private ImageView fifthStar;

        private TextView name;
        private TextView adresse;
        private TextView distance;
        private TextView hotelBar;
        private TextView barThreeDBar;

        private LinearLayout middleContainer;
        private LinearLayout thirdImageContainer;
        private LinearLayout starsContainer;
        private LinearLayout barContainer;

        #endregion

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

    public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
        Bundle savedInstanceState)
    {
			// attachToRoot is false because the fragment manager adds the returned view to the
			// container itself.
			view = inflater.Inflate (Resource.Layout.QuickInfo, container, false);

       detailButton = view.FindViewById<ImageButton>(Resource.Id.btnDetail);
		name = view.FindViewById<TextView>(Resource.Id.txtPoiQuickInfoName);
		adresse = view.FindViewById<TextView>(Resource.Id.txtPoiQuickInfoAdress);
		distance = view.FindViewById<TextView>(Resource.Id.txtPoiQuickInfoDistance);

		hotelBar = view.FindViewById<TextView> (Resource.Id.txtHotelBar);
		barThreeDBar = view.FindViewById<TextView>(Resource.Id.txtBarThreeDBar);

		firstImage = view.FindViewById<ImageView>(Resource.Id.imgItemQuickInfoHeader);
		secondImage = view.FindViewById<ImageView>(Resource.Id.imgItemQuickInfoHeader4);
		thirdImage = view.FindViewById<ImageView>(Resource.Id.imgItemQuickInfoHeader5);

		firstStar = view.FindViewById<ImageView>(Resource.Id.imgItemFirstStar);
		secondStar = view.FindViewById<ImageView>(Resource.Id.imgItemSecondStar);
		thirdStar = view.FindViewById<ImageView>(Resource.Id.imgItemThirdStar);
		fourthStar = view.FindViewById<ImageView>(Resource.Id.imgItemFourthStar);
		fifthStar = view.FindViewById<ImageView>(Resource.Id.imgItemFifthStar);

		closeButton = view.FindViewById<ImageButton>(Resource.Id.btnPoiQuickInfoClose);


		detailButton = view.FindViewById<ImageButton>(Resource.Id.btnDetail);
		backgroundButton = view.FindViewById<Button> (Resource.Id.btnBackground);
		middleContainer = view.FindViewById<LinearLayout> (Resource.Id.layoutItemQuickInfoHeader);
		thirdImageContainer = view.FindViewById<LinearLayout> (Resource.Id.layoutItemQuickInfoHeader5);
		starsContainer = view.FindViewById<LinearLayout> (Resource.Id.layout_stars);
		barContainer = view.FindViewById<LinearLayout> (Resource.Id.layoutBar);

		// Sizes are in scaled pixels, so the user's font-size setting enlarges them.
		name.Typeface = GlobalConstants.Font.RALDANO_TEXT_BOLD;
		name.SetTextSize (Android.Util.ComplexUnitType.Sp, 15);

		adresse.SetTextSize (Android.Util.ComplexUnitType.Sp, 15);

		distance.SetTextSize (Android.Util.ComplexUnitType.Sp, 15);

		distance.Typeface = barThreeDBar.Typeface = adresse.Typeface = hotelBar.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;

		hotelBar.SetTextSize (Android.Util.ComplexUnitType.Sp, 14);
		barThreeDBar.SetTextSize (Android.Util.ComplexUnitType.Sp, 14);

		view.Visibility = ViewStates.Visible;

        return view;
    }

    protected override void Resume()
    {
        // The layout is redrawn on every resume, so a poi assigned while the fragment was paused
        // is shown.
        this.arrangeHeader();
        this.setStrings();

        // Each += here is matched by a -= in Pause; without that pairing every resume would add
        // another subscription, and one tap would fire the handler several times.
        this.closeButton.Click += HandleCloseButtonClick;
        this.detailButton.Click += HandleDetailButtonClick;
		// Tapping anywhere on the card background does the same as the detail button.
		this.backgroundButton.Click += HandleDetailButtonClick;
    }

    protected override void Pause()
    {
        this.closeButton.Click -= HandleCloseButtonClick;
		this.detailButton.Click -= HandleDetailButtonClick;
		this.backgroundButton.Click -= HandleDetailButtonClick;
    }

    #region public API

    public override void Refresh()
    {
        this.arrangeHeader();
        this.setStrings();
    }

    public override void TrackPageVisit()
    {

    }

    #endregion

		#region event handling

		void HandleDetailButtonClick(object sender, EventArgs e)
		{
			// The details fragment is fetched once and kept; later clicks reuse it and only swap
			// its PoiItem to the poi shown now.
			if (POIDetailsFragment == null) {
				POIDetailsFragment = POIDetailsFragment.Instance;
			}

			POIDetailsFragment.PoiItem = this.poi;

			var frag = this.GetNavigationFragment ();
			// Navigation happens only when a navigation fragment is found; otherwise the click
			// just updates PoiItem.
			if (frag) {
				frag.NavigateToNextFragment (POIDetailsFragment, POI_DETAIL_FRAGMENT_TAG);
			}
		}

		void HandleCloseButtonClick(object sender, EventArgs e)
		{
			// The null check keeps the raise from throwing when nobody has subscribed.
			if (QuickInfoClosed != null) {
				QuickInfoClosed (true);
			}
		}

        #endregion
	#region helpers
	#region view management
	/// <summary>
	/// Arranges the header. Sets the icon and the text on the overlay.
	/// </summary>
		void arrangeHeader()
		{
			if (view != null) {
				// With no poi there is nothing to show, so the fragment removes itself;
				// CommitAllowingStateLoss lets this run even after the activity saved its state.
				if (this.poi == null) {
					var transaction = this.FragmentManager.BeginTransaction ();
					transaction.Remove (this);
					transaction.CommitAllowingStateLoss ();
					return;
				}

				// Every branch sets the visibility of the views it relies on, because Refresh
				// reuses the same card for pois of other types, and views shown for the previous
				// type would otherwise stay. Example: a BAR hides secondImage, while a THREE_D_BAR
				// shows it with the 3D icon beside the bar icon.
				if (poi.PioType == POI.TYPE.BAR) {
					firstImage.SetImageResource (Resource.Drawable.barIcon);
					middleContainer.Visibility = ViewStates.Gone;
					secondImage.Visibility = ViewStates.Gone;
					barContainer.Visibility = ViewStates.Visible;
					barThreeDBar.Text = "Raldano Bar";
				} else if (poi.PioType == POI.TYPE.THREE_D_BAR) {
					firstImage.SetImageResource (Resource.Drawable.barIcon);
					secondImage.SetImageResource (Resource.Drawable.threeDBarIcon);
					secondImage.Visibility = ViewStates.Visible;
					middleContainer.Visibility = ViewStates.Gone;
					barContainer.Visibility = ViewStates.Visible;
					barThreeDBar.Text = "3D Bar";
				} else if (poi.PioType == POI.TYPE.HOTEL) {
					firstImage.SetImageResource (Resource.Drawable.hotelIcon);
					middleContainer.Visibility = ViewStates.Visible;
					this.showStarRating ();
					secondImage.Visibility = ViewStates.Gone;
					thirdImageContainer.Visibility = ViewStates.Gone;
					barContainer.Visibility = ViewStates.Gone;
					hotelBar.Text = "Hotel";
				} else {

					// Any type other than the three above lands here and is shown as a hotel bar:
					// hotel icon, stars and the third image container.
					firstImage.SetImageResource (Resource.Drawable.hotelIcon);
					thirdImageContainer.Visibility = ViewStates.Visible;
					middleContainer.Visibility = ViewStates.Visible;
					starsContainer.Visibility = ViewStates.Visible;
					barContainer.Visibility = ViewStates.Gone;
					this.showStarRating ();
					secondImage.Visibility = ViewStates.Gone;
					hotelBar.Text = "Hotelbar";

				}
			}
		}

		/// <summary>
		/// Sets the header strings, according to the current POI.
		/// </summary>
		void setStrings()
		{
			// Checks the Fragment's View rather than the view field; both are null once the view
			// is destroyed.
			if (this.poi != null && View != null) {

				name.Text = this.poi.Name;
				// Builds two lines, street first and then place; e.g. Streetname "A", Streetnumber
				// "5", PostalCode "1000" and City "B" give "A 5\n1000 B". Null parts become empty
				// strings through concatenation.
				adresse.Text = this.poi.Streetname+ " " + this.poi.Streetnumber + "\n" + this.poi.PostalCode + " " + this.poi.City;
				distance.Text = this.distanceToLocation;
			}
		}

		/// <summary>
		/// Sets the star image on the first Rating stars, in order, and clears the others, so a
		/// higher rating shown earlier does not stay visible.
		/// </summary>
		private void showStarRating()
		{
			ImageView[] stars = {
				firstStar,
				secondStar,
				thirdStar,
				fourthStar,
				fifthStar
			};
			for (int i = 0; i < stars.Length; i++) {
				// Example: Rating 3 puts stars at indices 0, 1 and 2 and clears 3 and 4; a rating
				// of 5 or more fills all five, and 0 or less fills none.
				stars [i].SetImageResource (i < this.poi.Rating ? Resource.Drawable.star : 0);
			}
		}

		#endregion

		#endregion

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			// UIUtils.ClearAndDispose handles the views before the fields below drop their
			// references.
			UIUtils.ClearAndDispose (view, detailButton, closeButton, backgroundButton,
				firstImage, secondImage, thirdImage, firstStar, secondStar, thirdStar,
				fourthStar, fifthStar, name, adresse, distance, hotelBar, 
				middleContainer, thirdImageContainer, starsContainer);
			
			// Nulling the fields lets the destroyed views be collected while the fragment instance
			// may live on, and it makes arrangeHeader skip its work until a new view is created.
			detailButton = closeButton = null;

			name = adresse = distance = hotelBar = null;
			middleContainer = thirdImageContainer = null;
			starsContainer = null;
			backgroundButton = null;
			firstImage = secondImage = thirdImage = firstStar = secondStar 
				= thirdStar = fourthStar = fifthStar = null;

			view = null;
		}
}
}

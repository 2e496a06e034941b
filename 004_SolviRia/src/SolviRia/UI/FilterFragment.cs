/*
 * Shows four toggle buttons that together form a POI.TYPE flag set and reports each change through
 * FilterSelected. The constructor stores the starting set, OnCreateView builds the buttons and
 * pushes that set into them, and Resume and Pause attach and detach the one shared CheckedChange
 * handler. Each toggle flips its flag in filters, so filters matches the buttons only while every
 * change passes through that handler or through SetCurrentFilter, which overwrites filters at its
 * end.
 */
using System;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using MoreLinq;
using Raldano.Common;
using Raldano.Common.Control;
using Raldano.Common.UI;
using RenteTor;

namespace SolviRia.UI
{
    public class FilterFragment : ResumableFragment
    {
        View view;
        /// <summary>
        /// Bitmask of the selected POI types; flipped by XOR in HandleCheckedChange and overwritten
        /// by the Filters setter and SetCurrentFilter.
        /// </summary>
        POI.TYPE filters;

        ToggleButton filterBarButton;
        ToggleButton filterHotelBarButton;
        ToggleButton filter3DBarButton;
        ToggleButton filterHotelButton;

        public event Action<POI.TYPE> FilterSelected;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Constructor that takes a JNI handle, for the Xamarin runtime; filters keeps its default
        /// value here.
        /// </summary>
        public FilterFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        /// <summary>
        /// Only stores the starting filter, because the buttons do not exist yet; OnCreateView
        /// applies it to them.
        /// </summary>
        public FilterFragment(POI.TYPE defType = POI.TYPE.NONE) : base(false)
        {
            filters = defType;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.FilterControl, container, false);

            filterBarButton = view.FindViewById<ToggleButton>(Resource.Id.FilterBarButton);
            filterHotelBarButton = view.FindViewById<ToggleButton>(Resource.Id.FilterHotelBarButton);
            filter3DBarButton = view.FindViewById<ToggleButton>(Resource.Id.Filter3DBarButton);
            filterHotelButton = view.FindViewById<ToggleButton>(Resource.Id.FilterHotelButton);

            StringsSettings strings=AppLogic.Instance.GetModule<ConfigParser>(AppLogic.MODULE.CONFIG_GLOBAL).GetStrings();

            filterBarButton.TextOn = filterBarButton.TextOff = strings.GetString("filterRaldanoBar");
            filterHotelBarButton.TextOn = filterHotelBarButton.TextOff = strings.GetString("filterHotelBar");
            filter3DBarButton.TextOn = filter3DBarButton.TextOff = strings.GetString("filterThreeDBar");
            filterHotelButton.TextOn = filterHotelButton.TextOff = strings.GetString("filterHotel");

            filter3DBarButton.Typeface = filterHotelButton.Typeface = filterHotelBarButton.Typeface = filterBarButton.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;

            // Runs the setter with the stored value to check the matching buttons; listeners are
            // attached only in Resume, so this raises no FilterSelected.
            Filters = Filters;
            return view;
        }

        /// <summary>
        /// A button is checked only when its whole flag is set in the value, e.g. BAR|HOTEL checks
        /// the bar and hotel buttons and clears the other two.
        /// </summary>
        public POI.TYPE Filters
        {
            get { return filters; }
            private set { 
                filterBarButton.Checked = (value & POI.TYPE.BAR) == POI.TYPE.BAR;
                filterHotelBarButton.Checked = (value & POI.TYPE.HOTELBAR) == POI.TYPE.HOTELBAR;
                filter3DBarButton.Checked = (value & POI.TYPE.THREE_D_BAR) == POI.TYPE.THREE_D_BAR;
                filterHotelButton.Checked = (value & POI.TYPE.HOTEL) == POI.TYPE.HOTEL;
                filters = value;
            }
        }

        /// <summary>
        /// Flips the sender's flag rather than reading the button's state, e.g. with filters at
        /// BAR|HOTEL, unchecking the hotel button leaves BAR. FilterSelected is then raised with
        /// the new set, also for a sender that matches no button, which leaves filters unchanged.
        /// </summary>
        void HandleCheckedChange(object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			//UPDATE
			if (sender == filterBarButton) {
				filters ^= POI.TYPE.BAR;
			} else if (sender == filterHotelButton) {
				filters ^= POI.TYPE.HOTEL;
			} else if(sender == filterHotelBarButton) {
				filters ^= POI.TYPE.HOTELBAR;
			} else if(sender == filter3DBarButton) {
				filters ^= POI.TYPE.THREE_D_BAR;
			}

			if (FilterSelected!=null)
				FilterSelected(filters);
		}

        //OVERRIDE: called from the lifecycle methods to wire up listeners, close resource, etc ...
        protected override void Resume()
        {
            // Skipped before OnCreateView and after OnDestroyView, when view is null and the
            // buttons are gone.
            if (view != null)
            {
				filterBarButton.CheckedChange += HandleCheckedChange;
				filterHotelBarButton.CheckedChange += HandleCheckedChange;
				filter3DBarButton.CheckedChange += HandleCheckedChange;
				filterHotelButton.CheckedChange += HandleCheckedChange;
            }
        }

        //OVERRIDE: called from the lifecycle methods to wire up listeners, close resource, etc ...
        protected override void Pause()
        {
            if (view != null)
            {
				filterBarButton.CheckedChange -= HandleCheckedChange;
				filterHotelBarButton.CheckedChange -= HandleCheckedChange;
				filter3DBarButton.CheckedChange -= HandleCheckedChange;
				filterHotelButton.CheckedChange -= HandleCheckedChange;
            }
        }

        //OVERRIDE
        public override void Refresh()
        {
        }

        //OVERRIDE
        public override void TrackPageVisit()
        {
        }

        /// <summary>
        /// Changing Checked while the listeners are attached raises CheckedChange, so each changed
        /// button flips its flag in filters and raises FilterSelected once; filters then takes the
        /// given value, also while the listeners are detached.
        /// </summary>
        public void SetCurrentFilter(POI.TYPE selectedFilter)
        {
            // Only the bar button is tested for null; all four are assigned in OnCreateView and
            // cleared together in OnDestroyView.
            if (this.filterBarButton != null)
            {
                if ((selectedFilter & POI.TYPE.BAR) == POI.TYPE.BAR)
                    filterBarButton.Checked = true;
                else
                    filterBarButton.Checked = false;

                if ((selectedFilter & POI.TYPE.HOTELBAR) == POI.TYPE.HOTELBAR)
                    filterHotelBarButton.Checked = true;
                else
                    filterHotelBarButton.Checked = false;
                
                if ((selectedFilter & POI.TYPE.THREE_D_BAR) == POI.TYPE.THREE_D_BAR)
                    filter3DBarButton.Checked = true;
                else
                    filter3DBarButton.Checked = false;

                if ((selectedFilter & POI.TYPE.HOTEL) == POI.TYPE.HOTEL)
                    filterHotelButton.Checked = true;
                else
                    filterHotelButton.Checked = false;

                filters = selectedFilter;
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            UIUtils.ClearAndDispose(view, filterBarButton, filter3DBarButton, filterHotelBarButton, filterHotelButton);
            view = null;
            filterBarButton = null;
            filter3DBarButton = null;
            filterHotelBarButton = null;
            filterHotelButton = null;
            // Clears every FilterSelected subscriber, so listeners must subscribe again after a
            // new view is created.
            FilterSelected = null;
        }
    }
}

/*
 * Shows the live filter categories as a list with one checked row, reports the user's pick through
 * FilterSelected, and then pops itself off the fragment back stack. The nested adapter reads
 * CurrentFilters and CurrentFilterIndex directly from the fragment on every redraw, so these two
 * properties are the shared state, and NotifyDataSetChanged is called after each change to them.
 * Resume subscribes the click handlers and posts a refresh that loads the categories
 * asynchronously. Pause removes those handlers, so each Resume must be paired with a Pause or taps
 * would be handled twice. Each row keeps its child views and category in a wrapper stored in its
 * Tag, and ItemSelected reads that wrapper back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Webkit;
using Android.Widget;

using Raldano.Common.UI;
using Raldano.Common.Control;

namespace SolviRia.UI
{
	public class LiveFilterFragment : ResumableFragment
	{
		private View view;
		private ListView LiveFilterFragmentListView { get; set; }
		private ImageButton FilterCloseButton { get; set; }
		
		private TextView HeaderTextView { get; set; }

		public IList<FilterCategory> CurrentFilters { get; set; }
		/// <summary>
		/// Position of the checked row, where 0 is the first category and is reported to listeners
		/// as null (no filter).
		/// </summary>
		public int CurrentFilterIndex { get; set; }

		private ListView ListView { get; set; }

		public event Action<FilterCategory> FilterSelected;
		
		public LiveFilterFragment () : base(false)
		{
			this.DoTrack = true;
		}

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.LiveFilterFragmentSelection, container, false);							
			
			FilterCloseButton = view.FindViewById<ImageButton>(Resource.Id.CloseFilterLayoutImageButton);
			
			HeaderTextView = view.FindViewById<TextView>(Resource.Id.FilterFragmentHeaderTextView);
			
			ListView = view.FindViewById<ListView>(Resource.Id.LiveFilterFragmentListView);
			// The adapter holds this fragment and reads its state on each call, so the list stays
			// empty until ListRefresh assigns CurrentFilters.
			ListView.Adapter = new LiveFilterAdapter(this);


			return view;
		}

		/// <summary>
		/// The tapped category comes from the row's Tag wrapper rather than e.Position, and its
		/// position is looked up again in the current list.
		/// </summary>
		private void ItemSelected(object sender, AdapterView.ItemClickEventArgs e)
		{
			var itemView = e.View;
			
			if(itemView != null && itemView.Tag != null){
				var itemTag = itemView.Tag;
								
				if(itemTag is LiveFilterWrapper){
			
					var viewItemWrapper = itemTag as LiveFilterWrapper;
					
					var filterIndex = CurrentFilters.IndexOf(viewItemWrapper.FilterCategory);			
					
					if(this.FilterSelected != null){	
						
						// The adapter checks the row whose position equals CurrentFilterIndex, and IndexOf
						// returns -1 when the tapped category is no longer in the list, which leaves no
						// row checked.
						this.CurrentFilterIndex = filterIndex;
						
						// The first row means no filter, so tapping it sends null; tapping the
						// third row gives index 2 and sends that category.
						if(filterIndex == 0){
							this.FilterSelected(null);
						} else {
							this.FilterSelected(viewItemWrapper.FilterCategory);
						}						
				 											
						(ListView.Adapter as BaseAdapter).NotifyDataSetChanged();				
					}				
				}
			}
			
			
			// Runs even when there is no listener or the tag was not a wrapper; in those cases
			// CurrentFilterIndex is left unchanged.
			CloseFragment();		
		}		

		private void CloseFragment ()
		{
			this.FragmentManager.PopBackStack ();
		}

		private void CloseClicked (object sender, EventArgs e)
		{
			CloseFragment ();
		}
		
		/// <summary>
		/// After this, the next refresh shows the default header label and no row is checked until
		/// categories reload.
		/// </summary>
		public void Reset(){
			CurrentFilters = null;
			CurrentFilterIndex = 0;
		}

		protected override void Resume ()
		{
			// Pause removes an equal delegate, which works because delegate equality compares the
			// target and the method, not the instance.
			FilterCloseButton.Click += new EventHandler (CloseClicked);
			
			ListView.ItemClick += ItemSelected;
			
			// Posting defers the reload through the view's message queue, so it runs on the UI
			// thread after Resume returns.
			this.View.Post(new Action(Refresh));

		}


		protected override void Pause ()
		{
			FilterCloseButton.Click -= new EventHandler (CloseClicked);
			
			ListView.ItemClick -= ItemSelected;
			
		}


		public override void Refresh ()
		{
			ListRefresh();
		}


		public override void TrackPageVisit ()
		{
			// The page name "liveplaner::filter" splits into two parts, and the loop starts at 1,
			// so the pairs are site.pagename=filter and section.level1=filter.
			if(IsVisible){
				const string appName = "liveplaner";
				const string appSection = "filter";
				string omniPageName = appName + "::" + appSection;
				var omniStrings = omniPageName.Split(new string[]{"::"},StringSplitOptions.RemoveEmptyEntries).ToList();		
				
				var omniValues = new List<string>(){
					"site.pagename", appSection
				};
				
				for(int i = 1; i < omniStrings.Count; i++){
					omniValues.Add(string.Format("section.level{0}",i));
					omniValues.Add(omniStrings[i]);
				}
				
				OmnitureHelper.TrackState(omniPageName, omniValues.ToArray<object>());
			}						
		}


		private async void ListRefresh()
		{
			var strings = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			
			// The header is set from the previous list before the reload; after Reset, or when that
			// list (a failed or shorter reload) no longer holds CurrentFilterIndex, the default label is shown.
			this.HeaderTextView.Text = CurrentFilterIndex > 0 && CurrentFilters != null && CurrentFilterIndex < CurrentFilters.Count ? CurrentFilters[CurrentFilterIndex].Name : strings.GetString("labelFilterDialog"); 
			
			// Because the await starts on the UI thread, it resumes there. The whole list is
			// replaced, and a null result leaves the adapter with zero rows.
			CurrentFilters = await AppLogic.Instance.GetModule<LiveLoader> (AppLogic.MODULE.LIVE_LOADER).GetLiveCategoriesAsync ();
			
			Console.WriteLine("Number of filters #{0}",CurrentFilters!=null?CurrentFilters.Count:0);
			
			(ListView.Adapter as LiveFilterAdapter).NotifyDataSetChanged();
		}

		public class LiveFilterAdapter : BaseAdapter<FilterCategory>
		{
			private LiveFilterFragment liveFilterFragment;
			
			public LiveFilterAdapter (LiveFilterFragment liveFilterFragment)
			{
				this.liveFilterFragment = liveFilterFragment;
			}
			
			protected override void Dispose (bool disposing)
			{
				base.Dispose (disposing);
				
				this.liveFilterFragment = null;
			}


			/// <summary>
			/// Returns 0 before the first load or after Reset, so the ListView can be drawn with no
			/// data.
			/// </summary>
			public override int Count {
				get {
					if(liveFilterFragment.CurrentFilters == null){
						return 0;
					}
					return liveFilterFragment.CurrentFilters.Count;
				}
			}

			public override long GetItemId (int position)
			{
				// The id is the category's hash code widened to long, so two categories with equal
				// hashes share an id.
				return this[position].GetHashCode ();
			}

			public override FilterCategory this [int position] {
				get {
					return liveFilterFragment.CurrentFilters[position];
				}
			}

			public override View GetView (int position, View row, ViewGroup parent)
			{
				
				LiveFilterWrapper liveFilterWrapper = null;
				
				// Recycled rows keep values from their previous position, so every property set
				// below must be assigned on each call.
				if(row == null){
					row = liveFilterFragment.Activity.LayoutInflater.Inflate(Resource.Layout.LiveFilterSelectionContentLayoutItem, parent, false);
					
					liveFilterWrapper = new LiveFilterWrapper(row);
					
					row.Tag = liveFilterWrapper;
				} else {
					liveFilterWrapper = row.Tag as LiveFilterWrapper;
				}

			
				// Even rows get a dark translucent color with alpha 216, and odd rows are set
				// transparent to clear a color left from recycling.
				row.SetBackgroundColor(position % 2 == 0 ? Color.Argb(216,35,42,49) : Color.Transparent);
				
				liveFilterWrapper.RadioButtonView.Checked = (position) == this.liveFilterFragment.CurrentFilterIndex; 
				
				liveFilterWrapper.FilterCategory = this[position];
				
				liveFilterWrapper.FilterTextView.Text = liveFilterWrapper.FilterCategory.Name;
				
				return row;
			}
		}

		/// <summary>
		/// Looks up the row's radio button and text view on first access and caches them. It also
		/// carries the category bound by GetView, which ItemSelected reads back.
		/// </summary>
		public class LiveFilterWrapper : Java.Lang.Object
		{
			View outer;
			
			public FilterCategory FilterCategory { get; set; }
			
			private RadioButton RadioButton { get; set; }
			private TextView TextView { get; set; }

			public LiveFilterWrapper (View outer)
			{
				this.outer = outer;
			}
			
			
			protected override void Dispose (bool disposing)
			{
				base.Dispose (disposing);
				
				UIUtils.ClearAndDispose(this.RadioButton);
				
				this.RadioButton = null;
				
				this.outer = null;
			}
			
			public RadioButton RadioButtonView {
				get{
					if(RadioButton == null){
						RadioButton = outer.FindViewById<RadioButton>(Resource.Id.LiveFilterButtonRadioButton);
					}
					return RadioButton;
				}
			}
			
			public TextView FilterTextView {
				get{
					if(TextView == null){
						TextView = outer.FindViewById<TextView>(Resource.Id.LiveFilterButtonTextView);
					}
					return TextView;
				}
			}
		}
	}
}

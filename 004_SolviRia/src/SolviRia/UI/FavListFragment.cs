/*
 * Lists the user's favourites in two stacked, collapsible sections, a live planner list and a
 * points-of-interest list, with a type filter above them; each is a child fragment in its own
 * container. The child fragments are built once in the constructor, added when the view is created
 * and removed when it is destroyed, so the same instances are reused each time the view is
 * rebuilt. Resume hooks up the favourite-change, expand-toggle and filter events, and Pause
 * unhooks them. Each of those paths ends in DoFavListLayout, which sets container visibility and
 * heights from the favourite counts and the state of the two sections' expand buttons.
 */
using Android.App;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Raldano.Common.UI;
using Raldano.Common.Control;
using System.Collections.Generic;
using RenteTor;
using System;
using System.Linq;
using Android.Graphics.Drawables;

namespace SolviRia.UI
{
		public class FavListFragment : NavigationFragment
		{
						private View view;
						private FrameLayout favLiveContainer;
						private FrameLayout favPoiContainer;
						private RelativeLayout emptyContainer;
						private FrameLayout filterContainer;
						private ProgressBar loadingProgressBar;

						private TextView NoFavsTitleLabel { get; set; }

						private TextView  EmptyTitle { get; set; }
						private TextView  EmptyContent { get; set; }

						const string LIVE_FAV_FRAGMENT = "live_fav_fragment";
						const string POI_FAV_FRAGMENT = "poi_fav_fragment";
						const string FILTER_FRAGMENT = "fav_filter_fragment";

						/// <summary>
						/// Stays true until the first DoFavListLayout pass that finds favourites;
						/// while it is true, Resume does not restore saved expand states and the
						/// layout itself decides which section opens.
						/// </summary>
						private bool FirstTimeOpen { get; set; }
				private LivePlannerFragment LivePlannerFragment { get; set; }
				private BarsHotelsListFragment BarsHotelsListFragment { get; set; }

				private FilterFragment FilterFragment { get; set; }

						/// <summary>
						/// Child fragments are created here rather than in OnCreateView, so their
						/// state and the chosen filter outlive a view rebuild.
						/// </summary>
						public FavListFragment () : base (true)
						{
								LivePlannerFragment = new LivePlannerFragment(true);
								BarsHotelsListFragment = new BarsHotelsListFragment (true);
				FilterFragment = new FilterFragment(POI.TYPE.ALL);
								FirstTimeOpen = true;
						}

						public override void OnCreate (Bundle savedInstanceState)
						{
								base.OnCreate (savedInstanceState);
						}

						public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
						{
								view = inflater.Inflate (Resource.Layout.Fav_List, container, false);
				NoFavsTitleLabel = view.FindViewById<TextView> (Resource.Id.noFavoritesHeaderLabel);
								EmptyTitle = view.FindViewById<TextView> (Resource.Id.NoFavsTitleLabel);
								EmptyContent = view.FindViewById<TextView> (Resource.Id.NoFavsTextLabel);
								filterContainer = view.FindViewById<FrameLayout> (Resource.Id.filter_container);
								loadingProgressBar = view.FindViewById<ProgressBar> (Resource.Id.loadingProgressBar2);

								NoFavsTitleLabel.Text = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings().GetString ("labelFavEventsHeader");
								// The empty-state title joins the info and hint strings with a
								// blank line between them.
								EmptyTitle.Text = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ().GetString ("labelNoFavsInfo") + "\n\n" +  AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ().GetString ("labelNoFavsHint");
								EmptyContent.Text = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ().GetString ("labelNoFavsDescription");
								NoFavsTitleLabel.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
								NoFavsTitleLabel.SetTextSize (Android.Util.ComplexUnitType.Dip, 17);
								EmptyContent.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
								EmptyContent.TextSize = NoFavsTitleLabel.TextSize = 17f;
								EmptyTitle.Typeface = GlobalConstants.Font.RALDANO_TEXT_MEDIUM;
								EmptyTitle.SetTextSize (Android.Util.ComplexUnitType.Dip, 17);
								NoFavsTitleLabel.SetTextSize (Android.Util.ComplexUnitType.Dip, 17);
				favLiveContainer = view.FindViewById<FrameLayout> (Resource.Id.fav_live_container);
								favPoiContainer = view.FindViewById<FrameLayout> (Resource.Id.fav_atms_container);
								emptyContainer = view.FindViewById<RelativeLayout> (Resource.Id.emptyListContainer);

								// Attaches the three children to their containers under fixed
								// tags; CommitAllowingStateLoss lets the commit go through even
								// after the activity has saved its state.
								Android.Support.V4.App.FragmentTransaction fragmentTx = this.FragmentManager.BeginTransaction ();
								fragmentTx.Add(Resource.Id.fav_live_container, LivePlannerFragment,LIVE_FAV_FRAGMENT);
								fragmentTx.Add(Resource.Id.fav_atms_container, BarsHotelsListFragment,POI_FAV_FRAGMENT);
								fragmentTx.Add(Resource.Id.filter_container, FilterFragment,FILTER_FRAGMENT);
								fragmentTx.CommitAllowingStateLoss ();

								(Activity as MainActivity).BackEnabled = false;

								return view;
						}

						/// <summary>
						/// Runs the steps below in order: it installs the menu callbacks and event
						/// handlers, resumes the children, then posts a layout pass, a refresh and
						/// a position update to run after the view is laid out.
						/// </summary>
						protected override void Resume ()
						{
								(Activity as MainActivity).CreateMenu = HandleMenuCreate;
								(Activity as MainActivity).MenuOptionClick = HandleMenuOptionClick;
								Activity.InvalidateOptionsMenu ();
								(Activity as MainActivity).BackButtonShown = true;

								// Paired with the unsubscribe in Pause; without it, every resume
								// would add one more handler.
								Favourites.Instance.Changed += HandleFavsChanged;

								BarsHotelsListFragment.CheckedChange = HandlePOICheckedChange;
								LivePlannerFragment.CheckedChange = HandleFavCheckedChange;

				FilterFragment.FilterSelected += HandleFilterSelected;

								BarsHotelsListFragment.TriggerResume ();
								LivePlannerFragment.TriggerResume ();

				// Waits until after layout so View.Height is known. On later opens it puts back
				// the expand states saved in Pause before working out the sizes, then re-enables
				// back navigation, which OnCreateView turned off.
				this.View.Post (() => {
					if (View != null) {
						if (!FirstTimeOpen) {
							BarsHotelsListFragment.ExpandCollapseButton.Checked = PoisFavsChecked;
							LivePlannerFragment.ExpandButton.Checked = LiveFavsChecked;
							BarsHotelsListFragment.View.SetBackgroundDrawable(null);
							LivePlannerFragment.View.SetBackgroundDrawable(null);
						}
					
						DoFavListLayout ();
					}
					(Activity as MainActivity).BackEnabled = true;
				});
				
								// Refresh() posts once more, so the data reload starts one queue
								// pass after the layout above.
								this.View.Post (Refresh);

								// If the position lookup throws a SystemException, the message is
								// only logged and the POI list keeps its last position.
								this.View.Post (async () => {
										if (View != null && BarsHotelsListFragment != null) {
												try {
														GeoCoordinate pos = await GeoCoordinate.CurrentPosAsync ();
														BarsHotelsListFragment.UpdatePosition (pos);
												} 
												catch (SystemException) {
														Console.WriteLine ("NO POSITION CAN BE RETREIVED !");
												}
										}
								});
						}

		/// <summary>
		/// Reloads the POI section for the chosen types, then resizes the sections, because the
		/// list height may have changed.
		/// </summary>
		async void HandleFilterSelected (POI.TYPE types)
		{
			if(BarsHotelsListFragment != null) {
				await BarsHotelsListFragment.RefreshAsync (types);
			}
			DoFavListLayout ();
		}


		/// <summary>
		/// Records which section's expand toggle fired last; DoFavListLayout uses it when both
		/// sections are open and do not fit.
		/// </summary>
		enum LAST_CLICKED {
						POIS = 1,
						LIVE = 2,
						NONE = 0
				}

				/// <summary>
				/// Stays NONE until a toggle fires; with NONE, the overflow case collapses the live
				/// section.
				/// </summary>
				LAST_CLICKED LastClicked { get; set; }

				/// <summary>
				/// Expand states captured in Pause and restored in the first posted action of
				/// Resume.
				/// </summary>
				private bool LiveFavsChecked { get; set; }
				private bool PoisFavsChecked { get; set; }
						
						/// <summary>
						/// Undoes each subscription Resume made and saves the two expand states
						/// before the view can be torn down.
						/// </summary>
						protected override void Pause ()
						{
								BarsHotelsListFragment.TriggerPause ();
								LivePlannerFragment.TriggerPause ();
								LiveFavsChecked = LivePlannerFragment.ExpandButton.Checked;
								PoisFavsChecked = BarsHotelsListFragment.ExpandCollapseButton.Checked;
								(Activity as MainActivity).CreateMenu = null;
								(Activity as MainActivity).MenuOptionClick = null;
								Favourites.Instance.Changed -= HandleFavsChanged;

								BarsHotelsListFragment.CheckedChange = null;
								LivePlannerFragment.CheckedChange = null;

				FilterFragment.FilterSelected -= HandleFilterSelected;
						}

						public override void TrackPageVisit ()
						{
								string pageName = "favorites";
								OmnitureHelper.TrackState (pageName, new object[] {
										"site.pagename", pageName,
										"favs_pois.nr", Favourites.Instance.PoiCount,
										"favs_live.nr", Favourites.Instance.LiveCount }
								);
						}

						/// <summary>
						/// Marks the POI section as the user's latest choice so that an overflow
						/// keeps it open.
						/// </summary>
						private void HandlePOICheckedChange (bool isChecked)
						{
								LastClicked = LAST_CLICKED.POIS;
								DoFavListLayout ();
						}
		
						private void HandleFavCheckedChange (bool isChecked)
						{
								LastClicked = LAST_CLICKED.LIVE;
								DoFavListLayout ();
						}
						
						private void HandleFavsChanged ()
						{
				Refresh (false);
						}

						/// <summary>
						/// Defers the reload to the view's message queue and always passes
						/// forced=false.
						/// </summary>
						public override void Refresh ()
						{
								View.Post (() => {
										Refresh (false);
								});
						}

						/// <summary>
						/// Returns at once if the view is gone. It reloads the live list, then the
						/// POI list with the current filter, one after the other, and resizes
						/// afterwards.
						/// </summary>
						public async void Refresh (bool forced)
						{
								if (View == null) {
										return;
								}
			if (LivePlannerFragment != null)
				await LivePlannerFragment.RefreshAsync (forced);

			if (BarsHotelsListFragment != null)
				await BarsHotelsListFragment.RefreshAsync (FilterFragment.Filters);

			DoFavListLayout ();
					}

						
						/// <summary>
						/// Lays out the screen from the shared favourite counts and the two expand
						/// buttons; it is called after every refresh, toggle and filter change.
						/// </summary>
						private void DoFavListLayout ()
						{
				if (View == null) {
					return;
				}
				int total = Favourites.Instance.TotalNrOfFavs ();
				int nrPOIS = Favourites.Instance.PoiCount;


				loadingProgressBar.Visibility = ViewStates.Gone;
				// With zero favourites, only the empty-state panel shows; both lists are hidden
				// but still take up space.
				emptyContainer.Visibility = total == 0 ? ViewStates.Visible : ViewStates.Invisible;
								favLiveContainer.Visibility = favPoiContainer.Visibility = total > 0 ? ViewStates.Visible : ViewStates.Invisible;
				// The filter uses Gone, unlike the lists, so the empty panel can take its space.
				filterContainer.Visibility = total > 0 ? ViewStates.Visible : ViewStates.Gone;
				
				// Sizes are set only when favourites exist and both children have built their
				// expand buttons.
				if (total > 0 && LivePlannerFragment.ExpandButton != null && BarsHotelsListFragment.ExpandCollapseButton != null) {
					int collapsedHeight = UIUtils.ToDip(40f, View);
					int rest = UIUtils.ToDip(80, View);

					var poiContainerParams = favPoiContainer.LayoutParameters;
					var liveContainerParams = favLiveContainer.LayoutParameters;

					// Space for an expanded section is the view height minus the fixed reserve and
					// one collapsed header; for a 1000 px view where ToDip gives 80 and 160, it is
					// 1000 - 160 - 80 = 760.
					int availableHeight = (View.Height - rest - collapsedHeight);

					// The first layout with favourites opens the POI section if any POI favourites
					// exist, and otherwise the live section; the other section shrinks to a
					// header.
					if (FirstTimeOpen) {
						FirstTimeOpen = false;
						if (nrPOIS > 0) {
							// favs pois
							BarsHotelsListFragment.ExpandCollapseButton.Checked = true;
							LivePlannerFragment.ExpandButton.Checked = false;

							poiContainerParams.Height = System.Math.Min (availableHeight, BarsHotelsListFragment.GetOverallHeight ());
							liveContainerParams.Height = collapsedHeight;
						} else {
							//favs live
							BarsHotelsListFragment.ExpandCollapseButton.Checked = false;
							LivePlannerFragment.ExpandButton.Checked = true;

							poiContainerParams.Height = collapsedHeight;
							liveContainerParams.Height = System.Math.Min (availableHeight, LivePlannerFragment.GetOverallHeight ());
						}
					} else {

						int poisNeeded = BarsHotelsListFragment.GetOverallHeight ();
						int liveNeeded = LivePlannerFragment.GetOverallHeight ();
						if (BarsHotelsListFragment.ExpandCollapseButton.Checked && LivePlannerFragment.ExpandButton.Checked) {
							// Both stay open only if their combined height is strictly below the
							// available space: 300 + 400 against 760 leaves 60 and fits, while an
							// exact fit does not.
							if (availableHeight - poisNeeded - liveNeeded > 0) {
								// split in the middle
								poiContainerParams.Height = BarsHotelsListFragment.GetOverallHeight ();
								liveContainerParams.Height = LivePlannerFragment.GetOverallHeight ();
							} else {
								// revert to LAST_CLICKED check: it means that now the list is not enough
								if (LastClicked == LAST_CLICKED.LIVE) {
									BarsHotelsListFragment.ExpandCollapseButton.Checked = false;
								} else {
									LivePlannerFragment.ExpandButton.Checked = false;
								}
							}
						} else if (BarsHotelsListFragment.ExpandCollapseButton.Checked) {
							poiContainerParams.Height = Math.Min (availableHeight, BarsHotelsListFragment.GetOverallHeight ());
							liveContainerParams.Height = collapsedHeight;
						} else if (LivePlannerFragment.ExpandButton.Checked) {
							poiContainerParams.Height = collapsedHeight;
							liveContainerParams.Height = Math.Min (availableHeight, LivePlannerFragment.GetOverallHeight ());
						} else {
							poiContainerParams.Height = collapsedHeight;
							liveContainerParams.Height = collapsedHeight;
						}
					}

					// Assigning the parameters back is what makes the new heights take effect.
					favPoiContainer.LayoutParameters = poiContainerParams;
					favLiveContainer.LayoutParameters = liveContainerParams;

					// manage route button at the bottom
					var routeButton = BarsHotelsListFragment.RouteButton;
					var routeMask = BarsHotelsListFragment.maskImageView;
					// The route button and its mask show only when the POI section holds at least
					// one POI.
					routeButton.Visibility = routeMask.Visibility = BarsHotelsListFragment.CurrentPois != null && BarsHotelsListFragment.CurrentPois.Count > 0 ? ViewStates.Visible : ViewStates.Gone;
					View.RequestLayout ();
					// The route button is pinned to the bottom of the POI container with no
					// margin, so it follows that container's height; the using block releases the
					// managed wrapper of the parameters.
					using (var lp = BarsHotelsListFragment.RouteButton.LayoutParameters as RelativeLayout.LayoutParams) {
							lp.BottomMargin = 0;
							lp.AddRule (LayoutRules.AlignBottom, favPoiContainer.Id);
							BarsHotelsListFragment.RouteButton.LayoutParameters = lp;
					}
				}	
		}	
			
			private Android.Views.IMenu HandleMenuCreate (Android.Views.IMenu menu)
			{
				Activity.MenuInflater.Inflate (Resource.Menu.FavsListMenu, menu);
				return menu;
			}

			private bool HandleMenuOptionClick (int itemId)
			{
				return true;
			}

			/// <summary>
			/// Removes the child fragments so the next OnCreateView can add the same instances
			/// again, then disposes the views and clears the references to them.
			/// </summary>
			public override void OnDestroyView ()
			{
				Android.Support.V4.App.FragmentTransaction fragmentTx = this.FragmentManager.BeginTransaction ();

				fragmentTx.Remove(this.LivePlannerFragment);
				fragmentTx.Remove (this.BarsHotelsListFragment);
				fragmentTx.Remove (this.FilterFragment);
				fragmentTx.CommitAllowingStateLoss ();

				base.OnDestroyView ();

				UIUtils.ClearAndDispose (EmptyTitle, EmptyContent, NoFavsTitleLabel, favPoiContainer, favLiveContainer, filterContainer, loadingProgressBar, view);
				EmptyTitle = null; EmptyContent = null; NoFavsTitleLabel = null; favPoiContainer = null; favLiveContainer = null; view = null;
				filterContainer = null; loadingProgressBar = null;
			}
		}
}

/*
 * Shows a fixed list of legal pages with the app version underneath; tapping an entry opens a
 * single shared web fragment set to the matching page type. The item click handler is attached in
 * Resume and detached in Pause, and the views and adapter are disposed when the view is destroyed.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Text;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Content;
using Android.Locations;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using RenteTor;
using Raldano.Common.UI;
using Raldano.Common.Control;
using Android.Graphics.Drawables;
using Android.Support.V4.View;
using Android.Net;

namespace SolviRia.UI
{
		public class InfoListFragment : NavigationFragment
		{
				private ViewGroup view;
				public ListView infoList;
				private TextView versionLabel;
				private WebViewFragment webFragment;
				private Android.Support.V4.App.Fragment lastFragment;

				const string AGB_FRAGMENT_TAG = "agb_fragment";
				const string WEB_FRAGMENT_TAG = "web_view_fragment";

		    /// <summary>
		    /// The order matters: positions 0, 1 and 2 map to the terms, data protection and
		    /// imprint pages in HandleListItemClick.
		    /// </summary>
		    public string[] info_menu_list_items = new string[] {
						"Nutzungsbedingungen (EULA)",
						"Datenschutz",
						"Impressum"
			    };

				private ArrayAdapter<string> adapter { get; set; }

				public InfoListFragment () : base (true)
						{

						}

						public override void OnCreate (Bundle savedInstanceState)
						{
								base.OnCreate (savedInstanceState);
						}

						public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
						{

								view = inflater.Inflate (Resource.Layout.InfoListFragment, container, false) as ViewGroup;
								adapter = new ArrayAdapter<String> (view.Context, Resource.Layout.general_list_item1, Resource.Id.title, info_menu_list_items);
								infoList = view.FindViewById<ListView> (Resource.Id.infoList);

								infoList.Adapter = adapter;
								versionLabel = view.FindViewById<TextView> (Resource.Id.versionLabel);
								String version = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).AppVersion;
								versionLabel.Text = "Version: " + version;
								versionLabel.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;
								versionLabel.SetTextSize (Android.Util.ComplexUnitType.Dip, 10);

								return view;
						}

						protected override void Resume ()
						{
								(Activity as MainActivity).BackButtonShown = true;
								// Attached on each resume and removed in Pause, so only one
								// handler is active at a time.
								infoList.ItemClick += HandleListItemClick;
						}

						protected override void Pause ()
						{
								infoList.ItemClick -= HandleListItemClick;
						}

						public override void Refresh ()
						{
								(Activity as MainActivity).CreateMenu = null;
						}

						public override void TrackPageVisit ()
						{
								string pageName = "info";
								OmnitureHelper.TrackState (pageName, new object[] {
										"site.pagename", pageName
								});
						}

						void HandleListItemClick (object sender, AdapterView.ItemClickEventArgs e)
						{
								int clickedPos = e.Position;

								// The web fragment is created on the first tap and reused for
								// later taps; only its page type changes.
								if (webFragment == null)
										webFragment = new WebViewFragment();

								if (lastFragment == null)
									this.NavigateToNextFragment (webFragment, WEB_FRAGMENT_TAG);
								else
									this.NavigateToNextFragment (webFragment, WEB_FRAGMENT_TAG);

								// Maps the tapped position to a page: 0 gives AGB, 1 gives
								// DATA_PROTECTION and any other position gives IMPRINT. It is set
								// just after the navigation call.
								webFragment.currentType = clickedPos == 1 ? WebViewFragment.VIEW_TYPE.DATA_PROTECTION
										: clickedPos == 0 ? WebViewFragment.VIEW_TYPE.AGB
										: WebViewFragment.VIEW_TYPE.IMPRINT;

								lastFragment = webFragment;
						}

						/// <summary>
						/// Disposes the inflated view, the list, the adapter and the label and
						/// clears their fields; the web fragment is kept for the next view.
						/// </summary>
						public override void OnDestroyView ()
						{
								base.OnDestroyView ();

								UIUtils.ClearAndDispose (view, infoList, adapter, versionLabel);
								view = null;
								infoList = null;
								adapter = null;
								versionLabel = null;
						}
		}
}

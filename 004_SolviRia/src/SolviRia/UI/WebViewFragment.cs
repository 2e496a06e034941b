using System;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Raldano.Common;
using Raldano.Common.Control;
using Raldano.Common.UI;
using RenteTor;

namespace SolviRia.UI
{
	/// <summary>
	/// Shows one of the legal texts the config links to (terms, privacy or imprint) under its
	/// header. The instance is reused: callers push it and then set currentType.
	/// </summary>
	public class WebViewFragment : NavigationFragment
	{
		/// <summary>
		/// PRIVACY and DATA_PROTECTION both name the privacy text.
		/// </summary>
		public enum VIEW_TYPE
		{
			AGB,
			IMPRINT,
			DATA_PROTECTION,
			PRIVACY
		}

		ViewGroup view;
		TextView headerTextView;
		WebView webView;

		VIEW_TYPE type;

		/// <summary>
		/// Set after the push as well: a page already on screen then shows the new text.
		/// </summary>
		public VIEW_TYPE currentType {
			get { return type; }
			set {
				type = value;
				if (view != null)
					ShowText ();
			}
		}

		public WebViewFragment () : base (true)
		{
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.web_view_fragment, container, false) as ViewGroup;
			headerTextView = view.FindViewById<TextView> (Resource.Id.web_view_header);
			webView = view.FindViewById<WebView> (Resource.Id.webView1);

			headerTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
			ShowText ();

			return view;
		}

		void ShowText ()
		{
			var strings = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			var cache = AppLogic.Instance.GetModule<ICache> (AppLogic.MODULE.CACHE);

			SettingsContent content;
			switch (type) {
			case VIEW_TYPE.AGB:
				headerTextView.Text = strings.GetString (Strings.INFO_VIEW_AGB);
				content = cache.GetEULA ();
				break;
			case VIEW_TYPE.IMPRINT:
				headerTextView.Text = strings.GetString (Strings.INFO_VIEW_IMPRESSUM);
				content = cache.GetImprint ();
				break;
			default:
				headerTextView.Text = strings.GetString (Strings.INFO_VIEW_PRIVACY);
				content = cache.GetPrivacy ();
				break;
			}

			// The texts are loaded at start-up; until they are in, the page stays empty.
			webView.LoadData (content != null ? content.Body : "", "text/html; charset=utf-8", "utf-8");
		}

		protected override void Resume ()
		{
			(this.Activity as MainActivity).BackButtonShown = true;
		}

		protected override void Pause ()
		{
		}

		public override void Refresh ()
		{
			ShowText ();
		}

		public override void TrackPageVisit ()
		{
			string pageName = type == VIEW_TYPE.AGB ? "agb" : type == VIEW_TYPE.IMPRINT ? "imprint" : "privacy";
			OmnitureHelper.TrackState (pageName, new object[] {
				"site.pagename", pageName
			});
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			UIUtils.ClearAndDispose (view, headerTextView, webView);
			view = null;
			headerTextView = null;
			webView = null;
		}
	}
}

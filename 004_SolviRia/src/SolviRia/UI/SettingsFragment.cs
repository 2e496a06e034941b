/*
 * Builds the settings page: a toggle for the user's tracking opt-out and a button that removes all
 * favourites after a two-button alert confirms it. OnCreateView inflates the layout and fills
 * labels and fonts once per view. Resume copies the current opt-out and favourites count into the
 * widgets before attaching handlers, and Pause detaches them. The removal runs asynchronously and
 * refreshes the page only if its view still exists. OnDestroyView disposes the widgets and nulls
 * the fields, which is what the async handler checks.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using Raldano.Common.Control;
using Raldano.Common.UI;
using RenteTor;

namespace SolviRia.UI
{
	/// <summary>
	/// Settings: the user's tracking opt-out, kept in the local settings, and removing all
	/// favourites, after a confirmation.
	/// </summary>
	public class SettingsFragment : NavigationFragment
	{
		ViewGroup view;
		TextView headerTextView;
		TextView trackingLabel;
		ToggleButton trackingSwitch;
		TextView favLabel;
		Button favButton;
		TextView favHint;

		public SettingsFragment () : base (true)
		{
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.settings, container, false) as ViewGroup;
			headerTextView = view.FindViewById<TextView> (Resource.Id.settings_header);
			trackingLabel = view.FindViewById<TextView> (Resource.Id.settings_tracking_label);
			trackingSwitch = view.FindViewById<ToggleButton> (Resource.Id.settings_tracking_switch);
			favLabel = view.FindViewById<TextView> (Resource.Id.settings_fav_label);
			favButton = view.FindViewById<Button> (Resource.Id.settings_fav_button);
			favHint = view.FindViewById<TextView> (Resource.Id.settings_fav_hint);

			var strings = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			headerTextView.Text = strings.GetString (Strings.SETTINGS_TITLE);
			trackingLabel.Text = strings.GetString (Strings.NO_TRACKING_LABEL);
			favLabel.Text = strings.GetString (Strings.SETTINGS_REMOVE_FAVS_LABEL);
			favHint.Text = strings.GetString (Strings.NO_FAVS_SETTINGS_LABEL);

			headerTextView.Typeface = GlobalConstants.Font.HELVETICA_BOLD;
			trackingLabel.Typeface = favLabel.Typeface = favHint.Typeface = GlobalConstants.Font.RALDANO_TEXT_REGULAR;

			return view;
		}

		/// <summary>
		/// Handlers are attached here and detached in Pause.
		/// </summary>
		protected override void Resume ()
		{
			(this.Activity as MainActivity).BackButtonShown = true;

			// The switch is set before its handler is attached, so syncing it to the stored value
			// doesn't write that value back through HandleTrackingCheckedChange.
			trackingSwitch.Checked = AppLogic.Instance.IsTrackingDisabledByUser;
			ShowFavs ();

			// Pause removes exactly these subscriptions; without that, each later Resume would add
			// another and a single toggle or tap would run the handler several times.
			trackingSwitch.CheckedChange += HandleTrackingCheckedChange;
			favButton.Click += HandleFavButtonClick;
		}

		protected override void Pause ()
		{
			trackingSwitch.CheckedChange -= HandleTrackingCheckedChange;
			favButton.Click -= HandleFavButtonClick;
		}

		public override void Refresh ()
		{
			ShowFavs ();
		}

		public override void TrackPageVisit ()
		{
			string pageName = "settings";
			OmnitureHelper.TrackState (pageName, new object[] {
				"site.pagename", pageName
			});
		}

		/// <summary>
		/// The remove button is offered only while there are favourites; otherwise the hint says
		/// there are none.
		/// </summary>
		void ShowFavs ()
		{
			// With 0 favourites the label and button are Gone and the hint shows; with 3 it is the
			// reverse.
			bool hasFavs = Favourites.Instance.TotalNrOfFavs () > 0;
			favLabel.Visibility = favButton.Visibility = hasFavs ? ViewStates.Visible : ViewStates.Gone;
			favHint.Visibility = hasFavs ? ViewStates.Gone : ViewStates.Visible;
		}

		void HandleTrackingCheckedChange (object sender, CompoundButton.CheckedChangeEventArgs e)
		{
			// A checked switch means tracking is disabled, so IsChecked is stored as-is rather
			// than negated.
			AppLogic.Instance.IsTrackingDisabledByUser = e.IsChecked;
		}

		void HandleFavButtonClick (object sender, EventArgs e)
		{
			// The first button cancels, the second removes.
			var strings = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).GetStrings ();
			// The alert has two buttons and stays cancelable, so back or a tap beside it closes it
			// without raising Accepted and nothing is removed.
			var alert = new AlertFragment (true);
			alert.header = strings.GetString (Strings.ALERT_VIEW_REMOVE_FAVE_HEADER);
			alert.message = strings.GetString (Strings.ALERT_VIEW_REMOVE_FAVS_TEXT);
			alert.cancelButtonText = strings.GetString (Strings.ALERT_VIEW_REMOVE_FAVS_FIRST_BUTTON);
			alert.okButtonText = strings.GetString (Strings.ALERT_VIEW_REMOVE_FAVE_SECOND_BUTTON);
			// A new alert is built on every click, so each one carries its own single
			// subscription.
			alert.Accepted += HandleRemoveFavsAccepted;
			alert.Show ();
		}

		/// <summary>
		/// Removes every saved favourite, venues and live events, also those no listing shows any more.
		/// </summary>
		async void HandleRemoveFavsAccepted (bool accepted)
		{
			if (!accepted)
				return;

			// The user may leave the page while this awaits, which destroys the view.
			await Favourites.Instance.RemoveAllAsync ();

			// OnDestroyView nulls view, so this check keeps ShowFavs from touching disposed
			// widgets after the page is gone.
			if (view != null)
				ShowFavs ();
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			UIUtils.ClearAndDispose (view, headerTextView, trackingLabel, trackingSwitch, favLabel, favButton, favHint);
			// Clearing the fields after disposal is what lets HandleRemoveFavsAccepted detect a
			// destroyed view.
			view = null;
			headerTextView = null;
			trackingLabel = null;
			trackingSwitch = null;
			favLabel = null;
			favButton = null;
			favHint = null;
		}
	}
}

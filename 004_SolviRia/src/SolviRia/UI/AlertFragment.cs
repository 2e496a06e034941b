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
	/// The app's alert: a header, a message, an optional image and one or two buttons, shown over the
	/// current activity. OK raises Accepted(true), the second button Accepted(false); closing it any
	/// other way raises nothing. While it shows, MainActivity's back only closes it.
	/// </summary>
	public class AlertFragment : Android.Support.V4.App.DialogFragment
	{
		const string ALERT_FRAGMENT_TAG = "alert_fragment";

		/// <summary>
		/// The alert shown last, until it closes.
		/// </summary>
		public static AlertFragment CurrentAlertFragment { get; private set; }

		public string header { get; set; }
		public string message { get; set; }
		public string okButtonText { get; set; }
		public string cancelButtonText { get; set; }

		/// <summary>
		/// A drawable shown above the message; 0 for none.
		/// </summary>
		public int ImageID { get; set; }

		public event Action<bool> Accepted;

		private bool TwoButtons { get; set; }

		View view;
		Button okButton;
		Button cancelButton;

		/// <summary>
		/// twoButtons adds the second button next to OK; a cancelable alert also closes on back or a
		/// tap beside it.
		/// </summary>
		public AlertFragment (bool twoButtons, bool cancelable = true)
		{
			TwoButtons = twoButtons;
			Cancelable = cancelable;
		}

		public void Show ()
		{
			Show (AppLogic.Instance.CurrentActivity.SupportFragmentManager, ALERT_FRAGMENT_TAG);

			CurrentAlertFragment = this;
			var mainActivity = AppLogic.Instance.CurrentActivity as MainActivity;
			if (mainActivity != null)
				mainActivity.BackEnabled = false;
		}

		/// <summary>
		/// Closes the alert without an answer, also after the activity has saved its state.
		/// </summary>
		public void ForceClose ()
		{
			DismissAllowingStateLoss ();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			view = inflater.Inflate (Resource.Layout.alert_view, container, false);

			var strings = AppLogic.Instance.GetModule<ConfigParser> (AppLogic.MODULE.CONFIG_GLOBAL).Strings;

			var headerTextView = view.FindViewById<TextView> (Resource.Id.alert_header);
			headerTextView.Text = header;
			headerTextView.Visibility = string.IsNullOrEmpty (header) ? ViewStates.Gone : ViewStates.Visible;
			view.FindViewById<TextView> (Resource.Id.alert_text).Text = message;

			var imageView = view.FindViewById<ImageView> (Resource.Id.alert_image);
			if (ImageID != 0)
				imageView.SetImageResource (ImageID);
			imageView.Visibility = ImageID != 0 ? ViewStates.Visible : ViewStates.Gone;

			okButton = view.FindViewById<Button> (Resource.Id.alert_ok_button);
			okButton.Text = okButtonText ?? strings.GetString (Strings.ALERT_VIEW_OK_BUTTON_TEXT);
			okButton.Click += HandleOkButtonClick;

			cancelButton = view.FindViewById<Button> (Resource.Id.alert_cancel_button);
			cancelButton.Text = cancelButtonText ?? strings.GetString (Strings.ALERT_VIEW_CANCEL_BUTTON_TEXT);
			cancelButton.Visibility = TwoButtons ? ViewStates.Visible : ViewStates.Gone;
			cancelButton.Click += HandleCancelButtonClick;

			return view;
		}

		void HandleOkButtonClick (object sender, EventArgs e)
		{
			Answer (true);
		}

		void HandleCancelButtonClick (object sender, EventArgs e)
		{
			Answer (false);
		}

		/// <summary>
		/// The alert closes first, then the answer goes out, so a handler may show the next alert or
		/// open a screen.
		/// </summary>
		void Answer (bool accepted)
		{
			Dismiss ();
			if (Accepted != null)
				Accepted (accepted);
		}

		/// <summary>
		/// Every way of closing ends here: back is given back to MainActivity once the current alert
		/// is gone.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();

			okButton.Click -= HandleOkButtonClick;
			cancelButton.Click -= HandleCancelButtonClick;

			if (CurrentAlertFragment == this) {
				CurrentAlertFragment = null;
				var mainActivity = this.Activity as MainActivity;
				if (mainActivity != null)
					mainActivity.BackEnabled = true;
			}

			UIUtils.ClearAndDispose (view, okButton, cancelButton);
			view = null;
			okButton = null;
			cancelButton = null;
		}
	}
}

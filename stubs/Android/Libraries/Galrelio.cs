// Stand-in for the Galrelio ad SDK's Java classes (com.galrelio.android.library), which the binding in
// 005_Com calls through JNI: a plain stand-in of the ad service, with no network. loadAd builds the ad
// element from its arguments and answers the handler on the main thread; open prints the intent the
// device would send.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace com.galrelio.android.library.ui
{
	public abstract class SASAdView
	{
		const string ClickUrl = "http://ad.galrelio.example/click?siteid={0}&pageid={1}&formatid={2}";

		readonly Context context;

		/// <summary>The ad last loaded; null until one comes.</summary>
		public model.SASAdElement mAdElement;

		protected SASAdView (Context context)
		{
			this.context = context;
		}

		/// <summary>Serves any positive site and format id with a page id; others fail.</summary>
		public void loadAd (int siteId, string pageId, int formatId, bool master, string target, object handler)
		{
			Looper.MainLooper.Post (() => {
				if (siteId <= 0 || formatId <= 0 || string.IsNullOrEmpty (pageId)) {
					var error = new Java.Lang.Exception (string.Format ("No ad for site {0}, page {1}, format {2}.", siteId, pageId, formatId));
					JNIEnv.CallVirtual (handler, "adLoadingFailed", "(Ljava/lang/Exception;)V", error);
					return;
				}
				mAdElement = new model.SASAdElement (string.Format (ClickUrl, siteId, System.Uri.EscapeDataString (pageId), formatId));
				JNIEnv.CallVirtual (handler, "adLoadingCompleted", "(Lcom/galrelio/android/library/model/SASAdElement;)V", mAdElement);
			});
		}

		public void open (string url)
		{
			context.StartActivity (new Intent (Intent.ActionView, Android.Net.Uri.Parse (url)));
		}
	}
}

namespace com.galrelio.android.library
{
	public class SASBannerView : ui.SASAdView
	{
		public SASBannerView (Context context) : base (context)
		{
		}

		public SASBannerView (Context context, Android.Util.IAttributeSet attrs) : base (context)
		{
		}
	}
}

namespace com.galrelio.android.library.model
{
	public class SASAdElement
	{
		readonly string clickUrl;

		public SASAdElement (string clickUrl)
		{
			this.clickUrl = clickUrl;
		}

		public string getClickUrl ()
		{
			return clickUrl;
		}
	}
}

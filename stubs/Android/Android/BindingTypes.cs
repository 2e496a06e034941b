// Stand-in for the Android and Java classes that the ad SDK binding (005_Com) names and nothing else
// uses: its web and video views' bases, media player listeners and JSON objects.
using System;

namespace Android.Webkit
{
	public class WebView : Android.Views.ViewGroup
	{
		protected WebView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Widget
{
	public class VideoView : Android.Views.View
	{
		protected VideoView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }
	}
}

namespace Android.Media
{
	public class MediaPlayer : Java.Lang.Object
	{
		public interface IOnCompletionListener : Android.Runtime.IJavaObject
		{
		}

		public interface IOnErrorListener : Android.Runtime.IJavaObject
		{
		}

		public interface IOnPreparedListener : Android.Runtime.IJavaObject
		{
		}
	}
}

namespace Org.Json
{
	public class JSONObject : Java.Lang.Object
	{
	}
}

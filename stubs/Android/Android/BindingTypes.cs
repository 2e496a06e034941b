// Stand-in for the Android and Java classes that the ad SDK binding (005_Com) names and nothing else
// uses: its video view's base, media player listeners and JSON objects.
using System;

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

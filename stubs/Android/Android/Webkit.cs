// Stand-in for Android.Webkit: a web view keeps what it was given to show.
using System;
using Android.Content;

namespace Android.Webkit
{
	public class WebView : Android.Views.ViewGroup
	{
		public WebView (Context context) : base (context) { }

		public WebView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		protected WebView (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) { }

		/// <summary>The page last loaded with LoadData (HTML or plain text).</summary>
		internal string Data { get; private set; }

		internal string MimeType { get; private set; }

		public void LoadData (string data, string mimeType, string encoding)
		{
			Data = data;
			MimeType = mimeType;
		}
	}
}

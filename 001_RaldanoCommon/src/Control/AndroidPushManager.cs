using Android.Content;
using PushSharp.Client;

namespace Raldano.Common.Control
{
	/// <summary>
	/// Registers the device for push messages with the sender id when created.
	/// </summary>
	public class AndroidPushManager : APushNotifications
	{
		public AndroidPushManager (Context context, string url, string senderId, bool sandbox) : base (url, senderId, sandbox)
		{
			PushClient.Register (context, senderId);
		}
	}
}

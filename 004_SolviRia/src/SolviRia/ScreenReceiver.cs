/*
 * Broadcast receiver that sets the static ResumableFragment.IgnoreNextTrackCall flag when the
 * screen turns off and ignores every other broadcast action.
 */
using System;
using Android.Content;
using Raldano.Common.UI;

namespace SolviRia
{
    public class ScreenReceiver: BroadcastReceiver
    {

        public override void OnReceive(Context context, Intent intent)
		{			 
			if (intent.Action.Equals(Intent.ActionScreenOff))
			{
                ResumableFragment.IgnoreNextTrackCall = true;
			}
		}
    }
}

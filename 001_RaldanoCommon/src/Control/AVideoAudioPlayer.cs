/*
 * Abstract base for players that exposes one event reporting a playback state together with a
 * content type.
 */
using System;
using System.Reactive.Linq;

namespace Raldano.Common.Control
{
	public abstract class AVideoAudioPlayer
	{
		public event Action<AudioVideoPlayerController.PLAYING_STATE, AudioVideoPlayerController.CONTENT_TYPE> PlaybackStateChanged;

		protected AVideoAudioPlayer ()
		{
		}
	}	
}

/*
 * Keeps the last reported playback state for audio and for video separately by handling
 * PlaybackStateChanged from one AVideoAudioPlayer at a time. The constructor attaches the player
 * through the VideoAudioPlayer setter. Each event updates the matching state and is then passed on
 * to VideoAudioPlayerStateChanged.
 */
using System;

using System.Reactive.Subjects;
using System.Reactive.Linq;

namespace Raldano.Common.Control {
	public class AudioVideoPlayerController {
		public enum PLAYING_STATE { STOPPED, PLAYING, PAUSED };
		public enum CONTENT_TYPE { VIDEO, AUDIO };

		PLAYING_STATE videoPlaybackState;
		PLAYING_STATE audioPlaybackState;

		PLAYING_STATE VideoPlaybackState {
			set { videoPlaybackState = value; }
		}

		PLAYING_STATE AudioPlaybackState {
			set { audioPlaybackState = value; }
		}


		AVideoAudioPlayer aVideoAudioPlayer;
		internal AVideoAudioPlayer VideoAudioPlayer {
			set {

				// Unsubscribing from the old player first stops it from still updating this
				// controller after a replacement.
				if (aVideoAudioPlayer != null) {
					aVideoAudioPlayer.PlaybackStateChanged -= HandlePlaybackStateChanged;
				}

				aVideoAudioPlayer = value;
				aVideoAudioPlayer.PlaybackStateChanged += HandlePlaybackStateChanged;
			}
		}

		Action<PLAYING_STATE, CONTENT_TYPE> VideoAudioPlayerStateChanged;

		void HandlePlaybackStateChanged (PLAYING_STATE state, CONTENT_TYPE type)
		{
			// Any type other than AUDIO updates the video state.
			if (type == CONTENT_TYPE.AUDIO) {
				AudioPlaybackState = state;
			} else {
				VideoPlaybackState = state;
			}

			// With no handler assigned, the state is still stored but not forwarded.
			if (VideoAudioPlayerStateChanged != null) {
				VideoAudioPlayerStateChanged (state, type);
			}
		}

		internal AudioVideoPlayerController (AVideoAudioPlayer avp)
		{
			VideoAudioPlayer = avp;
		}

	}
}

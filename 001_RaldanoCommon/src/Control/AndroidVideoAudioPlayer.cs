namespace Raldano.Common.Control
{
	/// <summary>
	/// The player AudioVideoPlayerController watches; the app plays no media itself.
	/// </summary>
	public class AndroidVideoAudioPlayer : AVideoAudioPlayer
	{
	}
}

namespace Raldano.Common.Control.SocialMedia
{
	/// <summary>
	/// AppLogic's SOCIAL_MEDIA module; the app reads its feeds through FacebookFeedParser directly.
	/// </summary>
	public class SocialMediaWrapper
	{
	}
}

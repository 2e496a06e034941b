/*
 * Declares an interface with no members, so implementing it demands nothing.
 */
namespace Raldano.Common.Control
{
	public interface IPushNotifications
	{
	}
}

namespace Raldano.Common.Control
{
	/// <summary>
	/// AppLogic's IMAGES_STORE module; no implementation is created.
	/// </summary>
	public interface IImageStorage
	{
	}
}

using Android.App;

namespace Squareup.Picasso
{
	/// <summary>
	/// The app's Picasso: the shared instance and the scaling the app adds to a request.
	/// </summary>
	public static class PicExt
	{
		public static Picasso Default ()
		{
			return Picasso.With (Application.Context);
		}

		/// <summary>
		/// Scales the image to the given height in pixels, keeping its aspect ratio. A view that is
		/// not laid out yet has height 0: the image then keeps its size.
		/// </summary>
		public static RequestCreator ScaleHeight (this RequestCreator request, int height)
		{
			return height > 0 ? request.Resize (0, height) : request;
		}
	}
}
